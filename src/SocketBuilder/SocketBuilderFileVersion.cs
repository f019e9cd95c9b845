namespace MELTAZA.ELNOREN.SocketBuilder
{
	/// <summary>The file format version in which TTSocketBuilder.SaveFile writes a model.</summary>
	public enum SocketBuilderFileVersion
	{
		Latest
	}
}
