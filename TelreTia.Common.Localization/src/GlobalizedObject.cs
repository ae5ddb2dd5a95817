using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Base of the objects shown in a property grid. Every property that carries a
	/// GlobalizedProperty attribute is shown under the name, description and category that ResMan
	/// holds for the attribute's keys in Culture; a key ResMan lacks leaves the property's own
	/// text (its name, Description and Category attributes).
	/// </summary>
	public class GlobalizedObject : ICustomTypeDescriptor
	{
		private CultureInfo m_Culture;
		private ResourceManager m_ResMan;

		/// <summary>
		/// The culture the texts are looked up in.
		/// </summary>
		[Browsable(false)]
		public CultureInfo Culture
		{
			get { return m_Culture; }
			set { m_Culture = value; }
		}

		/// <summary>
		/// The resources holding the texts for the GlobalizedProperty keys.
		/// </summary>
		[Browsable(false)]
		public ResourceManager ResMan
		{
			get { return m_ResMan; }
			set { m_ResMan = value; }
		}

		/// <summary>
		/// True when a shown value was changed and not yet saved.
		/// </summary>
		[Browsable(false)]
		public virtual bool IsDirty
		{
			get { return false; }
		}

		/// <summary>
		/// Writes the changed values back.
		/// </summary>
		public virtual void Save()
		{
		}

		/// <summary>
		/// Subclasses drop their loaded values and then call this, which tells the property grid
		/// showing the object to read it again.
		/// </summary>
		public virtual void Reset()
		{
			TypeDescriptor.Refresh(this);
		}

		/// <summary>
		/// The text ResMan holds for the key in Culture, or null when there is none.
		/// </summary>
		internal string GetString(string key)
		{
			if (m_ResMan == null || string.IsNullOrEmpty(key))
				return null;
			try
			{
				return m_ResMan.GetString(key, m_Culture);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}

		#region ICustomTypeDescriptor

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return Globalize(TypeDescriptor.GetProperties(this, true));
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return Globalize(TypeDescriptor.GetProperties(this, attributes, true));
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion

		/// <summary>
		/// Wraps each property that has a GlobalizedProperty attribute; the others are kept as
		/// they are.
		/// </summary>
		private PropertyDescriptorCollection Globalize(PropertyDescriptorCollection properties)
		{
			PropertyDescriptor[] globalized = new PropertyDescriptor[properties.Count];
			for (int i = 0; i < properties.Count; i++)
			{
				GlobalizedPropertyAttribute attribute = properties[i].Attributes[typeof(GlobalizedPropertyAttribute)] as GlobalizedPropertyAttribute;
				globalized[i] = attribute == null ? properties[i] : new GlobalizedPropertyDescriptor(properties[i], attribute, this);
			}
			return new PropertyDescriptorCollection(globalized, true);
		}
	}
}
