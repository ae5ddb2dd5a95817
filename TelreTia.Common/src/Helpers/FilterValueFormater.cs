/*
 * Builds SQL WHERE-clause fragments from a user's filter text. Format splits the text on commas
 * and semicolons into pieces, turns each piece into a BETWEEN range or a single comparison, and
 * joins the pieces with AND or OR. The column name and operator are filled in last. FormatValue
 * renders each literal according to its ValueType, and the two operator classes map enum values to
 * SQL keywords. IsNumerical checks whether filter text, optionally containing lists and ranges,
 * parses as decimals.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace TelreTia.Common.Helpers
{
    /// <summary>
    /// Stateless helper: every member is static, and the only data passed between methods is the
    /// format string being built.
    /// </summary>
    public sealed class FilterValueFormater
    {
        /// <summary>
        /// Selects how FormatValue renders each literal: as a CONVERT(DATETIME, ...) call, as a
        /// bare number or quoted text, or always as quoted text.
        /// </summary>
        public enum ValueType { DateTime, Integer, String }

        #region Public Methods

        /// <summary>
        /// The shorter overloads fill in defaults down the chain: no field name, then Equal, then
        /// And.
        /// </summary>
        public static string Format(string value, ValueType type)
        {
            return Format(value, type, null);
        }

        public static string Format(string value, ValueType type, string filteringField)
        {
            return Format(value, type, filteringField, ComparisonOperators.Operators.Equal);
        }

        public static string Format(string value, ValueType type, string filteringField, ComparisonOperators.Operators compOperator)
        {
            return Format(value, type, filteringField, compOperator, ConditionalOperators.Operators.And);
        }


        /// <summary>
        /// Returns null when value is null or empty, or when no piece yields a condition. Example:
        /// "1-3;5" as Integer with field "Id", Equal and And gives "Id BETWEEN 1 AND 3", then AND,
        /// then "(Id = 5)", with extra spaces between the parts.
        /// </summary>
        public static string Format(string value, ValueType type, string filteringField, 
                                    ComparisonOperators.Operators compOperator, ConditionalOperators.Operators condOperator)
        {
            string resultFormat = null;

            string operatorStr = ComparisonOperators.ConvertOperatorToString(compOperator);
            string condOperatorStr = ConditionalOperators.ConvertOperatorToString(condOperator);

            if (!string.IsNullOrEmpty(value))
            {
                StringBuilder strFormat = new StringBuilder();

                // Commas and semicolons are treated alike. Empty pieces, as in "1,,2", produce no
                // condition and are dropped.
                string[] values = value.Split(new char[] { ',', ';' });
                string[] partialValues = null;

                //travers the values
                for (int i = 0; i < values.Length; i++)
                {
                    string partialFormat = null;

                    // A dash at the start or after another dash is a minus sign, and a value that reads
                    // as one date is not split at the dashes of its date.
                    DateTime date;
                    partialValues = type == ValueType.DateTime && DateTime.TryParse(values[i], CultureInfo.CurrentUICulture.DateTimeFormat, DateTimeStyles.None, out date)
                        ? new string[] { values[i] } : Regex.Split(values[i], "(?<=[^-])-");
                    // Only the first and last parts are used, so "1-2-3" becomes BETWEEN 1 AND 3.
                    // A piece such as "5-" splits into "5" and "", matches neither branch, and is
                    // skipped.
                    if (partialValues.Length >= 2 && !string.IsNullOrEmpty(partialValues[0]) && !string.IsNullOrEmpty(partialValues[1]))//intervall
                        partialFormat = " ({0} BETWEEN " + FormatValue(partialValues[0], type) + " " +
                                                    ConditionalOperators.ConvertOperatorToString(ConditionalOperators.Operators.And) + " " +
                                                    FormatValue(partialValues[partialValues.Length == 2 ? 1 : partialValues.Length - 1], type) +
                                                    ") ";
                    else if (partialValues.Length == 1 && !string.IsNullOrEmpty(partialValues[0]))
                        //value
                    {
                        // Every single quote is stripped from the formatted literal before it is
                        // rewrapped in quotes, so quotes inside a LIKE pattern are dropped rather
                        // than escaped. NOT LIKE takes the else branch.
                        if (operatorStr == "LIKE")
                            partialFormat = " ({0} {1} '" + FormatValue(partialValues[0], type).Replace("'", "") + "') ";
                        else
                            partialFormat = " ({0} {1} " + FormatValue(partialValues[0], type) + ") ";
                    }

                    if (!string.IsNullOrEmpty(partialFormat))
                    {
                        // The first condition gets only a leading space; each later one is
                        // prefixed with the conditional operator.
                        strFormat.Append(strFormat.Length == 0 ? " " : " " + condOperatorStr + " ");
                        strFormat.Append(partialFormat);
                    }
                }

                // string.Format puts the field into {0} and the operator into {1}. {1} occurs only
                // in single-value pieces. When the field is null, "{0}" is passed back in, so the
                // result keeps a placeholder the caller can fill later.
                if (strFormat.Length > 0)
                    resultFormat = string.Format(strFormat.ToString(),
                        filteringField == null ? "{0}" : filteringField, operatorStr);
            }

            return resultFormat;
        }

        /// <summary>
        /// Checks if value is numerical: integer or decimal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>true if numerical. false otherwise.</returns>
        public static bool IsNumerical(string value)
        {
            bool isNumerical = true;
            if (string.IsNullOrEmpty(value))
                isNumerical = false;
            else
            {
                decimal result = decimal.MinusOne;
                // Uses the current culture and decimal's default number style, so separators
                // follow the user's locale.
                isNumerical = decimal.TryParse(value, out result);
            }
            return isNumerical;
        }

        /// <summary>
        /// With hasDicretValuesOrIntervals true, value must not be null because Split is called on
        /// it. Only ';' separates list items here, unlike Format. A range part that is empty, as in
        /// "5-", fails the check. The loop stops at the first non-numeric part.
        /// </summary>
        public static bool IsNumerical(string value, bool hasDicretValuesOrIntervals)
        {
            bool isNumerical = true;
            if (hasDicretValuesOrIntervals)
            {
                // split into discrete values
                string[] values = value.Split(new char[] { ';' });
                string[] rangeValues = null;

                for (int i = 0; i < values.Length; i++)
                {
                    //split into a range
                    rangeValues = Regex.Split(values[i], "(?<=[^-])-");
                    if (rangeValues.Length >= 2)
                    {
                        // Checks if [1-3]
                        for (int j = 0; j < rangeValues.Length; j++)
                        {
                            isNumerical = IsNumerical(rangeValues[j]);
                            if (!isNumerical)
                                break;
                        }
                    }
                    else if (rangeValues.Length == 1)
                    {
                        // Checks if 124
                        isNumerical = IsNumerical(rangeValues[0]);
                    }

                    if (!isNumerical)
                        break;

                }
            }
            else
                //all values
            {
                isNumerical = IsNumerical(value);
            }

            return isNumerical;
        }

        #endregion

        #region Non-Public Methods

        private static string FormatValue(string value, ValueType type)
        {
            string formatedValue = null;

            switch (type)
            {
                case ValueType.DateTime:
                    {
                        // Parse throws FormatException for text that is not a date, so a bad date
                        // inside a range fails the whole Format call.
                        DateTime date = DateTime.Parse(value, 
                                           CultureInfo.CurrentUICulture.DateTimeFormat);
                        // Components are written without zero padding, for example month 3 as "3"
                        // rather than "03". Style 120 tells SQL Server to read the text as
                        // year-month-day hour:minute:second.
                        formatedValue = "CONVERT(DATETIME, '" +
                                         date.Year.ToString() + "-" +
                                         date.Month.ToString() + "-" +
                                         date.Day.ToString() + " " +
                                         date.Hour.ToString() + ":" +
                                         date.Minute.ToString() + ":" +
                                         date.Second.ToString() + "'," +
                                         " 120)";
                        break;
                    }
                case ValueType.Integer:
                    {
                        // Numeric text is emitted unquoted exactly as typed. Anything else becomes
                        // a quoted string with embedded single quotes doubled.
                        formatedValue = IsNumerical(value) ? Convert.ToString(value) : ("'" + value.Replace("'", "''") + "'");
                        break;
                    }
                case ValueType.String:
                    {
                        formatedValue = ("'" + value.Replace("'", "''") + "'");
                        break;
                    }
                default:
                    {
                        formatedValue = value;
                        break;
                    }

            }

            // Braces are doubled because the assembled text is later used as a string.Format
            // pattern. A literal "{x}" would otherwise be read as a placeholder and make Format
            // throw.
            return formatedValue.Replace("{", "{{").Replace("}", "}}");
        }

        #endregion
    }

    /// <summary>
    /// Maps each comparison operator to its SQL text. The default branch is reached only by casted
    /// values outside the enum, and returns "=".
    /// </summary>
    public static class ComparisonOperators
    {
        public enum Operators { Less, LessOrEqual, Equal, Greater, GreaterOrEqual, Is, IsNot, Like, NotEqual, NotLike }

        public static string ConvertOperatorToString(Operators value)
        {
            string result = null;
            switch (value)
            {
                case Operators.Less:
                    result = "<";
                    break;
                case Operators.LessOrEqual:
                    result = "<=";
                    break;
                case Operators.Equal:
                    result = "=";
                    break;
                case Operators.Greater:
                    result = ">";
                    break;
                case Operators.GreaterOrEqual:
                    result = ">=";
                    break;
                case Operators.Is:
                    result = "IS";
                    break;
                case Operators.IsNot:
                    result = "IS NOT";
                    break;
                case Operators.Like:
                    result = "LIKE";
                    break;
                case Operators.NotEqual:
                    result = "<>";
                    break;
                case Operators.NotLike:
                    result = "NOT LIKE";
                    break;
                default:
                    result = "=";
                    break;
            }

            return result;
        }
    }

    /// <summary>
    /// Maps And and Or to their SQL keywords. Out-of-range casted values fall back to "AND".
    /// </summary>
    public static class ConditionalOperators
    {
        public enum Operators { And, Or }

        public static string ConvertOperatorToString(Operators value)
        {
            string result = null;
            switch (value)
            {
                case Operators.And:
                    result = "AND";
                    break;
                case Operators.Or:
                    result = "OR";
                    break;
                default:
                    result = "AND";
                    break;
            }

            return result;
        }
    }
}
