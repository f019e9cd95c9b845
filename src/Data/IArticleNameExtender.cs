namespace MELTAZA.ELNOREN.Data {
    /// <summary>
    /// Lets a sync step replace the internal article name of a popup list entry.
    /// </summary>
    public interface IArticleNameExtender {
        /// <summary>
        /// Called during sync of popup lists where an article number is extended with the internal name
        /// </summary>
        /// <returns>Returns the new internal name to be used by the OBED</returns>
        string ExtendArticleName(string productName, string componentTypeName, string internalArticleName, string articleNumber);
    }
}
