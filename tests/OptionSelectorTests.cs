/*
 * Runs the option selector handler against the catalogue deployed beside the engine's assembly.
 * The tests cover filling combo boxes by product and component with criteria and sort order, and
 * selecting by name or ID. They also cover switching display languages, adding display and
 * extended names to articles, and checking country IDs. The remaining tests query every component
 * of a product and join the selected articles' texts with duplicate counts. Each test makes its
 * own handler through Handler, so no handler state carries from one test to the next.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.Tools;
using Xunit;

/// <summary>The option selector handler and the display text concatenator over the shipped catalogue.</summary>
public class OptionSelectorTests
{
	const string LL = "Lower Limb Prosthesis";

	static OptionSelectorHandler Handler()
	{
		// The engine is rooted at the directory of the OSEngine assembly, so the
		// LLProstheticsConfig catalogue must be copied next to that assembly for any test here to
		// find articles.
		return new OptionSelectorHandler(new OSEngine(Path.GetDirectoryName(typeof(OSEngine).Assembly.Location), "LLProstheticsConfig", "", ""));
	}

	/// <summary>
	/// Wraps a single name/value pair as the criteria collection that PopulateCombo and
	/// QueryAllArticlesForProduct filter on.
	/// </summary>
	static PropertyValueCollection Props(string name, object value)
	{
		var p = new PropertyValueCollection();
		p.Add(name, value);
		return p;
	}

	static string[] Texts(ComboBox combo)
	{
		// Reads the items back in display order; the Cast expects every item to be an
		// ArticleListItem and throws InvalidCastException on anything else.
		return combo.Items.Cast<ArticleListItem>().Select(i => i.DisplayText).ToArray();
	}

	/// <summary>
	/// Builds a name only for the InnerLiner component of the lower-limb product, as article
	/// number, hyphen, name; for every other combination it returns an empty string.
	/// </summary>
	class Extender : IArticleNameExtender
	{
		public string ExtendArticleName(string product, string componentType, string name, string articleNumber)
		{
			return product == LL && componentType == "InnerLiner" ? articleNumber + "-" + name : "";
		}
	}

	[Fact]
	public void PopulateComboListsMatchingArticlesSortedAndSelects()
	{
		var h = Handler();
		var combo = new ComboBox();
		// Both calls return true because articles matched, and the second call replaces the items
		// instead of appending, so exactly two texts remain in reversed order.
		Assert.True(h.PopulateCombo(combo, null, h.DisplayName, LL, "Socket Style", sortOrder.ascending));
		Assert.Equal(new[] { "Patellar tendon supracondylar (PTS)", "Total surface bearing (TSB)" }, Texts(combo));
		Assert.True(h.PopulateCombo(combo, null, h.DisplayName, LL, "Socket Style", sortOrder.descending));
		Assert.Equal(new[] { "Total surface bearing (TSB)", "Patellar tendon supracondylar (PTS)" }, Texts(combo));

		// Selection accepts either a name or a numeric ID: PTS has ID 102 and ID 101 is TSB. An
		// unknown name returns false and keeps the previous selection.
		Assert.True(OptionSelectorHandler.SelectArticleInCombo(combo, "PTS"));
		Assert.Equal(102, OptionSelectorHandler.GetSelectedArticleID(combo));
		Assert.True(OptionSelectorHandler.SelectArticleInCombo(combo, 101));
		Assert.Equal("TSB", OptionSelectorHandler.GetSelectedArticleName(combo));
		Assert.False(OptionSelectorHandler.SelectArticleInCombo(combo, "KBM"));
		Assert.Equal("TSB", OptionSelectorHandler.GetSelectedArticleName(combo));

		// Criteria narrow the list; no match leaves the combo empty.
		Assert.True(h.PopulateCombo(combo, Props("availableIn", "US"), h.DisplayName, LL, "Inner Liners", sortOrder.ascending));
		Assert.Equal(new[] { "Gel liner 6/3 mm, umbrella" }, Texts(combo));
		// No inner liner carries availableIn FR, so PopulateCombo returns false and the earlier
		// items are still cleared.
		Assert.False(h.PopulateCombo(combo, Props("availableIn", "FR"), h.DisplayName, LL, "Inner Liners", sortOrder.ascending));
		Assert.Empty(combo.Items);
	}

	[Fact]
	public void DisplayNamesFollowLanguageAndExtendedNamesUseTheExtender()
	{
		var h = Handler();
		// An unmatched language on its own falls back to displayName_English; German with English
		// as fallback picks the German properties, which the combo below then shows.
		h.SelectTextDisplayLanguage("French");
		Assert.Equal("displayName_English", h.DisplayName);
		h.SelectTextDisplayLanguage("German", "English");
		Assert.Equal("prettyDisplayName_German", h.PrettyDisplayName);
		var combo = new ComboBox();
		h.PopulateCombo(combo, null, h.DisplayName, LL, "Distal Cups", sortOrder.ascending);
		Assert.Equal(new[] { "Distalkappe, fest", "Distalkappe, weich" }, Texts(combo));

		// RetrieveAllDisplayNames loads the chosen properties so that SetArticleDisplayNames can
		// write them into plain articles and also into the Contents of an OBAssembly, as the
		// second liner shows.
		h.RetrieveAllDisplayNames(h.DisplayName, h.PrettyDisplayName);
		var liners = h.Engine.performQuery(null, null, LL, "Inner Liners").QueriedArticles;
		var gel = (PropertyValueCollection)liners[0];
		var assembly = new OBAssembly();
		assembly.Contents.Add(liners[1]);
		h.SetArticleDisplayNames(new ArrayList { gel, assembly });
		Assert.Equal("Gelliner 6/3 mm, Schirm", gel["displayName"].firstValue);
		Assert.Equal("Gelliner mit Schirm, distal 6 mm, proximal 3 mm", gel["prettyDisplayName"].firstValue);
		Assert.Equal("6Y70=U", gel["umbrellaArticleNumber"].firstValue);
		Assert.Equal("Liner mit Distalkonus, 3 mm", ((PropertyValueCollection)liners[1])["prettyDisplayName"].firstValue);

		// Only the gel liner gains extendedArticleNumber, built as 6Y70 plus hyphen plus IL-GEL-6;
		// the second liner ends with no such property at all.
		OptionSelectorHandler.SetArticleExtendedNames(LL, new Extender(), liners);
		Assert.Equal("6Y70-IL-GEL-6", gel["extendedArticleNumber"].firstValue);
		Assert.False(((PropertyValueCollection)liners[1]).propertyExists("extendedArticleNumber"));
	}

	[Fact]
	public void CountryIdsAreCheckedAndFallBack()
	{
		var h = Handler();
		// GB is accepted and FR rejected; FindValidCountryID returns the first ID when valid and
		// the fallback DE otherwise.
		Assert.True(h.CheckCountryIDValid("GB"));
		Assert.False(h.CheckCountryIDValid("FR"));
		Assert.Equal("US", h.FindValidCountryID("US", "DE"));
		Assert.Equal("DE", h.FindValidCountryID("FR", "DE"));
	}

	[Fact]
	public void QueryAllArticlesForProductFiltersEveryComponent()
	{
		var required = new PropertyValueCollection();
		// Names the extra property each returned article keeps: the liner carries
		// LinerDistalCushion (6.0) but not LinerWallThicknessTop, which is not listed.
		required.Add("LinerDistalCushion");
		var articles = Handler().QueryAllArticlesForProduct(LL, Props("availableIn", "US"), required);
		// The expected result is one US-available article per component, in the order socket
		// style, liner, sock, distal cup.
		Assert.Equal(new[] { "TSB", "IL-GEL-6", "SOCK-1PLY", "DC-SOFT" }, articles.Select(a => a["name"].firstValue).ToArray());
		Assert.Equal(6.0, articles[1]["LinerDistalCushion"].firstValue);
		Assert.False(articles[1].propertyExists("LinerWallThicknessTop"));
	}

	[Fact]
	public void ConcatenatedDisplayTextCountsDuplicates()
	{
		var h = Handler();
		var socks = new ComboBox();
		var cups = new ComboBox();
		h.PopulateCombo(socks, null, h.DisplayName, LL, "Socks", sortOrder.ascending);
		h.PopulateCombo(cups, null, h.DisplayName, LL, "Distal Cups", sortOrder.ascending);
		OptionSelectorHandler.SelectArticleInCombo(socks, "SOCK-1PLY");
		OptionSelectorHandler.SelectArticleInCombo(cups, "DC-SOFT");
		var sock = OptionSelectorHandler.GetSelectedArticleInCombo(socks);
		var cup = OptionSelectorHandler.GetSelectedArticleInCombo(cups);

		// The sock is added twice. With counting on, repeats merge into a 2x prefix at the first
		// position; with counting off, each text appears once.
		var text = new ArticleDisplayTextConcatenator();
		text.AddArticle(sock.ID, sock.Name, sock.DisplayText, sock.Article);
		text.AddArticle(cup.ID, cup.Name, cup.DisplayText, cup.Article);
		text.AddArticle(sock.ID, sock.Name, sock.DisplayText, sock.Article);
		Assert.Equal("2x Stump sock, 1 ply; Distal cup, soft", text.GetConcatenatedDisplayText("; ", true));
		Assert.Equal("Stump sock, 1 ply / Distal cup, soft", text.GetConcatenatedDisplayText(" / ", false));
	}
}
