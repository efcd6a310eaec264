// Stand-in for WFC (com.ms.wfc.ui), written for this project: the images of an image list as a resource
// stores them: their count, then each image's byte count and PNG bytes.
namespace com.ms.wfc.ui
{
	public class ImageListStreamer : global::com.ms.wfc.io.IPersistable
	{
		private readonly System.Drawing.Image[] images;

		public ImageListStreamer(System.Drawing.Image[] images)
		{
			this.images = (System.Drawing.Image[])images.Clone();
		}

		/// <summary>Reads the images that save wrote.</summary>
		public ImageListStreamer(global::com.ms.wfc.io.IDataStream stream)
		{
			images = new System.Drawing.Image[stream.readInt()];
			for (int i = 0; i < images.Length; i++)
			{
				byte[] bytes = new byte[stream.readInt()];
				for (int j = 0; j < bytes.Length; j++)
				{
					bytes[j] = (byte)stream.readByte();
				}
				images[i] = System.Drawing.Image.FromStream(new System.IO.MemoryStream(bytes));
			}
		}

		public virtual System.Drawing.Image[] getImages()
		{
			return (System.Drawing.Image[])images.Clone();
		}

		public virtual void save(global::com.ms.wfc.io.IDataStream stream)
		{
			stream.writeInt(images.Length);
			foreach (System.Drawing.Image image in images)
			{
				System.IO.MemoryStream png = new System.IO.MemoryStream();
				image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				byte[] bytes = png.ToArray();
				stream.writeInt(bytes.Length);
				foreach (byte b in bytes)
				{
					stream.writeByte((sbyte)b);
				}
			}
		}
	}
}
