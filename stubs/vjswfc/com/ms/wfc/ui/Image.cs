// Stand-in for WFC (com.ms.wfc.ui), written for this project: an image over System.Drawing.Image.
namespace com.ms.wfc.ui
{
	public abstract class Image : global::com.ms.wfc.io.IPersistable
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

		/// <summary>Writes the image as a resource value (PNG bytes), which Bitmap's stream constructor reads back.</summary>
		void global::com.ms.wfc.io.IPersistable.save(global::com.ms.wfc.io.IDataStream stream)
		{
			save((global::com.ms.wfc.io.IByteStream)stream);
		}

		/// <summary>Reads a picture from the rest of the stream (as save wrote it, or any format System.Drawing reads) as a Bitmap.</summary>
		public static Image loadImage(global::com.ms.wfc.io.IByteStream stream)
		{
			System.IO.MemoryStream bytes = new System.IO.MemoryStream();
			sbyte[] buffer = new sbyte[4096];
			int n;
			while ((n = stream.read(buffer, 0, buffer.Length)) > 0)
			{
				bytes.Write((byte[])(System.Array)buffer, 0, n);
			}
			bytes.Position = 0;
			return new Bitmap(new System.Drawing.Bitmap(bytes));
		}

		/// <summary>A member-wise copy, as J#'s public clone of the image.</summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public virtual void dispose()
		{
			toSystem().Dispose();
		}

		/// <summary>Copies the part <paramref name="src"/> of the image onto <paramref name="dest"/> of <paramref name="g"/> (the stand-in copies for every RasterOp).</summary>
		public virtual void drawTo(Graphics g, Rectangle dest, Rectangle src, int rop)
		{
			g.toSystem().DrawImage(toSystem(), new System.Drawing.Rectangle(dest.x, dest.y, src.width, src.height), src.toSystem(), System.Drawing.GraphicsUnit.Pixel);
		}

		/// <summary>Like drawTo, stretching <paramref name="src"/> over <paramref name="dest"/>.</summary>
		public virtual void drawStretchTo(Graphics g, Rectangle dest, Rectangle src, int rop)
		{
			g.drawImage(this, dest, src, true);
		}

		/// <summary>A second handle of this image in the stand-in's handle table.</summary>
		public virtual int copyHandle()
		{
			return global::com.ms.wfc.win32.Windows.register(this);
		}

		/// <summary>The file extension of the image's kind; null where the kind has none.</summary>
		public virtual string getExtension()
		{
			return null;
		}

		/// <summary>The description of the image as an OLE picture (a bitmap with this image's handle).</summary>
		public virtual global::com.ms.wfc.ole32.PICTDESC getPICTDESC()
		{
			global::com.ms.wfc.ole32.PICTDESC desc = new global::com.ms.wfc.ole32.PICTDESC();
			desc.picType = global::com.ms.wfc.ole32.PICTDESC.PICTYPE_BITMAP;
			desc.handle = getHandle();
			return desc;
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
