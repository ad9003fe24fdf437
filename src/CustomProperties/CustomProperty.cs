using System;
using System.Collections;
using System.Collections.Generic;

namespace PrireNor.PM.CustomProperties
{
	/// <summary>
	/// The kinds of value a custom property holds. Lookup values are separated by "|", and so
	/// are the fields of a template.
	/// </summary>
	public enum CustomPropertyType
	{
		Text, Hyperlink, Attachment, Image, Document, Lookup, Template
	}

	/// <summary>
	/// The definition of a custom property.
	/// </summary>
	public class CustomProperty
	{
		public Guid Id { get; set; } = Guid.NewGuid();
		public string Name { get; set; }
		public string Description { get; set; }
		public CustomPropertyType CustomPropertyType { get; set; }
	}

	/// <summary>
	/// The value of a custom property on one element.
	/// </summary>
	public class CustomPropertyValue
	{
		public Guid CustomPropertyId { get; set; }
		public string Content { get; set; }
	}

	/// <summary>
	/// A project's custom property definitions and the values its elements hold.
	/// </summary>
	public class ProjectCustomProperties
	{
		/// <summary>
		/// The definitions.
		/// </summary>
		public List<CustomProperty> Properties { get; set; } = new List<CustomProperty>();

		/// <summary>
		/// Maps an element's Guid to its List&lt;CustomPropertyValue&gt;; an element without
		/// values has no key, and the Hashtable gives null for it.
		/// </summary>
		public Hashtable ElementCustomProperties { get; set; } = new Hashtable();

		/// <summary>
		/// The definition with the given id, or null.
		/// </summary>
		public CustomProperty getCustomProperty(Guid id)
		{
			return this.Properties.Find(delegate(CustomProperty property) { return property.Id == id; });
		}
	}
}
