/*
 * Lets data binding see public fields as properties. AddressBook registers
 * FieldDescriptionProvider. Its descriptor returns the usual properties plus one
 * FieldPropertyDescriptor per public instance field, and each of those reads and writes its field
 * by reflection. Binding a list control to DisplayName and Key therefore works even if those are
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Valraria.Data
{
	/// <summary>The address-book list is bound to list controls by its DisplayName and Key.</summary>
	[TypeDescriptionProvider(typeof(FieldDescriptionProvider))]
	public partial class AddressBook
	{
	}

	/// <summary>Describes an object's public fields as properties, so data binding finds them by name.</summary>
	public class FieldDescriptionProvider : TypeDescriptionProvider
	{
		/// <summary>
		/// Builds on the default provider for object, so ordinary properties and attributes are
		/// still described as usual.
		/// </summary>
		public FieldDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object))) { }

		public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
		{
			return new FieldTypeDescriptor(base.GetTypeDescriptor(objectType, instance), objectType);
		}

		private class FieldTypeDescriptor : CustomTypeDescriptor
		{
			private readonly Type type;
			public FieldTypeDescriptor(ICustomTypeDescriptor parent, Type type) : base(parent) { this.type = type; }

			public override PropertyDescriptorCollection GetProperties() { return GetProperties(null); }

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				List<PropertyDescriptor> list = new List<PropertyDescriptor>();
				// Existing properties come first and are filtered by the attributes. The fields
				// are then added whatever the filter.
				foreach (PropertyDescriptor p in base.GetProperties(attributes)) list.Add(p);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
					list.Add(new FieldPropertyDescriptor(f));
				return new PropertyDescriptorCollection(list.ToArray());
			}
		}

		private class FieldPropertyDescriptor : PropertyDescriptor
		{
			private readonly FieldInfo field;
			/// <summary>
			/// The descriptor carries no attributes, so an attribute filter cannot match it.
			/// </summary>
			public FieldPropertyDescriptor(FieldInfo field) : base(field.Name, null) { this.field = field; }
			public override Type ComponentType { get { return field.DeclaringType; } }
			public override Type PropertyType { get { return field.FieldType; } }
			/// <summary>
			/// Every field is reported as writable and is set through FieldInfo.SetValue.
			/// </summary>
			public override bool IsReadOnly { get { return false; } }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }
			public override object GetValue(object component) { return field.GetValue(component); }
			public override void SetValue(object component, object value) { field.SetValue(component, value); }
		}
	}
}
