namespace MELTAZA.ELNOREN.Editors
{
	/// <summary>
	/// Surface appearances of the 3D view beyond GeoModel.GeoModel.ObjectAppearance, numbered after them.
	/// </summary>
	public enum Appearance
	{
		SpecularShaded = 5
	}
}
