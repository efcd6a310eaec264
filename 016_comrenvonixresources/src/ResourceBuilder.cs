using System.Windows.Forms;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.wfc.util;

namespace com.renvonix.resources
{
	public partial class ResourceBuilder
	{
        #region Constructor(s)
        public ResourceBuilder()
		{
		}
        #endregion
        #region Public Method(s)
        /// <summary>
        /// Adds the image files of the working directory (the folder ResourceScript runs in) to the
        /// engine, each under its file name without the extension: icons (.ico) as icons, bitmaps
        /// (.bmp, .gif, .jpg, .png) as images.
        /// </summary>
        public virtual void addResources(ResourceEngine engine)
        {
            string[] files = System.IO.Directory.GetFiles(System.IO.Directory.GetCurrentDirectory());
            System.Array.Sort(files, System.StringComparer.Ordinal);
            foreach (string file in files)
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(file);
                string extension = System.IO.Path.GetExtension(file).ToLowerInvariant();
                if (extension == ".ico")
                    engine.addIcon(name, new Icon(file));
                else if (extension == ".bmp" || extension == ".gif" || extension == ".jpg" || extension == ".png")
                    engine.addImage(name, new Bitmap(file));
            }
        }
        #endregion
        #region Protected Method(s)
        /// <summary>
        /// Java-style clone. ObjectImpl.clone runs first, then the shallow memberwise copy is
        /// returned.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Returns the Java Object.toString form rather than the .NET default type name.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
        #endregion
    }
}
