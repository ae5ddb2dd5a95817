using System;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Gives a property of a GlobalizedObject the resource keys of its display name, description
	/// and category. The texts are looked up in the object's ResMan for its Culture when a
	/// property grid shows the property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class GlobalizedPropertyAttribute : Attribute
	{
		private string m_Name = string.Empty;
		private string m_Description = string.Empty;
		private string m_Category = string.Empty;

		public GlobalizedPropertyAttribute(string name)
		{
			m_Name = name;
		}

		/// <summary>
		/// Resource key of the display name.
		/// </summary>
		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// Resource key of the description.
		/// </summary>
		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}

		/// <summary>
		/// Resource key of the category.
		/// </summary>
		public string Category
		{
			get { return m_Category; }
			set { m_Category = value; }
		}
	}
}
