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
