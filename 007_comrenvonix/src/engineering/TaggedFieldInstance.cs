/*
 * Holds one tag and its text value for a block instance, and finds the matching field definition
 * through that instance's definition by tag. The definition is looked up on first need and then
 * cached. getPositionPoint and getTextBundle read that definition; when there is none they fall
 * back to the UV origin and to a bundle in the default annotation font.
 */
using System;
using bratenia.Properties;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering
{
	[Serializable()]
    public class TaggedFieldInstance
    {
        private string value = "";
		private string tag = "";
        private IBlockInstance blockInstance;
        /// <summary>
        /// Not serialized, so after deserialization it is null and getTaggedFieldDefinition looks
        /// it up again.
        /// </summary>
        [NonSerialized]
        [JavaFlags(0x82)]
        private ITaggedFieldDefinition taggedFieldDefinition = null;
        public virtual IBlockInstance getBlockInstance()
        {
            return this.blockInstance;
        }
        public virtual string getTag()
        {
            return this.tag;
        }
        public virtual PointUV getPositionPoint()
        {
            ITaggedFieldDefinition tfd = this.getTaggedFieldDefinition();
            return (tfd == null) ? PointUV.ORIGIN_UV : tfd.getPositionPoint();
        }
        public virtual TextBundle getTextBundle()
        {
            ITaggedFieldDefinition tfd = this.getTaggedFieldDefinition();
            // A fresh AnnotationOptions is made on every call, but only its annotation font is
            // used, and only when there is no definition.
            AnnotationOptions ao = new AnnotationOptions();
            return (tfd == null) ? new TextBundle(ao.annotationFont) : tfd.getTextBundle();
        }
        public virtual string getValue()
        {
            return this.value;
        }
        public virtual void setBlockInstance(IBlockInstance blockInstance)
        {
            this.blockInstance = blockInstance;
        }
        public virtual void setTag(string tag)
        {
            this.tag = tag;
        }
        public virtual void setValue(string value)
        {
            this.value = value;
        }
        public virtual ITaggedFieldDefinition getTaggedFieldDefinition()
        {
            // While the lookup yields null it is retried on each call. With no block instance, the
            // cached value is returned, which is null unless a definition was found earlier.
            if (blockInstance != null && this.taggedFieldDefinition == null)
            {
                this.taggedFieldDefinition = this.blockInstance.getDefinition().getTaggedFieldDefinition(this.tag);
            }
            return this.taggedFieldDefinition;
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
