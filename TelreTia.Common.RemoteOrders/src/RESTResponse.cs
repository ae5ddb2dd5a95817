/*
 * Maps a JSON REST response onto typed objects through Newtonsoft property names, with each record
 * holding a list of name/value pairs. A record can be searched by an M3Fields value. The whole
 * record list can also be flattened into a DataTable of string columns, whose names come from the
 * first record. Field descriptions are read either from a DescriptionAttribute on M3Fields members
 * or from the metadata field list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TelreTia.Common.RemoteOrders
{
#pragma warning disable CS1591
    // This is the response object from a M3 rest call

    public class Field
    {
        [JsonProperty("@name")]
        public string name { get; set; }
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@length")]
        public string length { get; set; }
        [JsonProperty("@description")]
        public string description { get; set; }
    }

    public class Metadata
    {
        [JsonProperty("Field")]
        public IList<Field> Field { get; set; }
    }

    public class NameValue
    {
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Value")]
        public string Value { get; set; }
        public string Description
        {
            get
            {
                // Finds the M3Fields member whose name equals Name, so Name must match a member
                // name or First() throws; the text of its first DescriptionAttribute is returned,
                // and empty when it has none.
                object[] attributes = typeof(M3Fields).GetMember(Name).First().GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                    return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
                return string.Empty;
            }
        }
    }

    public class MIRecord
    {
        [JsonProperty("RowIndex")]
        public int RowIndex { get; set; }
        [JsonProperty("NameValue")]
        public IList<NameValue> NameValue { get; set; }
        /// <summary>
        /// Scans the pairs in order, comparing each Name to the enum value's name, and returns the
        /// first match or null when no pair has that name.
        /// </summary>
        public NameValue this[M3Fields fieldName]
        {
            get
            {
                foreach (var item in NameValue)
                {
                    if (item.Name == fieldName.ToString())
                        return item;
                }
                return null;
            }
        }
    }

    public class RESTResponse
    {
        [JsonProperty("Program")]
        public string Program { get; set; }
        [JsonProperty("Transaction")]
        public string Transaction { get; set; }
        [JsonProperty("Metadata")]
        public Metadata Metadata { get; set; }
        [JsonProperty("MIRecord")]
        public IList<MIRecord> MIRecord { get; set; }

        public string RawData { get; set; }

        public DataTable TableValue
        {
            get
            {
                // No records yields null rather than an empty table, so callers must check for
                // null.
                if (MIRecord == null || MIRecord.Count == 0)
                    return null;

                DataTable table = new DataTable();
                // Every row is filled by position, so each record must list the same fields in the
                // same order as the first record; a second record ordered B, A under columns A, B
                // would put B's value in column A.
                foreach (var item in MIRecord[0].NameValue)
                {
                    table.Columns.Add(item.Name, typeof(string));
                }
                for (int rows = 0; rows < MIRecord.Count; rows++)
                {
                    var row = MIRecord[rows];
                    DataRow dr = table.NewRow();
                    for (int i = 0; i < MIRecord[0].NameValue.Count; i++)
                        dr[i] = row.NameValue[i].Value;

                    table.Rows.Add(dr);
                }
                return table;
            }
        }

#pragma warning restore CS1591
        /// <summary>
        /// Returns the description of the first metadata field whose name matches exactly, and
        /// "N/A" when none does.
        /// </summary>
        private string GetColumnDescription(Metadata metadata, string name)
        {
            foreach (var item in metadata.Field)
            {
                if (item.name == name)
                    return item.description;
            }
            return "N/A";
        }
    }
}
