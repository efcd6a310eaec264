/*
 * Holds one piece of text: an anchor point, a text bundle giving font and format, and the string.
 * Its extents are measured on first request and cached. applyTransform and each setter clear the
 * cache, so the next getExtents measures again.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering
{
    [Serializable()]
    public class Text
    {
        private PointUV anchorPoint;
        private TextBundle bundle;
        private string @string;
        /// <summary>
        /// Not serialized, so a deserialized Text measures its extents again on first use.
        /// </summary>
        [NonSerialized]
        [JavaFlags(0x82)]
        private ExtentUV extents = null;
        public Text(PointUV anchorPoint, TextBundle bundle, string @string)
        {
            this.anchorPoint = anchorPoint;
            this.bundle = bundle;
            this.@string = @string;
        }
        public virtual void applyTransform(TransformUV transform)
        {
            // This moves the anchor and clears the cached extents so they follow the new position.
            this.anchorPoint = transform.transform(this.anchorPoint);
            this.extents = null;
        }
        public virtual PointUV getAnchorPoint()
        {
            return this.anchorPoint;
        }
        public virtual TextBundle getBundle()
        {
            return this.bundle;
        }
        public virtual ExtentUV getExtents()
        {
            // Measures without the font scale factor.
            return this.getExtents(false);
        }
        public virtual ExtentUV getExtents(bool useFontScaleFactor)
        {
            if (this.extents == null)
            {
                // Null or empty text gives the empty extent without any measuring.
                if (this.@string == null || this.@string.Length == 0)
                {
                    this.extents = ExtentUV.EMPTY_UV;
                }
                else
                {
                    // The measured box is shifted by the anchor point: a box from (0,0) to (10,4)
                    // with the anchor at (5,5) becomes (5,5) to (15,9).
                    this.extents = RichTextHelper.getTextExtents(this.getString(), this.bundle.getFormat(), this.bundle.getFont(), useFontScaleFactor);
                    this.extents = this.extents.offset(this.anchorPoint);
                }
            }
            return this.extents;
        }
        public virtual string getString()
        {
            return this.@string;
        }
        public virtual void setAnchorPoint(PointUV anchorPoint)
        {
            this.anchorPoint = anchorPoint;
            this.extents = null;
        }
        public virtual void setBundle(TextBundle bundle)
        {
            this.bundle = bundle;
            this.extents = null;
        }
        public virtual void setString(string @string)
        {
            this.@string = @string;
            this.extents = null;
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(0x408005)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
			return base.MemberwiseClone();
        }
        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
