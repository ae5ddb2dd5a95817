namespace TelreTia.Common.Editors
{
    /// <summary>
    /// A list or combo box entry that shows one text and carries another value, e.g. a file's
    /// name shown for its full path, or a format's caption shown for its format file.
    /// </summary>
    public class ListItemNew
    {
        public ListItemNew(string itemValue, string itemText)
        {
            ItemValue = itemValue;
            ItemText = itemText;
        }

        public string ItemValue { get; set; }

        public string ItemText { get; set; }

        public override string ToString()
        {
            return ItemText;
        }
    }
}
