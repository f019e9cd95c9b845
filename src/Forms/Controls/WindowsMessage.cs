namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	/// Numbers of the window messages that the editors look for.
	/// </summary>
	public static class WindowsMessage
	{
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_SYSKEYDOWN = 0x0104;
	}
}
