using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	/// A menu item that an editor offers to the program's menus; the properties tell the host how
	/// to merge it.
	/// </summary>
	public class OBMenuStripItem : ToolStripMenuItem
	{
		/// <summary>Gets or sets whether the item is also offered outside the editor's own menu.</summary>
		public bool DirectlyAccessible { get; set; }
		/// <summary>Gets or sets the name of the item in the program's menus.</summary>
		public string GlobalMenuName { get; set; }
		/// <summary>Gets or sets whether the item stays when the editor is not active.</summary>
		public bool IsPermanent { get; set; }
	}

	/// <summary>
	/// A menu separator that an editor offers to the program's menus, like OBMenuStripItem.
	/// </summary>
	public class OBMenuStripSeparator : ToolStripSeparator
	{
		/// <summary>Gets or sets whether the separator is also offered outside the editor's own menu.</summary>
		public bool DirectlyAccessible { get; set; }
		/// <summary>Gets or sets the name of the separator in the program's menus.</summary>
		public string GlobalMenuName { get; set; }
		/// <summary>Gets or sets whether the separator stays when the editor is not active.</summary>
		public bool IsPermanent { get; set; }
		/// <summary>Gets or sets the name of the editor that owns the separator.</summary>
		public string OwnerName { get; set; }
	}
}
