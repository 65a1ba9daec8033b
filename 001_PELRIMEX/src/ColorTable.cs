using System.Drawing;
using System.Windows.Forms;

public sealed class ColorTable : ProfessionalColorTable {

	public override Color MenuStripGradientBegin { get { return Startup.HeaderColor; } }
	public override Color MenuStripGradientEnd { get { return Startup.HeaderColor; } }
	public override Color ToolStripDropDownBackground { get { return Startup.BackColor; } }
	public override Color ImageMarginGradientBegin { get { return Startup.BackColor; } }
	public override Color ImageMarginGradientMiddle { get { return Startup.BackColor; } }
	public override Color ImageMarginGradientEnd { get { return Startup.BackColor; } }
	public override Color MenuBorder { get { return Startup.BorderColor; } }
	public override Color MenuItemBorder { get { return Startup.GetAccentColor(); } }
	public override Color MenuItemSelected { get { return Startup.GetAccentColor(); } }
	public override Color MenuItemSelectedGradientBegin { get { return Startup.GetAccentColor(); } }
	public override Color MenuItemSelectedGradientEnd { get { return Startup.GetAccentColor(); } }
	public override Color MenuItemPressedGradientBegin { get { return Startup.BackColor; } }
	public override Color MenuItemPressedGradientMiddle { get { return Startup.BackColor; } }
	public override Color MenuItemPressedGradientEnd { get { return Startup.BackColor; } }
	public override Color CheckBackground { get { return Startup.GetAccentColor(); } }
	public override Color SeparatorDark { get { return Startup.ShadowColor; } }
	public override Color SeparatorLight { get { return Startup.BorderColor; } }
	public override Color ToolStripBorder { get { return Startup.BorderColor; } }
}
