/*
 * Holds an editable copy of the engineering context's annotation settings for a properties editor:
 * annotation arrowheads, leaders and fonts, BOM callouts, and datum arrows and targets. The
 * constructor starts from a fresh AnnotationOptions, and updateProperties replaces it with a copy
 * of the context's options, so the getters report defaults until that call. Each setter writes
 * into the local copy and calls noteDataChanged only when the new value differs from the stored
 * one. setPrefixedProperties writes the local values, edited or not, into a Profile under keys
 * that begin with a caller-given prefix.
 */
namespace com.renvonix.engineering.client
{
	using com.ms.vjsharp.cor;
	using System;
	using FontDescription = com.renvonix.utils.FontDescription;
	public class AnnotationOptionsMediator : EngineeringPropertiesMediator
	{
        public AnnotationOptionsMediator(EngineeringContext context) : base(context)
        {
            localOptions = new AnnotationOptions();
            // The context is kept here as well as passed to the base, because updateProperties
            // reads the options to copy through this field.
            this.context = context;
        }

        public virtual double getAnnotationArrowLength()
        {
            // Arrow length, style and width live on the annotationArrowHead object of the local
            // options rather than as plain fields, so these getters and their setters go through
            // its accessors.
            return localOptions.annotationArrowHead.getLength();
        }

        public virtual int getAnnotationArrowStyle()
        {
            return localOptions.annotationArrowHead.getArrowStyle();
        }

        public virtual double getAnnotationArrowWidth()
        {
            return localOptions.annotationArrowHead.getWidth();
        }

        public virtual bool getAnnotationBentLeader()
        {
            return localOptions.annotationBentLeader;
        }

        public virtual FontDescription getAnnotationFontDescription()
        {
            return localOptions.annotationFont;
        }

        public virtual int getBOMShape()
        {
            return localOptions.bomShape;
        }

        public virtual double getBOMSize()
        {
            return localOptions.bomSize;
        }

        public virtual FontDescription getBOMFontDescription()
        {
            return localOptions.bomFont;
        }

        public virtual int getDatumArrowStyle()
        {
            return localOptions.datumArrowStyle;
        }

        public virtual double getDatumArrowWidth()
        {
            return localOptions.datumArrowWidth;
        }

        public virtual double getDatumTargetPointSize()
        {
            return localOptions.datumTargetPointSize;
        }

        public virtual int getDatumTargetColor()
        {
            return localOptions.datumTargetColor;
        }

        public virtual bool getDatumTargetDrawArrowhead()
        {
            return localOptions.datumTargetDrawArrowhead;
        }

        public virtual void setAnnotationArrowLength(double annotationArrowLength)
        {
            // The comparison uses the argument before clamping: with a stored length of 0.0,
            // passing -2.5 counts as different, is clamped to 0.0, is stored and still triggers
            // noteDataChanged.
            if (getAnnotationArrowLength() != annotationArrowLength)
            {
                double clampedLength;
                // Negative lengths are clamped to zero, and zero or positive values pass through
                // unchanged, so 3.5 stays 3.5 and -1.0 becomes 0.0.
                if (annotationArrowLength < 0.0)
                {
                    clampedLength = 0.0;
                }
                else
                {
                    clampedLength = annotationArrowLength;
                }
                annotationArrowLength = clampedLength;
                localOptions.annotationArrowHead.setLength(annotationArrowLength);
                noteDataChanged();
            }
        }

        public virtual void setAnnotationArrowStyle(int annotationArrowStyle)
        {
            if (getAnnotationArrowStyle() != annotationArrowStyle)
            {
                localOptions.annotationArrowHead.setArrowStyle(annotationArrowStyle);
                noteDataChanged();
            }
        }

        public virtual void setAnnotationArrowWidth(double annotationArrowWidth)
        {
            if (getAnnotationArrowWidth() != annotationArrowWidth)
            {
                // Same floor as the length setter: a negative width such as -0.2 is stored as 0.0,
                // while 0.0 and above are stored as given.
                localOptions.annotationArrowHead.setWidth((annotationArrowWidth >= 0.0) ? annotationArrowWidth : 0.0);
                noteDataChanged();
            }
        }

        public virtual void setAnnotationBentLeader(bool annotationBentLeader)
        {
            if (localOptions.annotationBentLeader != annotationBentLeader)
            {
                localOptions.annotationBentLeader = annotationBentLeader;
                noteDataChanged();
            }
        }

        public virtual void setAnnotationFontDescription(FontDescription annotationFont)
        {
            // A null font is ignored, so the current font stays and no change is raised, and a
            // font that Equals the current one is also skipped. The new object is stored by
            // reference, not copied.
            if (annotationFont != null && !localOptions.annotationFont.Equals(annotationFont))
            {
                localOptions.annotationFont = annotationFont;
                noteDataChanged();
            }
        }

        public virtual void setBOMShape(int bomShape)
        {
            if (localOptions.bomShape != bomShape)
            {
                localOptions.bomShape = bomShape;
                noteDataChanged();
            }
        }

        public virtual void setBOMSize(double bomSize)
        {
            // Unlike the annotation arrow length and width, BOM size and the datum values below
            // are stored as given with no lower bound, so negative numbers are kept.
            if (localOptions.bomSize != bomSize)
            {
                localOptions.bomSize = bomSize;
                noteDataChanged();
            }
        }

        public virtual void setBOMFontDescription(FontDescription bomFont)
        {
            // Same null and Equals checks as the annotation font setter.
            if (bomFont != null && !localOptions.bomFont.Equals(bomFont))
            {
                localOptions.bomFont = bomFont;
                noteDataChanged();
            }
        }

        public virtual void setDatumArrowStyle(int datumArrowStyle)
        {
            if (localOptions.datumArrowStyle != datumArrowStyle)
            {
                localOptions.datumArrowStyle = datumArrowStyle;
                noteDataChanged();
            }
        }

        public virtual void setDatumArrowWidth(double datumArrowWidth)
        {
            if (localOptions.datumArrowWidth != datumArrowWidth)
            {
                localOptions.datumArrowWidth = datumArrowWidth;
                noteDataChanged();
            }
        }

        public virtual void setDatumTargetPointSize(double datumTargetPointSize)
        {
            if (localOptions.datumTargetPointSize != datumTargetPointSize)
            {
                localOptions.datumTargetPointSize = datumTargetPointSize;
                noteDataChanged();
            }
        }

        public virtual void setDatumTargetColor(int datumTargetColor)
        {
            if (localOptions.datumTargetColor != datumTargetColor)
            {
                localOptions.datumTargetColor = datumTargetColor;
                noteDataChanged();
            }
        }

        public virtual void setDatumTargetDrawArrowhead(bool datumTargetDrawArrowhead)
        {
            if (localOptions.datumTargetDrawArrowhead != datumTargetDrawArrowhead)
            {
                localOptions.datumTargetDrawArrowhead = datumTargetDrawArrowhead;
                noteDataChanged();
            }
        }

        /// <summary>
        /// Each value is written under the prefix plus a fixed label and is read from the local
        /// copy, so unsaved edits are what get stored. With a prefix of "Drawing." the BOM shape
        /// goes under "Drawing.Bom Callout Shape".
        /// </summary>
        [JavaFlags(4)]
		public override void setPrefixedProperties(com.renvonix.utils.Profile properties, string prefix)
		{
			properties.setValue(prefix + "Annotation Arrow Length", getAnnotationArrowLength());
			properties.setValue(prefix + "Annotation Arrow Style", getAnnotationArrowStyle());
			properties.setValue(prefix + "Aannotation Arrow Width", getAnnotationArrowWidth());
			properties.setValue(prefix + "Annotation Bent Leader", getAnnotationBentLeader());
			// The fonts are handed over as the FontDescription objects themselves, while the other
			// entries are numbers or booleans.
			properties.setValue(prefix + "Annotation Font", localOptions.annotationFont);
			properties.setValue(prefix + "Bom Callout Font", localOptions.bomFont);
			properties.setValue(prefix + "Bom Callout Shape", localOptions.bomShape);
			properties.setValue(prefix + "Callout Diameter", localOptions.bomSize);
			properties.setValue(prefix + "Datum Arrow Style", localOptions.datumArrowStyle);
			properties.setValue(prefix + "Datum Arrow Width", localOptions.datumArrowWidth);
			properties.setValue(prefix + "Datum Target PointSize", localOptions.datumTargetPointSize);
			properties.setValue(prefix + "Datum Target Color", localOptions.datumTargetColor);
			properties.setValue(prefix + "Datum Target Draw Arrowhead", localOptions.datumTargetDrawArrowhead);
		}

		/// <summary>
		/// Discards any unsaved local edits and takes a copy of the context's options.
		/// AnnotationOptions.MemberwiseClone gives the copy its own arrowheads, so in-place edits
		/// stay local; fonts stay shared with the context and are only ever replaced.
		/// </summary>
		public override void updateProperties()
		{
            localOptions = (AnnotationOptions)context.getAnnotationOptions().MemberwiseClone();
		}

        private const double MINIMUM_SIZE = 0.0;
        /// <summary>
        /// Working copy behind every getter and setter in this class, and the source of every value
        /// that setPrefixedProperties writes.
        /// </summary>
        private AnnotationOptions localOptions;
        private EngineeringContext context;
	}
}
