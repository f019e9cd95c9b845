// Stand-in for the option selector (article catalogue engine) of another product: an article's or a
// query's properties by name, each with its values.
namespace MELTAZA.ELNOREN.Data
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using MELTAZA.ELNOREN.Tools;

	/// <summary>A property's name and values, with the query options set on it.</summary>
	public class PropertyValuePair
	{
		public string name;
		public ArrayList values = new ArrayList();
		public bool distinct;
		public sortOrder sortType = sortOrder.none;

		public PropertyValuePair(string name) { this.name = name; }

		/// <summary>The first value; null when there is none. Setting it replaces the first value.</summary>
		public object firstValue
		{
			get { return values.Count > 0 ? values[0] : null; }
			set { if (values.Count > 0) values[0] = value; else values.Add(value); }
		}

		/// <summary>Setting it makes the given value the only one.</summary>
		public object value
		{
			get { return firstValue; }
			set { values.Clear(); values.Add(value); }
		}

		public object getFirstValueOrDefault(object defaultValue)
		{
			return firstValue ?? defaultValue;
		}
	}

	/// <summary>Properties by name (names compare without regard to case, as the database columns do).</summary>
	public class PropertyValueCollection
	{
		internal readonly List<PropertyValuePair> pairs = new List<PropertyValuePair>();

		/// <summary>The article's name in the catalogue.</summary>
		public string ElementName { get; set; } = "";

		/// <summary>A missing property gives an empty pair that is not added.</summary>
		public PropertyValuePair this[string name]
		{
			get { return pairs.Find(p => Same(p.name, name)) ?? new PropertyValuePair(name); }
		}

		/// <summary>Adds the property (with no value) if it is missing, and returns it.</summary>
		public PropertyValuePair Add(string name)
		{
			var pair = pairs.Find(p => Same(p.name, name));
			if (pair == null) pairs.Add(pair = new PropertyValuePair(name));
			return pair;
		}

		/// <summary>Adds a value to the property: for criteria, any of its values matches.</summary>
		public PropertyValuePair Add(string name, object value)
		{
			var pair = Add(name);
			pair.values.Add(value);
			return pair;
		}

		public PropertyValuePair Add(string name, sortOrder order)
		{
			var pair = Add(name);
			pair.sortType = order;
			return pair;
		}

		public void Remove(string name) { pairs.RemoveAll(p => Same(p.name, name)); }

		public bool propertyExists(string name) { return pairs.Exists(p => Same(p.name, name)); }

		internal static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }
	}
}
