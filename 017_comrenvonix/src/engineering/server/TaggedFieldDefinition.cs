/*
 * Holds the definition of a tagged text field: position, prompt, tag, design tag, formatting
 * bundle, rotation and header properties, as a replicated, serializable object. getRenderedText
 * picks the default value when the preset flag atf is set and the tag otherwise. getExtents turns
 * that text into a bounding extent, either by measuring a lazily cached Text object for RTF
 * content or by estimating from font size and the alignment codes. Setters that can change the
 * rendered text or its formatting clear cachedText so the next getExtents rebuilds it, and since
 * cachedText is not serialized it is also rebuilt after deserialization.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.server
{
    [Serializable]
    [JavaInterfaces("1;com/renvonix/engineering/ITaggedFieldDefinition;")]
    public class TaggedFieldDefinition : com.renvonix.net.collaboration.ReplicatableObject, ITaggedFieldDefinition
    {
        /// <summary>
        /// Equals 25.4 / 72, the millimetres in one typographic point; used to convert Text extents
        /// measured in points.
        /// </summary>
        private const double MILLIMETER_PER_POINTS = 0.35277777777777775d;
        private bool atf = false;
        private string defaultValue = "";
        private string prompt = "";
        private com.renvonix.geometry.AngleUV rotationAngle = AngleUV.ZERO;
        private string tag = "";
        private string designTag = "";
        private int designTagType = -1;
        private com.renvonix.repository.RepositoryVersionReference designVersion = null;
        private java.lang.Integer designVersionConfigID = null;
        private com.renvonix.geometry.PointUV positionPoint;
        private com.renvonix.utils.TextBundle textBundle;
        /// <summary>
        /// Built on demand in getExtents for RTF content only.
        /// </summary>
        [NonSerialized][JavaFlags(130)] private com.renvonix.engineering.Text cachedText = null;
        private EntityHeaderProperties headerProperties;

        /// <summary>
        /// isPreset is stored in atf, which decides whether getRenderedText returns defaultValue or
        /// tag.
        /// </summary>
        public TaggedFieldDefinition(EntityHeaderProperties headerProperties, bool isPreset, string defaultValue, com.renvonix.geometry.PointUV positionPoint, string prompt, string tag, string designTag, int designTagType, com.renvonix.utils.TextBundle textBundle, com.renvonix.geometry.AngleUV rotationAngle)
        {
            this.headerProperties = headerProperties;
            atf = isPreset;
            this.defaultValue = defaultValue;
            this.positionPoint = positionPoint;
            this.prompt = prompt;
            this.tag = tag;
            this.designTag = designTag;
            this.designTagType = designTagType;
            this.textBundle = textBundle;
            this.rotationAngle = rotationAngle;
        }

        virtual public string getDefaultValue()
        {
            return defaultValue;
        }

        virtual public string getDesignTag()
        {
            return designTag;
        }

        virtual public int getDesignTagType()
        {
            return designTagType;
        }

        virtual public com.renvonix.geometry.PointUV getPositionPoint()
        {
            return positionPoint;
        }

        virtual public string getPrompt()
        {
            return prompt;
        }

        /// <summary>
        /// Example: with atf true, defaultValue "12" and tag "PART", the result is "12"; with atf
        /// false it is "PART".
        /// </summary>
        virtual public string getRenderedText()
        {
            return (atf) ? defaultValue : tag;
        }

        virtual public com.renvonix.geometry.AngleUV getRotationAngle()
        {
            // A null stored through setRotationAngle is replaced by ZERO here, so callers always
            // receive an angle.
            if (rotationAngle == null)
            {
                rotationAngle = com.renvonix.geometry.AngleUV.ZERO;
            }
            return rotationAngle;
        }

        virtual public string getTag()
        {
            return tag;
        }

        virtual public com.renvonix.utils.TextBundle getTextBundle()
        {
            return textBundle;
        }

        virtual public bool isPreset()
        {
            return atf;
        }

        /// <summary>
        /// A design tag counts only when it is non-null and has at least one character.
        /// </summary>
        virtual public bool isDesignTag()
        {
            return designTag != null && StringImpl.length(designTag) != 0;
        }

        /// <summary>
        /// Only the position moves; rotation is untouched and the cache stays valid, because cached
        /// text is laid out at the origin and offset per call.
        /// </summary>
        virtual public void applyTansform(com.renvonix.geometry.TransformUV transform)
        {
            positionPoint = transform.transform(positionPoint);
        }

        virtual public com.renvonix.geometry.ExtentUV getExtents(double adjustedScale)
        {
            string s = getRenderedText();
            if (StringImpl.startsWith(s, @"{\rtf"))
            {
                if (cachedText == null)
                {
                    // Built at the origin, so the cached extents do not depend on position; the
                    // offset is applied on every call.
                    cachedText = new com.renvonix.engineering.Text(com.renvonix.geometry.PointUV.ORIGIN_UV, textBundle, s);
                }
                // Extents are converted from points to millimetres, then shifted by the position
                // multiplied by adjustedScale.
                return cachedText.getExtents().scale(MILLIMETER_PER_POINTS).offset(positionPoint.scale(adjustedScale));
            }
            else
            {
                // Converts the point size to millimetres: 12 pt gives 12 × 25.4 / 72 ≈ 4.233.
                double fontHeight = textBundle.getFont().getSizeInPoints() * 25.4d / 72d;
                // Width is taken from character count, not measured: with a 4.233 height and 5
                // characters, 4.233 × 5 × 0.3528 ≈ 7.47.
                double estimatedWidth = fontHeight * StringImpl.length(getRenderedText()) * 25.4d / 72d;
                double u = positionPoint.u * adjustedScale;
                double v = positionPoint.v * adjustedScale;
                double top = v;
                double bottom = v + fontHeight;
                double right;
                double left;
                // Format 2 centres the width on u, 1 ends the text at u, and any other value
                // starts it at u.
                switch (textBundle.getHorizontalFormat())
                {
                    case 2:
                        {
                            right = u + estimatedWidth / 2.0d;
                            left = u - estimatedWidth / 2.0d;
                            break;
                        }
                    case 1:
                        {
                            right = u;
                            left = u - estimatedWidth;
                            break;
                        }
                    default:
                        {
                            right = u + estimatedWidth;
                            left = u;
                            break;
                        }
                }
                // Every branch overwrites top and bottom: 32 centres the height on v, 64 puts the
                // box below v, and any other value puts it above v.
                switch (textBundle.getVerticalFormat())
                {
                    case 32:
                        {
                            top = v + fontHeight / 2.0d;
                            bottom = v - fontHeight / 2.0d;
                            break;
                        }
                    case 64:
                        {
                            top = v;
                            bottom = v - fontHeight;
                            break;
                        }
                    default:
                        {
                            top = v + fontHeight;
                            bottom = v;
                            break;
                        }
                }
                // Arguments are in the order left, top, right, bottom.
                return new com.renvonix.geometry.ExtentUV(left, top, right, bottom);
            }
        }

        virtual public EntityHeaderProperties getHeaderProperties()
        {
            return headerProperties;
        }

        /// <summary>
        /// The rendered text may change, so the cached layout is dropped.
        /// </summary>
        virtual public void setDefaultValue(string defaultValue)
        {
            this.defaultValue = defaultValue;
            cachedText = null;
        }

        virtual public void setHeaderProperties(EntityHeaderProperties headerProperties)
        {
            this.headerProperties = headerProperties;
        }

        /// <summary>
        /// The cache is kept, since position is applied only as an offset in getExtents.
        /// </summary>
        virtual public void setPositionPoint(com.renvonix.geometry.PointUV positionPoint)
        {
            this.positionPoint = positionPoint;
        }

        virtual public void setPrompt(string prompt)
        {
            this.prompt = prompt;
        }

        virtual public void setRotationAngle(com.renvonix.geometry.AngleUV rotationAngle)
        {
            this.rotationAngle = rotationAngle;
        }

        virtual public void setTag(string tag)
        {
            this.tag = tag;
            cachedText = null;
        }

        virtual public void setTextBundle(com.renvonix.utils.TextBundle textBundle)
        {
            this.textBundle = textBundle;
            cachedText = null;
        }

        /// <summary>
        /// Decodes the tag whatever atf holds, so the text may differ from getRenderedText.
        /// </summary>
        public override string ToString()
        {
            return com.renvonix.utils.RtfToPlainText.decode(tag);
        }

        /// <summary>
        /// The value returned comes from the base class's MemberwiseClone, after ObjectImpl.clone
        /// has been called on this.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
