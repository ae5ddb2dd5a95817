namespace TelreTia.Common.BusinessObjects.Attributes
{
    /// <summary>
    /// A value with the text shown for it, for list and combo data sources
    /// (ValueMember "ItemValue", DisplayMember "ItemText").
    /// </summary>
    public class ComboItem<TValue, TText>
    {
        public ComboItem(TValue itemValue, TText itemText)
        {
            ItemValue = itemValue;
            ItemText = itemText;
        }

        public TValue ItemValue { get; private set; }

        public TText ItemText { get; private set; }
    }
}
