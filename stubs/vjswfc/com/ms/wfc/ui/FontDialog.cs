// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The WFC font chooser over a System.Windows.Forms.FontDialog.</summary>
	public class FontDialog : CommonDialog
	{
		private readonly System.Windows.Forms.FontDialog chooser = new System.Windows.Forms.FontDialog();

		protected override System.Windows.Forms.CommonDialog dialog() => chooser;

		public virtual Font getFont() => new Font(chooser.Font);

		public virtual void setFont(Font value) => chooser.Font = value.toSystem();

		public virtual Color getColor() => new Color(chooser.Color);

		public virtual void setColor(Color value) => chooser.Color = value.toSystem();

		public virtual void setShowColor(bool value) => chooser.ShowColor = value;

		public virtual void setShowEffects(bool value) => chooser.ShowEffects = value;

		public virtual void setMinSize(int value) => chooser.MinSize = value;

		public virtual void setFontMustExist(bool value) => chooser.FontMustExist = value;

		public virtual void setAllowVerticalFonts(bool value) => chooser.AllowVerticalFonts = value;

		public virtual void setAllowVectorFonts(bool value) => chooser.AllowVectorFonts = value;

		/// <summary>The dialog lists the families that System.Drawing has, which are all TrueType (or OpenType) here.</summary>
		public virtual void setTrueTypeOnly(bool value)
		{
		}

		/// <summary>GDI+ lists only TrueType and OpenType fonts, which all scale: the list already is what this asks for.</summary>
		public virtual void setScalableOnly(bool value)
		{
		}

		public virtual void setShowHelp(bool value)
		{
			chooser.ShowHelp = value;
		}

		public virtual void setAllowScriptChange(bool value)
		{
			chooser.AllowScriptChange = value;
		}

	}
}
