/*
 * Maps a configuration section whose settings child holds name/value elements.
 * BackupSettingsSection exposes the collection, BackupSettingCollection creates elements and keys
 * them by Name, and BackupSettingElement stores the two required attributes. Callers read values
 * through the indexers or GetValues, and add entries with Add, which skips names already present.
 */
using System;
using System.Configuration;

namespace BrivoMex.BackupSettingConfiguration
{
    public class BackupSettingCollection : ConfigurationElementCollection
    {
        public BackupSettingElement this[int index]
        {
            get { return (BackupSettingElement)BaseGet(index); }
            set
            {
                // Replacing by position removes the old element first, so the new one lands at the
                // same index.
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);

                BaseAdd(index, value);
            }
        }

        public new BackupSettingElement this[string key]
        {
            get { return (BackupSettingElement)BaseGet(key); }
            set
            {
                // An existing element with this key is removed first, and BaseAdd then appends the
                // replacement, so it moves to the end instead of keeping its old position.
                if (BaseGet(key) != null)
                    BaseRemoveAt(BaseIndexOf(BaseGet(key)));

                BaseAdd(value);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new BackupSettingElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Name is the element key, so lookups, removal and Add's duplicate check all go by
            // Name.
            return ((BackupSettingElement)element).Name;
        }

        internal void Add(string key, string value)
        {
            // An existing name is left untouched, and the new value is dropped without notice.
            if (BaseGet(key) == null)
            {
                var backupSetting = new BackupSettingElement();
                backupSetting.Name = key;
                backupSetting.Value = value;

                BaseAdd(backupSetting);
            }
        }

        internal string[] GetValues(string str)
        {
            string commaSepVal = string.Empty;

            // Values of matching elements are joined with commas. A value "a,b" becomes "a,b,",
            // trims to "a,b" and splits into ["a","b"]. No match, or only empty values, yields
            // null rather than an empty array.
            foreach (BackupSettingElement val in this)
                if(val.Name == str)
                    commaSepVal += val.Value + ",";


            commaSepVal = commaSepVal.Trim(',');

            if (commaSepVal == string.Empty)
                return null;
            else
                return commaSepVal.Split(',');
        }

    }

    public class BackupSettingsSection : ConfigurationSection
    {
        [ConfigurationProperty("settings")]
        [ConfigurationCollection(typeof(BackupSettingCollection))]
        public BackupSettingCollection BackupSettings
        {
            get { return (BackupSettingCollection)base["settings"]; }
        }

        public new System.Configuration.SectionInformation SectionInformation
        {
            get
            {
                return base.SectionInformation;
            }
        }
    }

    public class BackupSettingElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string) base["name"]; }
            set { base["name"] = value; }
        }

        [ConfigurationProperty("value", IsKey = false, IsRequired = true)]
        public string Value
        {
            get { return (string)base["value"]; }
            set { base["value"] = value; }
        }

    }
}
