using System.Data;

namespace TelreTia.Common.Editors.Base.Designers
{
    /// <summary>
    /// An order screen layout as kept in the OrderLayout application settings (ValueEx holds its
    /// XML): the layout's tables are read with ReadXml.
    /// </summary>
    public class OrderLayout : DataSet
    {
        public OrderLayout()
        {
            DataSetName = "OrderLayout";
        }
    }
}
