using System;
using System.Collections;

namespace MELTAZA.ELNOREN.Data
{
    /// <summary>
    /// Queries the option selector engine and fills combo boxes and article display names.
    /// </summary>
    public class OptionSelectorHandler
    {
        #region data members

        /// <summary>
        /// All three caches stay null until RetrieveAllDisplayNames runs. Until then every lookup
        /// below returns "".
        /// </summary>
        private Hashtable displayNameCache;
        private Hashtable prettyDisplayNameCache;
        private Hashtable umbrellaArticleNumberCache;
        /// <summary>
        /// The property keys below are built from this value. For example, DisplayName gives
        /// "displayName_English" until SelectTextDisplayLanguage changes it.
        /// </summary>
        private String language = "English";
        private IOptionSelectorQueryable osEngine;

        #endregion

        #region Ctor

        /// <summary>
        /// This constructor takes one parameter, IOptionSelectorQueryable interface.
        /// </summary>
        /// <param name="osEngine">IOptionSelectorQueryable interface</param>
        public OptionSelectorHandler(IOptionSelectorQueryable osEngine)
        {
            this.osEngine = osEngine;
        }
        #endregion

        #region Interface Extensions

        /// <summary>
        /// Populates the specified combo box and fills in a dictionary for each entry
        /// </summary>
        /// <param name="whichCombo">The combo box to be populated</param>
        /// <param name="articles">List of articles</param>
        /// <param name="displayKey">The resource key to use as the description for the criteria</param>
        public static void PopulateCombo(System.Windows.Forms.ComboBox whichCombo,
            ArrayList articles, string displayKey)
        {
            // These name properties of ArticleListItem. The combo shows DisplayText and reports ID
            // as its value.
            whichCombo.DisplayMember = "DisplayText";
            whichCombo.ValueMember = "ID";

            // Every entry must be a PropertyValueCollection, or the cast throws. Items are
            // appended to whatever the combo already holds; only the instance overload clears it
            // first.
            foreach (PropertyValueCollection currentArticle in articles)
            {
                ArticleListItem listItem = new ArticleListItem();
                // Each article needs "id", "name" and the display key with a first value. "id"
                // must convert to an int.
                listItem.ID = Convert.ToInt32((currentArticle["id"].firstValue));
                listItem.Name = currentArticle["name"].firstValue.ToString();
                // TrimEnd drops trailing padding from the catalogue text, so items display and
                // compare without it.
                listItem.DisplayText = currentArticle[displayKey].firstValue.ToString().TrimEnd();
                listItem.Article = currentArticle;
                whichCombo.Items.Add(listItem);
            }
        }

        /// <summary>
        /// Selects the first item whose Name equals articleName exactly, case-sensitively. Returns
        /// false and leaves the selection unchanged if none match. Only items whose type is exactly
        /// ArticleListItem are considered; subclasses are skipped by the GetType test.
        /// </summary>
        public static bool SelectArticleInCombo(System.Windows.Forms.ComboBox whichCombo, string articleName)
        {
            foreach (object o in whichCombo.Items)
            {
                if (o.GetType() == typeof(ArticleListItem))
                {
                    ArticleListItem item = (ArticleListItem)o;
                    if (articleName == item.Name)
                    {
                        whichCombo.SelectedItem = item;
                        return true;
                    }
                }
                
            }
            return false;
        }

        /// <summary>
        /// Same as the name overload, but matches on ID.
        /// </summary>
        public static bool SelectArticleInCombo(System.Windows.Forms.ComboBox whichCombo, int articleID)
        {
            foreach (object o in whichCombo.Items)
            {
                if (o.GetType() == typeof(ArticleListItem))
                {
                    ArticleListItem item = (ArticleListItem)o;
                    if (articleID == item.ID)
                    {
                        whichCombo.SelectedItem = item;
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Uses "English" when the requested language has no display names.
        /// </summary>
        public void SelectTextDisplayLanguage(string language)
        {
            SelectTextDisplayLanguage(language, "English");
        }

        /// <summary>
        /// Only "displayName_" + language is checked. The other keys (catalogue, tooltip, brief,
        /// pretty) switch language too, whether or not those properties exist. The fallback
        /// language is not checked at all.
        /// </summary>
        public void SelectTextDisplayLanguage(string displayLanguage, string fallbackLanguage)
        {
            if (osEngine.CheckPropertyExists("displayName_" + displayLanguage))
            {
                language = displayLanguage;
            }
            else
            {
                language = fallbackLanguage;
            }


        }

        public void RemoveUnqueryableProperties(PropertyValueCollection properties)
        {
            Engine.RemoveUnqueryableProperties(properties);
        }

        /// <summary>
        /// Returns null when nothing is selected or when the selected item is not exactly an
        /// ArticleListItem.
        /// </summary>
        public static ArticleListItem GetSelectedArticleInCombo(System.Windows.Forms.ComboBox whichCombo)
        {
            ArticleListItem listItem = null;
            if (whichCombo.SelectedItem != null)
            {
                if (whichCombo.SelectedItem.GetType() == typeof(ArticleListItem))
                {
                    listItem = (ArticleListItem)whichCombo.SelectedItem;
                }
            }

            return listItem;
        }

        /// <summary>
        /// Returns 0 when nothing is selected. A caller cannot tell this apart from an article
        /// whose ID is 0.
        /// </summary>
        public static int GetSelectedArticleID(System.Windows.Forms.ComboBox whichCombo)
        {
            ArticleListItem listItem = GetSelectedArticleInCombo(whichCombo);
            if (listItem != null)
            {
                return listItem.ID;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns "" when nothing is selected.
        /// </summary>
        public static string GetSelectedArticleName(System.Windows.Forms.ComboBox whichCombo)
        {
            ArticleListItem listItem = GetSelectedArticleInCombo(whichCombo);
            if (listItem != null)
            {
                return listItem.Name;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Populates the specified combo box and fills in a dictionary for each entry
        /// </summary>
        /// <param name="whichCombo">The combo box to be populated</param>
        /// <param name="criteria">Key/Value pairs for selecting the required articles</param>
        /// <param name="displayKey">The resource key to use as the description for the criteria</param>
        /// <returns>Boolean indicating sucessful query of options</returns>
        public bool PopulateCombo(System.Windows.Forms.ComboBox whichCombo, PropertyValueCollection criteria, PropertyValueCollection requiredProperties, string displayKey, string productName, string componentName, MELTAZA.ELNOREN.Tools.sortOrder order)
        {
            // The combo is cleared before querying, so a false return leaves it empty rather than
            // showing the previous list.
            ArrayList results;
            PropertyValueCollection queryProperties;

            if (requiredProperties == null)
            {
                // We haven't been passed a list of the properties we require for our queries, so do it the old way
                queryProperties = new PropertyValueCollection();
            }
            else
            {
                // The caller's collection is used directly. The display key is added to it or
                // altered in place below, and the caller sees that change afterwards.
                queryProperties = requiredProperties;
            }

            whichCombo.Items.Clear();

            // Add the display key to the properties of interest if it isn't already there
            if (queryProperties.propertyExists(displayKey))
            {
                PropertyValuePair property = queryProperties[displayKey];
                // The display key is forced to distinct and to the requested sort order, even if
                // the caller set it up differently.
                property.distinct = true;
                property.sortType = order;
            }
            else
            {
                PropertyValuePair property = queryProperties.Add(displayKey, order);
                property.distinct = true;
            }

            OSArticleQueryResultSet resultset = osEngine.performQuery(criteria, queryProperties, productName, componentName, true);

            // No results means the combo stays empty and false is returned.
            if (resultset.ResultCount > 0)
            {
                // let's get a sorted arraylist
                results = resultset.QueriedArticles;
                PopulateCombo(whichCombo, results, displayKey);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// An exception from the query reaches the caller, so an engine failure is not reported as
        /// an unsupported country.
        /// </summary>
        public bool CheckCountryIDValid(String countryID)
        {
            bool result = false;
            PropertyValueCollection criteria = new PropertyValueCollection();
            criteria.Add("availableIn", countryID);

            // No required properties are passed because only the result count is used.
            OSArticleQueryResultSet resultset = this.osEngine.performQuery(criteria, null, "Config", "SupportedCountries");

            int totalResult = resultset.ResultCount;

            if (totalResult > 0) result = true;

            return result;
        }

        /// <summary>
        /// The fallback ID is returned without being checked.
        /// </summary>
        public String FindValidCountryID(String preferredCountryID, String fallbackCountryID)
        {
            if (CheckCountryIDValid(preferredCountryID))
            {
                return preferredCountryID;
            }
            else
            {
                 System.Console.WriteLine("Falling back to default countryID: " + fallbackCountryID + " (" + preferredCountryID + " not supported)");
                return fallbackCountryID;
            }
        }
        /// <summary>
        /// Populates the specified combo box and fills in a dictionary for each entry
        /// </summary>
        /// <param name="whichCombo">The combo box to be populated</param>
        /// <param name="criteria">Key/Value pairs for selecting the required articles</param>
        /// <param name="displayKey">The resource key to use as the description for the criteria</param>
        /// <returns>Boolean indicating sucessful query of options</returns>
        public bool PopulateCombo(System.Windows.Forms.ComboBox whichCombo, PropertyValueCollection criteria, string displayKey, string productName, string componentName, MELTAZA.ELNOREN.Tools.sortOrder order)
        {
            return PopulateCombo(whichCombo, criteria, null, displayKey, productName, componentName, order);
        }

         /// <summary>
        /// The catalogue description key for the article
        /// </summary>
        public String CatalogueDescription
        {
            // Like the keys below, this is read at call time, so it follows the latest
            // SelectTextDisplayLanguage call.
            get { return "catalogueDescription_" + language; }
        }

        /// <summary>
        /// The catalogue note key for the article
        /// </summary>
        public String CatalogueNote
        {
            get { return "catalogueNote_" + language; }
        }

        /// <summary>
        /// The display name for the article
        /// </summary>
        public String DisplayName
        {
            get { return "displayName_" + language; }
        }

        /// <summary>
        /// The tooltip description for the article
        /// </summary>
        public String TooltipDescription
        {
            get { return "tooltipDescription_" + language; }
        }

        /// <summary>
        /// The tooltip note for the article
        /// </summary>
        public String TooltipNote
        {
            get { return "tooltipNote_" + language; }
        }

        /// <summary>
        /// The brief (shortened) display name for a tab sheet
        /// </summary>
        public String BriefDisplayName
        {
            get { return "briefDisplayName_" + language; }
        }

        /// <summary>
        /// The pretty display name key for the article
        /// </summary>
        public String PrettyDisplayName
        {
            get { return "prettyDisplayName_" + language; }
        }

        /// <summary>
        /// Engine - must be an IOptionSelectorQueryable object
        /// </summary>
        public IOptionSelectorQueryable Engine
        {
            // Replacing the engine affects every later query. Caches built from the previous
            // engine are kept until RetrieveAllDisplayNames runs again.
            set { osEngine = value; }
            get { return osEngine; }
        }

        /// <summary>
        /// Gets display names information for all the articles in the catalogue.
        /// This method calls RetrieveAllDisplayNames(displayNameKey, "")
        /// </summary>
        /// <param name="displayNameKey">Key field for first display name</param>
        public void RetrieveAllDisplayNames(string displayNameKey)
        {
            RetrieveAllDisplayNames(displayNameKey, "");
        }


        /// <summary>
        /// Gets display names information for all the articles in the catalogue.
        /// </summary>
        /// <param name="displayNameKey">Key field for first display name</param>
        /// <param name="prettyDisplayNameKey">Key field for second display name</param>
        public void RetrieveAllDisplayNames(string displayNameKey, string prettyDisplayNameKey)
        {
            // The caches are replaced before the query. If the query fails they end up empty, not
            // stale.
            displayNameCache = new Hashtable();
            prettyDisplayNameCache = new Hashtable();
            umbrellaArticleNumberCache = new Hashtable();

            PropertyValueCollection queryProperties = new PropertyValueCollection();

            // Add the display key to the key for querying.
            queryProperties.Add("CatalogueCode");
            queryProperties.Add(displayNameKey);
            if (!String.IsNullOrEmpty(prettyDisplayNameKey))
            {
                queryProperties.Add(prettyDisplayNameKey);
            }

            queryProperties.Add("umbrellaArticleNumber");


            // A query exception reaches the caller, with the caches left empty.
            OSArticleQueryResultSet resultset = Engine.performQuery(null, queryProperties, "Catalogue", "Info");

            int totalResult = resultset.ResultCount;

            if (totalResult > 0)
            {
                // "k" + tempCount++ is evaluated for every article, not only those lacking a code.
                // The fourth article, if it has no CatalogueCode, is keyed "k3".
                int tempCount = 0;
                foreach (PropertyValueCollection article in resultset.QueriedArticles)
                {
                    // Get the URI code for this value.
                    String catCode = article["CatalogueCode"].getFirstValueOrDefault("k" + tempCount++).ToString();

                    // Add display names to hash tables
                    try
                    {
                        // Hashtable.Add throws ArgumentException on a duplicate key. Catching it
                        // means the first article with a given code wins. Each cache is filled
                        // independently, so one failing add does not stop the others.
                        displayNameCache.Add(catCode, article[displayNameKey].getFirstValueOrDefault(""));
                    }
                    catch (System.ArgumentException) { }

                    try
                    {
                        umbrellaArticleNumberCache.Add(catCode, article["umbrellaArticleNumber"].getFirstValueOrDefault(""));
                    }
                    catch (System.ArgumentException) { }

                    try
                    {
                        // Without a pretty key this cache stays empty, and pretty names resolve to
                        // "".
                        if (!String.IsNullOrEmpty(prettyDisplayNameKey))
                        {
                            prettyDisplayNameCache.Add(catCode, article[prettyDisplayNameKey].getFirstValueOrDefault(""));
                        }
                    }
                    catch (System.ArgumentException) { }
                }
            }
        }

        /// <summary>
        /// Returns "" when the cache was never built or the code is unknown. This helper and the
        /// two below never return null.
        /// </summary>
        private string GetArticleDisplayName(string catalogueCode)
        {
            string retValue = "";
            if (displayNameCache != null)
            {
                if (displayNameCache.ContainsKey(catalogueCode))
                {
                    retValue = displayNameCache[catalogueCode].ToString();
                }
            }
            return retValue;
        }

        private string GetArticlePrettyDisplayName(string catalogueCode)
        {
            string retValue = "";
            if (prettyDisplayNameCache != null)
            {
                if (prettyDisplayNameCache.ContainsKey(catalogueCode))
                {
                    retValue = prettyDisplayNameCache[catalogueCode].ToString();
                }
            }
            return retValue;
        }

        private string GetUmbrellaArticleNumber(string catalogueCode)
        {
            string retValue = "";
            if (umbrellaArticleNumberCache != null)
            {
                if (umbrellaArticleNumberCache.ContainsKey(catalogueCode))
                {
                    retValue = umbrellaArticleNumberCache[catalogueCode].ToString();
                }
            }
            return retValue;
        }

        /// <summary>
        /// This method loops thru the list of articles and set the display name
        /// for each article. This method calls itself recursively if the item
        /// or an object is an IEnumerable.
        /// </summary>
        /// <param name="elements">This may hold articles, assemblies or further lists.</param>
        public virtual void SetArticleDisplayNames(IEnumerable elements)
        {
            // Null input does nothing. ArrayLists are walked recursively and assemblies go to the
            // private overload. Anything else must be a PropertyValueCollection, or the cast
            // throws.
            if (elements != null)
            {
                foreach (object obj in elements)
                {
                    if (obj is ArrayList) // If IEnumerable was just passed in, use it directly
                    {
                        SetArticleDisplayNames((ArrayList)obj);
                    }

                    else if (obj is OBAssembly)
                    {
                        OBAssembly assembly = (OBAssembly)obj;
                        // The static type OBAssembly selects the private overload below, not this
                        // one.
                        SetArticleDisplayNames(assembly);
                    }
                    else
                    {
                        PropertyValueCollection article = (PropertyValueCollection)obj;
                        SetArticleDisplayName(article);
                    }
                }
            }
        }

        /// <summary>
        /// This method loops thru the list of articles and set the display name
        /// for each article. This method uses recursion to access all the articles.
        /// </summary>
        /// <param name="assembly">The assembly whose contents are processed.</param>
        private void SetArticleDisplayNames(OBAssembly assembly)
        {
            // Inside an assembly, nested ArrayLists are not handled. Every non-assembly entry must
            // be a PropertyValueCollection.
            if (assembly != null)
            {
                foreach (object obj in assembly.Contents)
                {
                    if (obj is OBAssembly)
                    {
                        SetArticleDisplayNames((OBAssembly)obj);
                    }
                    else
                    {
                        PropertyValueCollection article = (PropertyValueCollection)obj;
                        SetArticleDisplayName(article);
                    }
                }
            }
        }

        private void SetArticleDisplayName(PropertyValueCollection article)
        {
            // Articles without "catalogueCode" are left untouched. Note that the cache is keyed by
            // values read from "CatalogueCode".
            if (article.propertyExists("catalogueCode"))
            {
                // A display name is filled only when it is missing or empty, so existing non-empty
                // names are kept. The (string) cast below throws if the stored value is not a
                // string.
                if (!article.propertyExists("displayName"))
                {
                    // Make sure the displayName exists, so we can assign the the displayed text.
                    string catalogueCode = article["catalogueCode"].getFirstValueOrDefault("").ToString();
                    string displayName = GetArticleDisplayName(catalogueCode);
                    article.Add("displayName", (object)displayName);
                }
                else if ((string)article["displayName"].getFirstValueOrDefault("") == "")
                {
                    // Make sure the displayName exists, so we can assign the the displayed text.
                    string catalogueCode = article["catalogueCode"].getFirstValueOrDefault("").ToString();
                    string displayName = GetArticleDisplayName(catalogueCode);
                    article["displayName"].firstValue = (object)displayName;
                }

                if (!article.propertyExists("prettyDisplayName"))
                {
                    // Make sure the prettyDisplayName exists, so we can assign the the displayed text.
                    string catalogueCode = article["catalogueCode"].getFirstValueOrDefault("").ToString();
                    string prettyDisplayName = GetArticlePrettyDisplayName(catalogueCode);
                    article.Add("prettyDisplayName", (object)prettyDisplayName);
                }
                else if ((string)article["prettyDisplayName"].getFirstValueOrDefault("") == "")
                {
                    // Make sure the prettyDisplayName exists, so we can assign the the displayed text.
                    string catalogueCode = article["catalogueCode"].getFirstValueOrDefault("").ToString();
                    string prettyDisplayName = GetArticlePrettyDisplayName(catalogueCode);
                    article["prettyDisplayName"].firstValue = (object)prettyDisplayName;
                }

                // Unlike the display names, an existing empty umbrellaArticleNumber is not
                // refilled.
                if (!article.propertyExists("umbrellaArticleNumber"))
                {
                    // Make sure the umbrellaArticleNumber exists and has the relevant value.
                    string catalogueCode = article["catalogueCode"].getFirstValueOrDefault("").ToString();
                    string umbrellaArticleNumber = GetUmbrellaArticleNumber(catalogueCode);
                    article.Add("umbrellaArticleNumber", (object)umbrellaArticleNumber);
                }
            }
        }

        /// <summary>
        /// This method loops thru the list of articles and set the extended name
        /// for each article. This method uses recursion to access all the articles.
        /// </summary>
        /// <param name="assembly">The assembly whose contents are processed.</param>
        private static void SetArticleExtendedNames(string osProductName, IArticleNameExtender articleNameExtender, OBAssembly assembly)
        {
            // A null extender does nothing. The assembly itself must not be null, because its
            // Contents are read directly.
            if (articleNameExtender != null)
            {
                foreach (object obj in assembly.Contents)
                {
                    if (obj is OBAssembly)
                    {
                        SetArticleExtendedNames(osProductName, articleNameExtender, (OBAssembly)obj);
                    }
                    else
                    {
                        PropertyValueCollection article = (PropertyValueCollection)obj;
                        SetArticleExtendedName(osProductName, articleNameExtender, article);
                    }
                }
            }
        }

        /// <summary>
        /// The article number is extended only when extensibleArticleNumber is true, and
        /// ElementName, articleNumber and componentTypeName are all non-empty.
        /// </summary>
        private static void SetArticleExtendedName(string osProductName, IArticleNameExtender articleNameExtender, PropertyValueCollection article)
        {
            if (articleNameExtender != null)
            {
                bool extensibleArticleNumber = false;
                if (article.propertyExists("extensibleArticleNumber"))
                {
                    // The stored value must be a bool, or the cast throws.
                    extensibleArticleNumber = (bool)article["extensibleArticleNumber"].getFirstValueOrDefault(false);
                }

                if (extensibleArticleNumber
                    && article.propertyExists("articleNumber")
                    && article.propertyExists("componentTypeName"))
                {

                    string elementName = article.ElementName;
                    string articleNumber = (string)article["articleNumber"].getFirstValueOrDefault("");
                    string componentTypeName = ((string)article["componentTypeName"].getFirstValueOrDefault(""));

                    string extendedArticleNumber = "";
                    if ((elementName != "") && (articleNumber != "") && (componentTypeName != ""))
                    {
                        extendedArticleNumber = articleNameExtender.ExtendArticleName(osProductName, componentTypeName, elementName, articleNumber);
                    }

                    // "extendedArticleNumber" exists afterwards only when the extender returned
                    // something non-empty and different. For example, "A1" extended to "A1"
                    // removes any earlier value, so a stale extension is not kept.
                    if (extendedArticleNumber != "" && (extendedArticleNumber != articleNumber))
                    {
                        // Make sure the extendedArticleNumber exists, so we can assign the extended name.
                        if (!article.propertyExists("extendedArticleNumber"))
                        {
                            article.Add("extendedArticleNumber", (object)extendedArticleNumber);
                        }
                        else
                        {
                            article["extendedArticleNumber"].value = extendedArticleNumber;
                        }
                    }
                    else
                    {
                        // Remove pre-existing extendedArticleNumber from article if we failed to extend the article number.
                        if (article.propertyExists("extendedArticleNumber"))
                        {
                            article.Remove("extendedArticleNumber");
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Nested ArrayLists are walked recursively. Entries of any other type are silently
        /// ignored, unlike SetArticleDisplayNames, which casts them.
        /// </summary>
        public static void SetArticleExtendedNames(string osProductName, IArticleNameExtender articleNameExtender, ArrayList assembliesAndArticles)
        {
            if (articleNameExtender != null && assembliesAndArticles != null)
            {
                foreach (Object obj in assembliesAndArticles)
                {
                    if (obj is OBAssembly)
                    {
                        SetArticleExtendedNames(osProductName, articleNameExtender, (OBAssembly)obj);
                    }
                    else if (obj is PropertyValueCollection)
                    {
                        SetArticleExtendedName(osProductName, articleNameExtender, (PropertyValueCollection)obj);
                    }
                    else if (obj is ArrayList)
                    {
                        SetArticleExtendedNames(osProductName, articleNameExtender, (ArrayList)obj);
                    }
                }
            }
        }

        public static void SetArticleExtendedNames(string osProductName, IArticleNameExtender articleNameExtender, System.Collections.Generic.List<OBAssembly> assemblies)
        {
            if (articleNameExtender != null && assemblies != null)
            {
                foreach (OBAssembly assembly in assemblies)
                {
                    SetArticleExtendedNames(osProductName, articleNameExtender, assembly);
                }
            }
        }

        public static void SetArticleExtendedNames(string osProductName, IArticleNameExtender articleNameExtender, System.Collections.Generic.List<PropertyValueCollection> articles)
        {
            if (articleNameExtender != null && articles != null)
            {
                foreach (PropertyValueCollection article in articles)
                {
                    SetArticleExtendedName(osProductName, articleNameExtender, article);
                }
            }
        }


        #region Query All Articles Interface

        /// <summary>
        /// Queries the articles of every component belonging to the given product.
        /// </summary>
        public System.Collections.Generic.List<PropertyValueCollection> QueryAllArticlesForProduct(string productName, PropertyValueCollection criteria,
            PropertyValueCollection requiredProperties)
        {
            // Runs one query per component and concatenates the results in component order. Query
            // exceptions are not caught here.
            System.Collections.Generic.List<string> components = Engine.GetComponentsBelongingToProduct(productName);

            System.Collections.Generic.List<PropertyValueCollection> articles = new System.Collections.Generic.List<PropertyValueCollection>();

            foreach (string componentName in components)
            {
                OSArticleQueryResultSet resultset = Engine.performQuery(criteria, requiredProperties, productName, componentName);

                foreach (PropertyValueCollection article in resultset.QueriedArticles)
                {
                    articles.Add(article);
                }

            }

            return articles;
        }
        #endregion
        #endregion
    }
}
