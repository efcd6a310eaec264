// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The WFC color chooser over a System.Windows.Forms.ColorDialog.</summary>
	public class ColorDialog : CommonDialog
	{
		private readonly System.Windows.Forms.ColorDialog chooser = new System.Windows.Forms.ColorDialog();

		protected override System.Windows.Forms.CommonDialog dialog() => chooser;

		public virtual Color getColor() => new Color(chooser.Color);

		public virtual void setColor(Color value) => chooser.Color = value.toSystem();

		/// <summary>The custom colors as RGB ints (0x00BBGGRR as Win32 keeps them).</summary>
		public virtual int[] getCustomColors() => chooser.CustomColors;

		public virtual void setCustomColors(int[] value) => chooser.CustomColors = value;

		public virtual void setFullOpen(bool value) => chooser.FullOpen = value;

		public virtual void setAllowFullOpen(bool value) => chooser.AllowFullOpen = value;

		public virtual void setSolidColorOnly(bool value) => chooser.SolidColorOnly = value;
	}
}
