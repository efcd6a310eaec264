// Stand-in for WFC (com.ms.wfc.ui), written for this project: an image over System.Drawing.Image.
namespace com.ms.wfc.ui
{
	public abstract class Image
	{
		public abstract System.Drawing.Image toSystem();

		public virtual Point getSize()
		{
			return new Point(toSystem().Width, toSystem().Height);
		}

		/// <summary>Writes the image to the stream in PNG form.</summary>
		public virtual void save(global::com.ms.wfc.io.IByteStream stream)
		{
			using (System.IO.MemoryStream bytes = new System.IO.MemoryStream())
			{
				toSystem().Save(bytes, System.Drawing.Imaging.ImageFormat.Png);
				byte[] data = bytes.ToArray();
				stream.write((sbyte[])(System.Array)data, 0, data.Length);
			}
		}

		public virtual void dispose()
		{
			toSystem().Dispose();
		}

		private int handle;

		/// <summary>A handle of this image in the stand-in's handle table (com.ms.wfc.win32.Windows); throws once the image is disposed.</summary>
		public virtual int getHandle()
		{
			int width = toSystem().Width;
			if (handle == 0)
			{
				handle = global::com.ms.wfc.win32.Windows.register(this);
			}
			return handle;
		}
	}
}
