/*
 * Caches the bitmaps, icons and images of a wfc ImageList in a vector that holds one WeakReference
 * holder per image index. Each getter reuses the holder's object when it is of the requested type
 * and Localizer.isDisposed does not report it. Otherwise the getter fetches the object from the
 * base list and stores it back into that slot. Every mutating override calls the base list first
 * and then reset, so the vector is emptied and resized to the new image count. The slot indices
 * therefore line up with the list's indices again.
 */
using System;
using System.ComponentModel;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{

/** This encapsulates an ImageList that caches the ImageList's bitmaps, icons and images
 *  lazily (on demand), fetching a cached value again once it has been disposed.
 */
[JavaInterfaces("1;System/ICloneable;")]
public sealed class CachedImageList : ImageList, System.ICloneable
{
    //==========================================================================================
    // constructor

    public CachedImageList(ImageListStreamer imageListStream) : base()
    {
        // reset has to follow setImageStream so that the vector gets one empty slot for each image
        // the stream loaded; getBitmap and the other getters index into it directly.
        setImageStream(imageListStream);
        reset();
    }

    //==========================================================================================
    // methods

    public override Bitmap getBitmap(int index)
    {
        // java.util.Vector.elementAt throws for an index at or past the vector's size, so an index
        // outside the image count fails here before the base list is asked; a slot that has never
        // been filled holds null.
        WeakReference weakReference = (WeakReference)weakImages.elementAt(index);
        Bitmap bm = weakReference != null ? weakReference.getReferent() as Bitmap : null;
        // A cached bitmap that Localizer.isDisposed reports is treated as a miss, so it is fetched
        // again from the base list.
        if (Localizer.isDisposed(bm))
            bm = null;
        if (bm == null)
        {
            bm = base.getBitmap(index);
            // Bitmaps, icons and images share one slot per index, so an entry of the other type
            // counts as a miss and is replaced here.
            weakImages.setElementAt(new WeakReference(this, bm), index);
        }
        return bm;
    }

    /// <summary>
    /// Works like getBitmap: the slot is reused only when it holds an Icon that
    /// Localizer.isDisposed does not report.
    /// </summary>
    public override Icon getIcon(int index)
    {
        WeakReference weakReference = (WeakReference)weakImages.elementAt(index);
        // A slot holding anything other than an Icon counts as a miss.
        Icon icon = weakReference != null ? weakReference.getReferent() as Icon : null;
        if (Localizer.isDisposed(icon))
            icon = null;
        if (icon == null)
        {
            icon = base.getIcon(index);
            weakImages.setElementAt(new WeakReference(this, icon), index);
        }
        return icon;
    }

    public override Image getImage(int index)
    {
        WeakReference weakReference = (WeakReference)weakImages.elementAt(index);
        // Every holder that is stored wraps a Bitmap, an Icon or null, so this cast to Image does
        // not fail for a slot filled by this class.
        Image image = weakReference != null ? (Image)weakReference.getReferent() : null;
        if (Localizer.isDisposed(image))
            image = null;
        if (image == null)
        {
            image = base.getImage(index);
            // Only Bitmap and Icon results are cached; any other kind of Image is fetched from the
            // base list again on every call.
            if (image is Bitmap || image is Icon)
                weakImages.setElementAt(new WeakReference(this, image), index);
        }
        return image;
    }

    public override Image[] getImages()
    {
        // The size of the vector equals getImageCount as of the last reset, and each element goes
        // through getImage, so this call fills the cache for every index.
        Image[] images = new Image[weakImages.size()];
        for (int i = 0; i < images.Length; i++)
            images[i] = getImage(i);
        return images;
    }

    public override void removeAll()
    {
        // The base change comes first so that reset reads the new count; clearing afterwards also
        // drops entries whose indices would now point at different images.
        base.removeAll();
        reset();
    }

    public override void removeImage(int index)
    {
        base.removeImage(index);
        reset();
    }

    public override void replaceImage(int index, Image newImage)
    {
        base.replaceImage(index, newImage);
        reset();
    }

    public override void setImages(Image[] images)
    {
        base.setImages(images);
        reset();
    }

    /// <summary>
    /// Example: after the list shrinks from five images to four, removeAllElements and setSize(4)
    /// leave four null slots, and all of them are refilled on demand.
    /// </summary>
    private void reset()
    {
        weakImages.removeAllElements();
        weakImages.setSize(getImageCount());
    }

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [JavaFlags(4227077)]
    public override System.Object MemberwiseClone()
    {
        // MemberwiseClone makes a shallow copy, so the clone holds the same weakImages vector as
        // this list.
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }

    //==========================================================================================
    // members

    private readonly java.util.Vector weakImages = new java.util.Vector();

    //==========================================================================================
    // inner classes

    [JavaFlags(34), InnerAttribute()]
    private class WeakReference
    {
        /// <summary>
        /// The holder keeps a normal field reference to the cached object; getReferent returns it
        /// unchanged.
        /// </summary>
        object referent;

        public WeakReference(CachedImageList outer, object referent) : base()
        {
            this.outer = outer;
            // The outer list is stored before the null check, and a null outer list ends in a
            // NullPointerException.
            if (outer == null)
                throw new java.lang.NullPointerException();
            this.referent = referent;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private CachedImageList outer;

        public virtual System.Object getReferent()
        {
            return referent;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
}
