// Stand-in for WFC (com.ms.wfc.ui), written for this project: an icon over System.Drawing.Icon.
namespace com.ms.wfc.ui
{
	public class Icon : Image
	{
		private readonly System.Drawing.Icon icon;

		private System.Drawing.Bitmap bitmap;

		public Icon(string fileName)
		{
			icon = new System.Drawing.Icon(fileName);
		}

		public Icon(System.Drawing.Icon icon)
		{
			this.icon = icon;
		}

		public virtual System.Drawing.Icon toSystemIcon()
		{
			return icon;
		}

		/// <summary>The icon drawn as a bitmap.</summary>
		public override System.Drawing.Image toSystem()
		{
			return bitmap ?? (bitmap = icon.ToBitmap());
		}

		public override Point getSize()
		{
			return new Point(icon.Width, icon.Height);
		}

		public override void dispose()
		{
			bitmap?.Dispose();
			icon.Dispose();
		}

		/// <summary>Reads an icon from the rest of a stream of icon file bytes.</summary>
		public Icon(global::com.ms.wfc.io.IDataStream stream) : this(new System.Drawing.Icon(global::com.ms.wfc.io.DataStream.toSystemStream(stream)))
		{
		}
	}
}
