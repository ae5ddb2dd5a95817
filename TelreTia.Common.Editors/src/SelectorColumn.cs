/*
 * Holds a selector column's type, width and index as freely settable values. The constructor sets
 * type and width, and the index starts at 0 until assigned.
 */
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public class SelectorColumn
    {
        private SelectorColumnTypes m_ColumnType;
        /// <summary>
        /// The only constructor always replaces this 100 with its width argument.
        /// </summary>
        private int m_ColumnWidth = 100;
        private int m_ColumnIndex = 0;

        public SelectorColumn(SelectorColumnTypes columnType, int width)
        {
            m_ColumnType = columnType;
            m_ColumnWidth = width;
        }

        public SelectorColumnTypes ColumnType
        {
            set { m_ColumnType = value; }
            get { return m_ColumnType; }
        }

        public int ColumnWidth
        {
            set { m_ColumnWidth = value; }
            get { return m_ColumnWidth; }
        }

        public int ColumnIndex
        {
            set { m_ColumnIndex = value; }
            get { return m_ColumnIndex; }
        }
    }

}
