// Stand-in for the option selector (article catalogue engine) of another product and its database:
// the queries this program makes, answered from a catalogue file (LLProstheticsConfig.xml beside it).
namespace MELTAZA.ELNOREN.Data
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;
	using MELTAZA.ELNOREN.Tools;

	/// <summary>The queries the program makes on the article catalogue.</summary>
	public interface IOptionSelectorQueryable
	{
		ArrayList queriedArticles { get; }
		bool CheckPropertyExists(string propertyName);
		void RemoveUnqueryableProperties(PropertyValueCollection properties);
		List<string> GetComponentsBelongingToProduct(string productName);
		OSArticleQueryResultSet performQuery(PropertyValueCollection criteria, PropertyValueCollection properties, string productName, string componentName);
		OSArticleQueryResultSet performQuery(PropertyValueCollection criteria, PropertyValueCollection properties, string productName, string componentName, bool ordered);
		OSArticleQueryResultSet performQuery(string productName, string componentName, string articleName, PropertyValueCollection properties);
	}

	/// <summary>The articles a query found.</summary>
	public class OSArticleQueryResultSet
	{
		public OSArticleQueryResultSet(ArrayList articles) { QueriedArticles = articles; }
		public ArrayList QueriedArticles { get; }
		public int ResultCount { get { return QueriedArticles.Count; } }
		public PropertyValueCollection this[int index] { get { return (PropertyValueCollection)QueriedArticles[index]; } }
	}

	/// <summary>An assembly of articles and further assemblies.</summary>
	public class OBAssembly
	{
		public ArrayList Contents { get; } = new ArrayList();
	}

	/// <summary>
	/// The catalogue engine over the file database + ".xml" in the folder server (a relative folder is taken from
	/// the program's folder). The file holds
	/// &lt;catalogue releaseVersion releaseDate&gt;, products, their components and articles (id, name) with
	/// typed properties: &lt;num&gt; (double), &lt;flag&gt; (bool), &lt;text&gt; (string); a repeated name adds a value.
	/// </summary>
	public class OSEngine : IOptionSelectorQueryable
	{
		private class Row { public string product, component; public PropertyValueCollection props; }

		private readonly List<Row> rows = new List<Row>();
		private readonly string releaseVersion;
		private readonly DateTime releaseDate;

		public OSEngine(string server, string database, string user, string password)
		{
			var root = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, server ?? "", database + ".xml")).Root;
			releaseVersion = (string)root.Attribute("releaseVersion");
			releaseDate = DateTime.Parse((string)root.Attribute("releaseDate"), CultureInfo.InvariantCulture);
			foreach (var product in root.Elements("product"))
				foreach (var component in product.Elements("component"))
					foreach (var article in component.Elements("article"))
					{
						var props = new PropertyValueCollection { ElementName = (string)article.Attribute("name") };
						props.Add("id", (int)article.Attribute("id"));
						props.Add("name", props.ElementName);
						foreach (var p in article.Elements())
						{
							string v = p.Value;
							props.Add((string)p.Attribute("n"), p.Name == "num" ? double.Parse(v, CultureInfo.InvariantCulture)
								: p.Name == "flag" ? (object)bool.Parse(v) : v);
						}
						rows.Add(new Row { product = (string)product.Attribute("name"), component = (string)component.Attribute("name"), props = props });
					}
		}

		public string GetDBReleaseVersion() { return releaseVersion; }

		public DateTime GetDBReleaseDate() { return releaseDate; }

		/// <summary>The articles of the last query.</summary>
		public ArrayList queriedArticles { get; private set; } = new ArrayList();

		/// <summary>True when any article of the catalogue has the property.</summary>
		public bool CheckPropertyExists(string propertyName)
		{
			return rows.Exists(r => r.props.propertyExists(propertyName));
		}

		/// <summary>Removes the properties that no article has.</summary>
		public void RemoveUnqueryableProperties(PropertyValueCollection properties)
		{
			properties.pairs.RemoveAll(p => !CheckPropertyExists(p.name));
		}

		public List<string> GetComponentsBelongingToProduct(string productName)
		{
			return rows.Where(r => r.product == productName).Select(r => r.component).Distinct().ToList();
		}

		public OSArticleQueryResultSet performQuery(PropertyValueCollection criteria, PropertyValueCollection properties, string productName, string componentName)
		{
			return performQuery(criteria, properties, productName, componentName, false);
		}

		/// <summary>
		/// Finds the articles of the product and component that match every criterion (a criterion
		/// matches when one of its values equals one of the article's; one without values when the
		/// article has the property), and returns their id, name and the properties asked for (all
		/// when properties is null). When ordered, the articles are sorted by the properties' sortType
		/// and those repeating the values of the distinct properties are dropped.
		/// </summary>
		public OSArticleQueryResultSet performQuery(PropertyValueCollection criteria, PropertyValueCollection properties, string productName, string componentName, bool ordered)
		{
			IEnumerable<Row> found = rows.Where(r => r.product == productName && r.component == componentName
				&& (criteria == null || criteria.pairs.TrueForAll(c => Matches(r.props, c))));
			var keys = properties == null ? new List<PropertyValuePair>() : properties.pairs;
			if (ordered)
			{
				foreach (var key in keys.Where(k => k.sortType != sortOrder.none).Reverse())
					found = key.sortType == sortOrder.ascending ? found.OrderBy(r => r.props[key.name].firstValue, comparer)
						: found.OrderByDescending(r => r.props[key.name].firstValue, comparer);
				var distinct = keys.Where(k => k.distinct).ToList();
				if (distinct.Count > 0)
					found = found.GroupBy(r => string.Join("\n", distinct.Select(k => Text(r.props[k.name].firstValue)))).Select(g => g.First());
			}
			var result = new ArrayList();
			foreach (var r in found)
			{
				var article = new PropertyValueCollection { ElementName = r.props.ElementName };
				foreach (var p in r.props.pairs)
					if (properties == null || p.name == "id" || p.name == "name" || properties.propertyExists(p.name))
						article.Add(p.name).values.AddRange(p.values);
				result.Add(article);
			}
			queriedArticles = result;
			return new OSArticleQueryResultSet(result);
		}

		/// <summary>Finds the article of the product and component by its name.</summary>
		public OSArticleQueryResultSet performQuery(string productName, string componentName, string articleName, PropertyValueCollection properties)
		{
			var criteria = new PropertyValueCollection();
			criteria.Add("name", articleName);
			return performQuery(criteria, properties, productName, componentName, false);
		}

		private static bool Matches(PropertyValueCollection article, PropertyValuePair criterion)
		{
			if (!article.propertyExists(criterion.name)) return false;
			var have = article[criterion.name].values.Cast<object>().Select(Text).ToList();
			return criterion.values.Count == 0 || criterion.values.Cast<object>().Any(v => have.Contains(Text(v)));
		}

		private static string Text(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture) ?? ""; }

		/// <summary>Numbers compare by value, other values by their text.</summary>
		private static readonly IComparer<object> comparer = Comparer<object>.Create((a, b) =>
			a is double && b is double ? ((double)a).CompareTo((double)b) : string.Compare(Text(a), Text(b), StringComparison.InvariantCulture));
	}
}
