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

		/// <summary>The icon under a handle of the stand-in's table (from Windows.LoadIcon or an icon's getHandle).</summary>
		public Icon(int handle)
		{
			object o = global::com.ms.wfc.win32.Windows.fromHandle(handle);
			icon = o is Icon ? ((Icon)o).icon : (System.Drawing.Icon)o;
		}

		/// <summary>The icon's image of the given size.</summary>
		public Icon(Icon icon, int width, int height)
		{
			this.icon = new System.Drawing.Icon(icon.icon, width, height);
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

		/// <summary>Writes the icon as icon file bytes, which the stream constructor reads back.</summary>
		public override void save(global::com.ms.wfc.io.IByteStream stream)
		{
			System.IO.MemoryStream bytes = new System.IO.MemoryStream();
			icon.Save(bytes);
			byte[] data = bytes.ToArray();
			stream.write((sbyte[])(System.Array)data, 0, data.Length);
		}

		/// <summary>Reads an icon from the rest of a stream of icon file bytes.</summary>
		public Icon(global::com.ms.wfc.io.IDataStream stream) : this(new System.Drawing.Icon(global::com.ms.wfc.io.DataStream.toSystemStream(stream)))
		{
		}
	}
}
