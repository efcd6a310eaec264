/*
 * Decodes image bytes into a GdiPlusImage by having the GDI+ context load them on the UI thread
 * through UIThreadBroker. The loader writes width, height and handle into one-element arrays that
 * act as out parameters across the broker call. A handle that is still zero is treated as a
 * failure.
 */
using com.renvonix.utils;

namespace com.renvonix.ui.gdiplus
{
    public class GdiPlusImageProducer : global::com.renvonix.utils.IImageProducer
    {
        public virtual global::com.ms.wfc.ui.Image createImage(sbyte[] imageData)
        {
            global::com.ms.wfc.ui.Image image = null;

            // Single-element arrays let the loader hand values back. The values are read right
            // after execute returns.
            int[] width = new int[1];
            int[] height = new int[1];
            int[] handle = new int[1];
            byte[] imageByteData = global::com.renvonix.utils.FileHelper.byteToUbyte(imageData);
            new UIThreadBroker().execute(null, new LoadImageFunction(imageByteData, imageData, width, height, handle), null, null);

            // Zero means the context produced no image, so the method throws instead of returning
            // an image without a handle.
            if (handle[0] == 0)
            {
                throw new java.lang.RuntimeException("Unable to load the image.");
            }

            image = new GdiPlusImage(handle[0], width[0], height[0]);
            
            return image;
        }

        internal class LoadImageFunction : global::com.fenvovio.jgl.BinaryFunction
        {
            #region binary functor synthetic members 
            private readonly byte[] imageBytes;
            private readonly sbyte[] imageData;
            private readonly int[] width, height, handle;

            internal LoadImageFunction(byte[] imageBytes, sbyte[] imageData, int[] width, int[] height, int[] handle)
            {
                this.imageBytes = imageBytes; this.imageData = imageData; this.width = width; this.height = height; this.handle = handle;
            }

            public virtual object execute(object arg1, object arg2)
            {
                // An empty imageData throws here when element 0 is indexed. Otherwise the first
                // byte goes by reference along with the length, and the results land in element 0
                // of each array.
                GdiPlusContext.getSingleton().loadImageFromMemory(
                    ref imageData[0], imageData.Length, ref width[0], ref height[0], ref handle[0]);
                return null;
            }
            #endregion
        }
    }
}
