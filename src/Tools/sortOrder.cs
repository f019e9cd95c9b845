namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// The order in which the catalogue engine returns articles by a property's value.
	/// </summary>
	public enum sortOrder
	{
		none,
		ascending,
		descending
	}
}
