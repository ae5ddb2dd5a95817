/*
 * Unit tests of the shared helpers with no database: round-trips through Encryptor,
 * infix-to-postfix evaluation in Calculator, and the SQL conditions FilterValueFormater builds
 * from typed filter text.
 */
using TelreTia.Common.Cryptography;
using TelreTia.Common.Helpers;
using TelreTia.Common.Tools;
using Xunit;

namespace Tests.Common
{
    public class CommonTests
    {
        // The database connection string is kept encrypted and decrypted at start.
        [Fact]
        public void Encryptor_DecryptsWhatItEncrypted_AndAnotherPhraseCannot()
        {
            const string conn = "Data Source=127.0.0.1,1433;Initial Catalog=WS;User ID=sa;Password=p";
            string cipher = new Encryptor("phrase-one").Encrypt(conn);

            Assert.NotEqual(conn, cipher);
            Assert.Equal(conn, new Encryptor("phrase-one").Decrypt(cipher));
            // SafeDecrypt turns a CryptographicException into null, so the wrong phrase passes
            // whether it throws or returns different text.
            Assert.NotEqual(conn, SafeDecrypt(new Encryptor("phrase-two"), cipher));
        }

        [Fact]
        public void Calculator_KeepsOperatorPrecedenceAndParentheses()
        {
            Assert.Equal(14, Calculator.CalculatePostFixExpression(Calculator.InFixToPostFix("2+3*4")));
            Assert.Equal(20, Calculator.CalculatePostFixExpression(Calculator.InFixToPostFix("(2+3)*4")));
            // An unbalanced closing parenthesis makes InFixToPostFix return null instead of an
            // expression.
            Assert.Null(Calculator.InFixToPostFix("2+3)"));
        }

        [Fact]
        public void Calculator_ReadsDecimalPointsUnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // In de-DE the decimal separator is a comma, so 5 comes out only if "2.5" is
                // parsed with a point regardless of culture; the finally block restores the
                // culture for later code on this thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                Assert.Equal(5, Calculator.CalculatePostFixExpression(Calculator.InFixToPostFix("2.5*2")));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // A leading minus is the sign of a single number, and a date written with dashes is one
        // date; a dash between two values is still an interval.
        [Fact]
        public void FilterValueFormater_KeepsANegativeNumberAndADashedDate()
        {
            Assert.Equal("  (Weight = -5) ", FilterValueFormater.Format("-5", FilterValueFormater.ValueType.Integer, "Weight"));
            Assert.Equal("  (Weight BETWEEN 1 AND 3) ", FilterValueFormater.Format("1-3", FilterValueFormater.ValueType.Integer, "Weight"));
            // The dashed date is read as one date and written back unpadded in the CONVERT style
            // 120 form, not as a BETWEEN.
            Assert.Equal("  (S2_DateTime = CONVERT(DATETIME, '2024-3-15 0:0:0', 120)) ",
                FilterValueFormater.Format("2024-03-15", FilterValueFormater.ValueType.DateTime, "S2_DateTime"));
        }

        private static string SafeDecrypt(Encryptor e, string cipher)
        {
            try { return e.Decrypt(cipher); }
            catch (System.Security.Cryptography.CryptographicException) { return null; }
        }
    }
}
