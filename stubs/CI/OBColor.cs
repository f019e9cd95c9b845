// Stand-in for the maker's look-and-feel library MELTAZA.CI: the colours, font and layout call that
// this program uses, with plain values of its own.
namespace MELTAZA.CI
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>The colours of the house style.</summary>
    public static class OBColor
    {
        public static readonly Color White = Color.White;
        public static readonly Color Black = Color.Black;
        public static readonly Color SilverGray = Color.FromArgb(192, 192, 192);
        public static readonly Color Orange = Color.FromArgb(255, 153, 0);
        public static readonly Color OrangeDark = Color.FromArgb(230, 110, 0);
        public static readonly Color EditorBackColor = Color.FromArgb(240, 240, 240);
    }

    /// <summary>The font of the house style.</summary>
    public static class OBFont
    {
        public static readonly Font Standard = new Font("Microsoft Sans Serif", 8.25f);

        /// <summary>Gives the control and every control inside it the font.</summary>
        public static void RecursivelyChangeFont(Control control, Font font)
        {
            control.Font = font;
            foreach (Control child in control.Controls)
                RecursivelyChangeFont(child, font);
        }
    }

    /// <summary>The layout of the house style.</summary>
    public static class OBLayout
    {
        /// <summary>Draws the buttons of the control in the system's visual style.</summary>
        public static void ActivateXPStyle(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is ButtonBase button)
                    button.FlatStyle = FlatStyle.System;
                ActivateXPStyle(child);
            }
        }
    }
}
