using System;
using System.ComponentModel;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Shows a property of a GlobalizedObject under the texts its owner's ResMan gives for the
	/// GlobalizedProperty keys; everything else is left to the wrapped descriptor.
	/// </summary>
	internal class GlobalizedPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor m_BasePropertyDescriptor;
		private GlobalizedPropertyAttribute m_Attribute;
		private GlobalizedObject m_Owner;

		public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor, GlobalizedPropertyAttribute attribute, GlobalizedObject owner)
			: base(basePropertyDescriptor)
		{
			m_BasePropertyDescriptor = basePropertyDescriptor;
			m_Attribute = attribute;
			m_Owner = owner;
		}

		public override string DisplayName
		{
			get { return m_Owner.GetString(m_Attribute.Name) ?? m_BasePropertyDescriptor.DisplayName; }
		}

		public override string Description
		{
			get { return m_Owner.GetString(m_Attribute.Description) ?? m_BasePropertyDescriptor.Description; }
		}

		public override string Category
		{
			get { return m_Owner.GetString(m_Attribute.Category) ?? m_BasePropertyDescriptor.Category; }
		}

		public override Type ComponentType
		{
			get { return m_BasePropertyDescriptor.ComponentType; }
		}

		public override bool IsReadOnly
		{
			get { return m_BasePropertyDescriptor.IsReadOnly; }
		}

		public override Type PropertyType
		{
			get { return m_BasePropertyDescriptor.PropertyType; }
		}

		public override TypeConverter Converter
		{
			get { return m_BasePropertyDescriptor.Converter; }
		}

		public override object GetEditor(Type editorBaseType)
		{
			return m_BasePropertyDescriptor.GetEditor(editorBaseType);
		}

		public override bool CanResetValue(object component)
		{
			return m_BasePropertyDescriptor.CanResetValue(component);
		}

		public override object GetValue(object component)
		{
			return m_BasePropertyDescriptor.GetValue(component);
		}

		public override void ResetValue(object component)
		{
			m_BasePropertyDescriptor.ResetValue(component);
		}

		public override void SetValue(object component, object value)
		{
			m_BasePropertyDescriptor.SetValue(component, value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return m_BasePropertyDescriptor.ShouldSerializeValue(component);
		}
	}
}
