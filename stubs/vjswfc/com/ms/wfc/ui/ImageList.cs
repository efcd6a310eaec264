// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC image list over a System.Windows.Forms.ImageList (16x16 unless set).</summary>
	public class ImageList : global::com.ms.wfc.core.Component
	{
		private readonly System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();

		private readonly System.Collections.Generic.List<Image> images = new System.Collections.Generic.List<Image>();

		public ImageList()
		{
			list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		}

		public ImageList(Point imageSize) : this() => setImageSize(imageSize);

		public System.Windows.Forms.ImageList toSystem() => list;

		public virtual int addImage(Image image)
		{
			images.Add(image);
			list.Images.Add(image.toSystem());
			return images.Count - 1;
		}

		public virtual int addImage(Image image, Color transparent)
		{
			images.Add(image);
			list.Images.Add(image.toSystem());
			list.TransparentColor = System.Drawing.Color.FromArgb(transparent.getRGB() | unchecked((int)0xFF000000));
			return images.Count - 1;
		}

		public virtual void setImages(Image[] value)
		{
			images.Clear();
			list.Images.Clear();
			foreach (Image i in value)
			{
				addImage(i);
			}
		}

		public virtual Image[] getImages() => images.ToArray();

		/// <summary>A copy of the image, as WFC draws one from its list: disposing it leaves the image that was added alone (a status bar's cancel button disposes its list's images, and the next editor's status bar takes the same static bitmap).</summary>
		public virtual Image getImage(int index) => new Bitmap(new System.Drawing.Bitmap(images[index].toSystem()));

		public virtual Image get(int index) => images[index];

		public virtual int getImageCount() => images.Count;

		public virtual void removeImage(int index)
		{
			images.RemoveAt(index);
			list.Images.RemoveAt(index);
		}

		public virtual void removeAll()
		{
			images.Clear();
			list.Images.Clear();
		}

		public virtual Icon getIcon(int index)
		{
			System.Drawing.Bitmap b = new System.Drawing.Bitmap(list.Images[index]);
			return new Icon(System.Drawing.Icon.FromHandle(b.GetHicon()));
		}

		public virtual Point getImageSize() => new Point(list.ImageSize.Width, list.ImageSize.Height);

		public virtual void setImageSize(Point value) => list.ImageSize = new System.Drawing.Size(value.x, value.y);

		/// <summary>WFC ColorDepth values are bits per pixel (4, 8, 16, 24, 32).</summary>
		public virtual void setColorDepth(int value)
		{
			switch (value)
			{
				case 4: list.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit; break;
				case 8: list.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit; break;
				case 16: list.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit; break;
				case 24: list.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit; break;
				default: list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit; break;
			}
		}

		public virtual void setBackColor(Color value)
		{
		}

		public virtual Color getTransparentColor() => new Color(list.TransparentColor);

		public virtual void setTransparentColor(Color value) => list.TransparentColor = System.Drawing.Color.FromArgb(value.getRGB() | unchecked((int)0xFF000000));

		public virtual int getHandle() => list.Handle.ToInt32();

		public override void dispose() => list.Dispose();

		/// <summary>The image at the index as a bitmap.</summary>
		public virtual Bitmap getBitmap(int index) => images[index] as Bitmap ?? new Bitmap(new System.Drawing.Bitmap(images[index].toSystem()));

		public virtual void replaceImage(int index, Image newImage)
		{
			images[index] = newImage;
			list.Images[index] = newImage.toSystem();
		}

		/// <summary>The images as a resource stores them.</summary>
		public virtual ImageListStreamer getImageStream() => new ImageListStreamer(images.ConvertAll(image => image.toSystem()).ToArray());

		/// <summary>Takes the images of a streamer, sized as its first image.</summary>
		public virtual void setImageStream(ImageListStreamer stream)
		{
			System.Drawing.Image[] streamed = stream.getImages();
			removeAll();
			if (streamed.Length > 0)
			{
				list.ImageSize = streamed[0].Size;
			}
			foreach (System.Drawing.Image image in streamed)
			{
				addImage(new Bitmap(new System.Drawing.Bitmap(image)));
			}
		}

		/// <summary>J#'s Object.clone(), which image lists override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		/// <summary>System.ICloneable's copy for the subclasses that declare it: their clone.</summary>
		public object Clone() => MemberwiseClone();
	}
}
