/*
 * Keeps an ordered list of Column objects that can be looked up by position or by case-insensitive
 * name. It can also produce new Column objects for the whole set, either as a bare schema or
 * carrying the current values.
 */
using System;
using System.Collections;

namespace TelreTia.Common.DBEngine
{
	public class Columns : CollectionBase, IEnumerable
	{
		public void Add(Column col)
		{
			InnerList.Add(col);
		}

		public Column this[Int32 index]
		{
			get 
			{
				// A negative index returns null instead of throwing; an index past the end still
				// throws from the inner list.
				if(index < 0)
					return null;

				return (Column) InnerList[index];
			}
			set
			{
				InnerList[index] = value;
			}
		}

		public Column this[string key]
		{
			get 
			{ 
				// Names are compared after ToLower, so "ID" matches "id". The first match wins,
				// and a missing name returns null.
				foreach(Column col in this)
				{
					if(col.ColumnName.ToLower() == key.ToLower())
						return col;
				}
				return null;
			} 

			set
			{
				// Unlike the getter, the setter replaces every column whose name matches, and it
				// does nothing when none matches.
				for (int i = 0 ; i < InnerList.Count ; i++)
				{
					if(((Column) InnerList[i]).ColumnName.ToLower() == key.ToLower())
						InnerList[i] = value;
				}
			}
		}

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (Column col in this.InnerList)
            {
                yield return col;
            }
        }

		/// <summary>
		/// The new Column objects copy the schema and default value but hold DBNull values, and
		/// ValueChanged subscribers are not carried over. ColumnType is set before Value so the
		/// setter normalizes by the copied type.
		/// </summary>
		public Columns Clone()
		{
			Columns cols = new Columns();

			foreach(Column col in this)
			{
				Column tmpCol = new Column();
				tmpCol.ColumnName = col.ColumnName;
                tmpCol.ColumnLength = col.ColumnLength;
				tmpCol.ColumnType = col.ColumnType;
				tmpCol.AllowNull = col.AllowNull;
                tmpCol.Identity = col.Identity;

				tmpCol.OriginalValue = System.DBNull.Value;
				tmpCol.Value = System.DBNull.Value;
				tmpCol.DefaultValue = col.DefaultValue;
				
				cols.Add(tmpCol);
			}
			return cols;
		}

		public Columns CloneWithValue()
		{
			Columns cols = new Columns();

			foreach(Column col in this)
			{
				Column tmpCol = new Column();
				tmpCol.ColumnName = col.ColumnName;
				tmpCol.ColumnLength = col.ColumnLength;
				tmpCol.ColumnType = col.ColumnType;
				tmpCol.AllowNull = col.AllowNull;
				tmpCol.Identity = col.Identity;

				// The copy is handed the same value objects, and Value still passes through the
				// setter's sentinel normalization.
				tmpCol.OriginalValue = col.OriginalValue;
				tmpCol.Value = col.Value;
				tmpCol.DefaultValue = col.DefaultValue;
				
				cols.Add(tmpCol);
			}
			return cols;
		}
}
}
