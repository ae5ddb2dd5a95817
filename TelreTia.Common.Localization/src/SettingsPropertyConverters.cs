using System;
using System.ComponentModel;
using System.Globalization;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Shows a units sub-object of the settings as an expandable row of the property grid; its
	/// own properties appear under it, translated like the rest.
	/// </summary>
	public class UnitsPropertyConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// The row itself shows no text instead of the class name.
			if (destinationType == typeof(string) && value is GlobalizedObject) return string.Empty;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Shows a currencies sub-object of the settings as an expandable row of the property grid.
	/// </summary>
	public class CurrenciesPropertyConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is GlobalizedObject) return string.Empty;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Shows a reference-number ranges sub-object of the settings as an expandable row of the
	/// property grid.
	/// </summary>
	public class RefNoRangesPropertyConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is GlobalizedObject) return string.Empty;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
