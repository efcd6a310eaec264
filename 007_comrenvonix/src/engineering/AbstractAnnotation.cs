using System;
using vjcor = com.ms.vjsharp.cor;
using vjlang = com.ms.vjsharp.lang;
using jlang = java.lang;
using jmath = java.math;
using jio = java.io;
using jnet = java.net;
using jsecurity = java.security;
using jutil = java.util;
using jzip = java.util.zip;

using com.renvonix.geometry;

using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	
	/// <summary> AbstractAnnotation.java
	/// 
	/// This object holds all of the data that is required to draw an annotation
	/// in a drawing.
	/// </summary>
      
	[vjcor.JavaInterfaces("2;System/ICloneable;com/renvonix/engineering/IAlignmentTarget;")]
    [Serializable()]
    public abstract class AbstractAnnotation : ICloneable, IAlignmentTarget
	{
		/// <summary>
		/// Point position at anchor point in units of drawing.
		/// </summary>
		private IPointProducerXYZ anchorPoint;
		public const double MILLIMETER_PER_POINTS = 0.35277777777777775;
		
		public const double POINTS_PER_MILLIMETER = 2.834645669291339;
		
		[System.NonSerialized()]
		[vjcor.JavaFlags(130)]
		private com.fenvovio.jgl.Sequence textObjects;
		[System.NonSerialized()]
		[vjcor.JavaFlags(132)]
		public com.renvonix.geometry.FigureUV transformedFigure;
		
		/// <summary> This method will create a series of text elements that are required for the
		/// annotation to draw.
		/// 
		/// </summary>
		/// <returns> a list of TextUV objects.
		/// 
		/// </returns>
		[vjcor.JavaFlags(1028)]
		public abstract com.fenvovio.jgl.Sequence createTextObjects();
		
		/// <summary> This method will create a figure that can be drawn on the screen or screen. It 
		/// assumes that the figure will be used on the current paper space (but not necessarily
		/// at the current paper space scale).
		/// 
		/// </summary>
		/// <returns> a figure at the current paper scale and screen scale.
		/// 
		/// </returns>
		public abstract com.renvonix.geometry.FigureUV getFigure();
		
		/// <summary>Accessor method for the scale information of this annotation, used to transform the
		/// units to fit the paper space it will be displayed or printed in.
		/// 
		/// </summary>
		/// <returns> the disply scale of this annotation.
		/// 
		/// </returns>
		public abstract double getScale();
		
		/// <summary>Accessor method for the rotation angle of this annotation.</summary>
		/// <returns>the rotation angle of this annotation.
		/// @since Version 5.5
		/// </returns>
		public abstract com.renvonix.geometry.AngleUV getRotationAngle();
		
		/// <returns> the anchor point of the annotation, not scaled.
		/// 
		/// </returns>
		public virtual com.renvonix.geometry.IPointProducerXYZ getAnchorPoint()
		{
			return anchorPoint;
		}
		
		/// <summary> This method will be used by the AnnotationDisplayModel to generate a bounding
		/// box, an enclosing sheet split example, and/or an extents calculation, from the extents
		/// in this object.
		/// 
		/// </summary>
		/// <returns> the UV space extents of this annotation, excepting any leaders that
		/// may exist.
		/// 
		/// </returns>
		public virtual com.renvonix.geometry.ExtentUV getExtentsInMillimetersWithoutLeader()
		{
            AbstractAnnotation annotation = this;
            // A null result means neither text objects nor a figure exist; callers here get an
            // empty extent instead.
            com.renvonix.geometry.ExtentUV extentsInMillimetersWithoutLeader = annotation.internalGetExtentsInMillimetersWithoutLeader();
            com.renvonix.geometry.ExtentUV result;
			if (extentsInMillimetersWithoutLeader == null)
			{
                result = new com.renvonix.geometry.ExtentUV();
            }
			else
			{
                result = extentsInMillimetersWithoutLeader;
            }
			return result;
		}

        private com.renvonix.geometry.ExtentUV internalGetExtentsInMillimetersWithoutLeader()
        {
            com.renvonix.geometry.ExtentUV extent = null;
            // Get the text extents.
            com.fenvovio.jgl.Sequence textObjs = this.getTextObjects();
            // The extent is created only when text or a figure exists, so null means there is
            // nothing to measure.
            if(textObjs != null)
            {
                extent = new com.renvonix.geometry.ExtentUV();
                com.fenvovio.jgl.ForwardIterator iter = textObjs.start();
                while(!iter.atEnd())
                {
                    Text text = (Text)iter.nextElement();
                    // Text extents are in points and are converted to millimetres; for example 10
                    // points becomes about 3.53 mm.
                    extent = extent.union(text.getExtents().scale(MILLIMETER_PER_POINTS));
                }
            }
            // Get the figure extents.
            com.renvonix.geometry.TransformUV ptTransform = com.renvonix.geometry.TransformUV.newScale(MILLIMETER_PER_POINTS);
            if(this.getFigure() != null)
            {
                if(extent == null)
                {
                    extent = new com.renvonix.geometry.ExtentUV();
                }
                // Works on a copy so the point-to-millimetre scale is not applied to the
                // annotation's own figure.
                com.renvonix.geometry.FigureUV fig = this.getFigure().copy();
                fig.applyTransform(ptTransform);
                extent = extent.union(fig.getExtents());
            }
            return extent;
        }


        /// <summary>Accessor method for the nominal location of a text position, used to create "details" for the annotation.</summary>
        /// <param name="textPoint">A literal location for the text.
        /// </param>
        /// <returns> a nominal location for the text.
        /// </returns>
        public virtual com.renvonix.geometry.PointUV getTextPosition(com.renvonix.geometry.PointUV textPoint)
        {
            // Offsets by half a unit in u and v, for example (2, 3) becomes (2.5, 3.5).
            return new com.renvonix.geometry.PointUV(textPoint.u + 0.5, textPoint.v + 0.5);
        }

        /// <summary> Returns the set of text elements of this annotation, creating it if it has
        /// not been created yet.
        /// 
        /// </summary>
        /// <returns> a list of the text elements of this annotation.
        /// </returns>
        public virtual com.fenvovio.jgl.Sequence getTextObjects()
        {
            // Text objects are built lazily and cached until resetCachedData clears them.
            if (textObjects == null)
            {
                textObjects = createTextObjects();
            }
            return textObjects;
        }
		
		/// <returns> the point to drawing units transform figure for this object.
		/// 
		/// </returns>
		public virtual com.renvonix.geometry.FigureUV getTransformedFigure()
		{
			return transformedFigure;
		}
		
		/// <summary> Clears any calculations that have been based on the annotation's <A href="#setTransformedFigure(com.renvonix.geometry.PointUV, double)">setTransformedFigure</A> method.
		/// 
		/// Resets the text objects, we need new screen text objects to support zooming on the
		/// screen.
		/// </summary>
		public virtual void  resetCachedData()
		{
			textObjects = null;
		}
		
		/// <summary>
		/// This method will set the anchor point of the annotation with out any scale. Scales
		/// may be set in screen units in the setTransformedFigure() method of this class, and
		/// may return a new transformed value later.
		/// 
		/// </summary>
		/// <param name="point">A non-scaled version of the annotation anchor point, which only
		/// describes the requested placement of the annotation, not a final placement (which may
		/// be modified for formatting).
		/// </param>
		public virtual void setAnchorPoint(com.renvonix.geometry.PointXYZ point)
		{
			setAnchorPoint(new PointHolderXYZ(point));
		}
		
		/// <summary> This method will set the anchor point of the annotation, if the anchor point is a transformed
		/// anchor point, then you will have to get the transform from the anchor point and update the model, as 
		/// the annotation is not transformed in the draw canvas, but instead in the tab page.
		/// 
		/// </summary>
		/// <param name="anchorPoint">A non-scaled version of the annotation anchor point, which only describes
		/// the requested placement of the annotation, not a final placement (which may be modified for formatting).
		/// 
		/// </param>
		public virtual void setAnchorPoint(com.renvonix.geometry.IPointProducerXYZ anchorPoint)
		{
			this.anchorPoint = anchorPoint;
			// Text objects depend on the anchor, so the cache is dropped whenever it moves.
			resetCachedData();
		}
		
		/// <summary> This method must be defined for those annotations which allow scaling to occur
		/// to draw the unknown figure and text in terms of a scale instead of in terms of
		/// some preset literal screen size.
		/// 
		/// </summary>
		/// <param name="scale">The calculated scale to use to attempt to draw the original
		/// figure as it appeared in the model.
		/// </param>
		[vjcor.JavaFlags(4)]
		public virtual void  newScale(double scale)
		{
			com.renvonix.geometry.FigureUV figure = getFigure();
			if (figure == null)
			{
				transformedFigure = null;
			}
			else
			{
				transformedFigure = figure.copy();
				// Scales, then flips v, so the figure ends up with v reversed relative to UV
				// space.
				transformedFigure.applyTransform(com.renvonix.geometry.TransformUV.newScale(scale));
				transformedFigure.applyTransform(com.renvonix.geometry.TransformUV.newScale(1.0, - 1.0));
			}
			resetCachedData();
		}
		
		/// <summary>
		/// Method for setting the transformed location and scale of this annotation.
		/// 
		/// </summary>
		/// <param name="screenPoint">The location the transformed figure is moved to.
		/// </param>
		/// <param name="scale">The new Display scale, which may change what parts of an
		/// annotation are displayed, as well as how big those parts are
		/// displayed.
		/// </param>
		public virtual void  setTransformedFigure(com.renvonix.geometry.PointUV screenPoint, double scale)
		{
			// Scaling happens before translation so the screen point itself is not scaled.
			newScale(scale);
			if (transformedFigure != null)
			{
				transformedFigure.applyTransform(com.renvonix.geometry.TransformUV.newTranslation(screenPoint));
			}
			// newScale has already cleared the cache; this clears it again after the translation.
			resetCachedData();
		}
		
		/// <summary> This method collects the extents of the text elements.
		/// 
		/// </summary>
		/// <returns> the aggregated extents of the text objects.
		/// </returns>
		[vjcor.JavaFlags(12)]
		public static com.renvonix.geometry.ExtentUV getExtentsForTextAndFigures(com.fenvovio.jgl.Sequence textObjects, com.renvonix.geometry.FigureUV figure)
		{
			// Unlike the instance version, this always returns an extent, empty when both inputs
			// are null.
			com.renvonix.geometry.ExtentUV result = new com.renvonix.geometry.ExtentUV();
			if (textObjects != null)
			{
				com.fenvovio.jgl.ForwardIterator iter = textObjects.start();
				while (!iter.atEnd())
				{
					Text text = (Text) iter.nextElement();
					result = result.union(text.getExtents().scale(MILLIMETER_PER_POINTS));
				}
			}
			
			com.renvonix.geometry.TransformUV ptTransform = com.renvonix.geometry.TransformUV.newScale(MILLIMETER_PER_POINTS);
			if (figure != null)
			{
				com.renvonix.geometry.FigureUV fig = figure.copy();
				fig.applyTransform(ptTransform);
				result = result.union(fig.getExtents());
			}
			return result;
		}

        /// <summary>
        /// Return the appropriate extent for alignment.
        /// </summary>
        /// <returns>The extent.</returns>
        public virtual com.renvonix.geometry.ExtentUV getAlignExtentUV()
        {
            // This gets the entire UV space extent of the dim, which includes
            // dim text and figure (not including the leader). 
            AbstractAnnotation a = this;
            // Null when there is no text and no figure; every boundary and center getter then
            // returns an empty list.
            ExtentUV ext = a.internalGetExtentsInMillimetersWithoutLeader();
            if(ext == null)
            {
                return null;
            }
            // If the dim is rotated, then rotate the UV extent by the same amount
            // so that the extent will be rotated as well.
            if(!getRotationAngle().Equals(AngleUV.ZERO))
            {
                // Rotation is applied before the offset so the extent turns about the UV origin,
                // not about the anchor.
                ext = TransformUV.newRotation(getRotationAngle()).transform(ext);
            }
            // Translate the UV space extent by the anchor point so that it is
            // in workplane space.
            PointXYZ aPoint = getAnchorPoint().getPoint();
            // Only x and y of the anchor are used; z is ignored.
            ext = ext.offset(aPoint.x, aPoint.y);
            
            return ext;
        }
        
        /// <summary>
        /// Get the boundaries of this alignment target. The boundaries 
        /// are the extremities or edges of this target.
        /// @since 13.18
        /// </summary>
        /// <returns>An Array of PointUVs.</returns>
        public virtual com.fenvovio.jgl.Array getBoundaryPoints()
        {
            com.fenvovio.jgl.Array boundaries = new com.fenvovio.jgl.Array();
            ExtentUV ext = getAlignExtentUV();
            if(ext != null)
            {
                // Upper is always added before lower, so callers can rely on that order.
                boundaries.add(ext.upper);
                boundaries.add(ext.lower);
            }
            return boundaries;
        }
        
        /// <summary>
        /// Get the vertical values of the boundaries of this alignment target. The boundaries 
        /// are the extremities or edges of this target.
        /// @since 13.18
        /// </summary>
        /// <returns>A Sequence of Doubles.</returns>
        public virtual Sequence getVerticalBoundaryValues()
        {
            com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
            ExtentUV ext = getAlignExtentUV();
            if(ext != null)
            {
                values.add(new jlang.Double(ext.upper.v));
                values.add(new jlang.Double(ext.lower.v));
            }
            return values;
        }

        /// <summary>
        /// Get the horizontal values of the boundaries of this alignment target. The boundaries 
        /// are the extremities or edges of this target.
        /// @since 13.18
        /// </summary>
        /// <returns>A Sequence of Doubles.</returns>
        public virtual Sequence getHorizontalBoundaryValues()
        {
            com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
            ExtentUV ext = getAlignExtentUV();
            if(ext != null)
            {
                values.add(new jlang.Double(ext.upper.u));
                values.add(new jlang.Double(ext.lower.u));
            }
            return values;
        }
        
        /// <summary>
        /// Get the center, or median, locations for alignment.
        /// @since 13.18
        /// </summary>
        /// <returns>An Array of PointUVs.</returns>
        public virtual com.fenvovio.jgl.Array getCenterPoints()
        {
            com.fenvovio.jgl.Array centers = new com.fenvovio.jgl.Array();
            ExtentUV ext = getAlignExtentUV();
            if(ext != null)
            {
                centers.add(ext.getCenter());
            }
            return centers;
        }
        
        /// <summary>
        /// Get the vertical values of the center, or median, of this target.
        /// @since 13.18
        /// </summary>
        /// <returns>A Sequence of Doubles.</returns>
        public virtual Sequence getVerticalCenterValues()
        {
            com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
            ExtentUV ext = getAlignExtentUV();
            if(ext != null)
            {
                values.add(new jlang.Double(ext.getCenter().v));
            }
            return values;
        }

        /// <summary>
        /// Get the horizontal values of the center, or median, of this target.
        /// @since 13.18
        /// </summary>
        /// <returns>A Sequence of Doubles.</returns>
        public virtual Sequence getHorizontalCenterValues()
        {
            com.fenvovio.jgl.Array values = new com.fenvovio.jgl.Array();
            ExtentUV ext = getAlignExtentUV();
            if(ext != null)
            {
                values.add(new jlang.Double(ext.getCenter().u));
            }
            return values;
        }

        public AbstractAnnotation()
        {
            // Starts at the origin so getAlignExtentUV can read an anchor before one is set.
            anchorPoint = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
        }
        
        [vjcor.JavaFlags(4227077)]
        [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
        {
            vjlang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [vjcor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return vjlang.ObjectImpl.jloToString(this);
        }

    	object System.ICloneable.Clone()
    	{
    		return MemberwiseClone();
    	}
    } // AbstractAnnotation
} // com.renvonix.engineering
