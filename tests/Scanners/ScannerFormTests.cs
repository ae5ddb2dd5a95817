using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TelreTia.Common.Scanners;
using Xunit;

namespace Tests.Scanners
{
    public class ScannerFormTests
    {
        // A scanned driver licence comes back as one comma-separated OCR record; the scanner window
        // writes its fields, labelled, into the vehicle's remarks.
        [Fact]
        public void ScannedLicenceRecord_IsWrittenAsLabelledFields()
        {
            string[] fields = Enumerable.Range(0, 43).Select(i => "f" + i).ToArray();
            fields[30] = "JOHN DOE";
            fields[24] = "D1234567";
            fields[0] = "1 MAIN ST";
            fields[36] = "FL";
            fields[42] = "32801";
            fields[13] = "01/02/1980";

            var form = (ScannerForm)FormatterServices.GetUninitializedObject(typeof(ScannerForm));
            var write = typeof(ScannerForm).GetMethod("WriteOCRData", BindingFlags.Instance | BindingFlags.NonPublic);
            string[] lines = ((string)write.Invoke(form, new object[] { string.Join(",", fields) }))
                .Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.None);

            Assert.Equal("*****Driver License Information*****", lines[0]);
            Assert.Equal("Name:\tJOHN DOE", lines[1]);
            Assert.Equal("ID:\tD1234567", lines[2]);
            Assert.Equal("Address:\t1 MAIN ST", lines[4]);
            Assert.Equal("State:\tFL", lines[6]);
            Assert.Equal("ZIP:\t32801", lines[7]);
            Assert.Equal("DOB:\t01/02/1980", lines[8]);
        }

        [Fact]
        public void ShortRecord_IsRefused()
        {
            var form = (ScannerForm)FormatterServices.GetUninitializedObject(typeof(ScannerForm));
            var write = typeof(ScannerForm).GetMethod("WriteOCRData", BindingFlags.Instance | BindingFlags.NonPublic);
            var ex = Assert.Throws<TargetInvocationException>(() => write.Invoke(form, new object[] { "a,b,c" }));
            Assert.IsType<System.IndexOutOfRangeException>(ex.InnerException);
        }
    }
}
