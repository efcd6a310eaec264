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

namespace com.renvonix.drawing
{
	/// <summary> ViewDefinition.java
	/// </summary>
	[vjcor.JavaInterfaces("1;com/renvonix/drawing/IFigureProducer;")]
    public abstract class ViewDefinitionProducer:com.renvonix.engineering.Annotation, IFigureProducer
	{
		private System.String name;
		
		/// <summary> A view definition is an annotation that can be placed in a drawing, but that
		/// continues to exist beyond the drawing use proceedure.
		/// 
		/// </summary>
		/// <param name="options">The options that control the appearance of this view definition
		/// in standard term.
		/// 
		/// </param>
		/// <param name="headerProperties">A set of properties which identify scale and other common
		/// information for all annotations.
		/// 
		/// </param>
		/// <param name="name">A name used to refer to this view definition.
		/// 
		/// </param>
		public ViewDefinitionProducer(com.renvonix.engineering.AnnotationOptions options, com.renvonix.engineering.EntityHeaderProperties headerProperties, System.String name):base(options, headerProperties)
		{
			// View definitions never draw a standard leader; see hasOverriddenLeaderFigure.
			setHasLeader(false);
			this.name = name;
		}
		
		/// <summary>The size of the standard text font.</summary>
		public static double TEXT_SIZE_FACTOR = 0.10;
		
		private com.renvonix.geometry.CompositeFigureUV viewDefinitionFigure;
		
		/// <summary>Return a figure that fits into the parts transition model used to create the
		/// view definition. The any scaling will be handled in methods that come after this one.
		/// 
		/// </summary>
		/// <returns>A figure just as would be produced by <code>addFigures()</code>, but not yet
		/// scaled.
		/// 
		/// </returns>
		/// <seealso cref="com.renvonix.drawing.IFigureProducer.addFigures">
		/// </seealso>
		[vjcor.JavaFlags(1028)]
		public abstract com.renvonix.geometry.CompositeFigureUV getNewViewDefinitionFigure();
		
		
		/// <summary>This method will show that a view definition does use an inside leader figure.
		/// 
		/// </summary>
		public override bool hasOverriddenLeaderFigure()
		{
			return true;
		}
		
		/// <summary> This method will set the anchor point of the annotation, if the anchor point is a transformed
		/// anchor point, then you will have to get the transform from the anchor point and update the model, as 
		/// the view definition is not transformed in the draw canvas, but instead in the tab page.
		/// 
		/// </summary>
		/// <param name="anchorPoint">A non-scaled version of the annotation anchor point, which only describes
		/// the requested placement of the annotation, not a final placement (which may be modified for formatting).
		/// 
		/// </param>
		public override void  setAnchorPoint(com.renvonix.geometry.IPointProducerXYZ anchorPoint)
		{
			base.setAnchorPoint(anchorPoint);
			// Moving the anchor rebuilds the stored figure, so a transform applied earlier by
			// applyTransform is lost.
			setViewDefinitionFigure(getNewViewDefinitionFigure());
		}
		
		/// <summary>Changes the location of a view definition in part space.  This makes sense for a 
		/// sketch plane, but probably not for an arrow.
		/// 
		/// </summary>
		/// <param name="transform">The transform from the point (in which this figure was originally defined) to
		/// new location in terms of which point to move it to, how much to rotate it, and (maybe) 
		/// how much to mirror it.
		/// 
		/// </param>
		public override void  applyTransform(com.renvonix.geometry.TransformUV transform)
		{
			// Assumes a figure has already been set by setAnchorPoint or a setter; with none set
			// this throws.
			viewDefinitionFigure.applyTransform(transform);
		}
		
		/// <summary>Because this annotation is intended for UV space non-scale locations, there is 
		/// no scaled or non-scaled mixing of styles, the UV space figure just gets displayed.
		/// 
		/// </summary>
		/// <param name="figureTransform">This transform would scale the figure (if any scaling is supposed
		/// be included using the options).
		/// 
		/// </param>
		/// <returns> the figure in the specified scale.
		/// 
		/// </returns>
		public virtual com.renvonix.geometry.CompositeFigureUV  getTransformedFigure(com.renvonix.geometry.TransformUV figureTransform)
		{
			// A fresh figure is built on each call, so the transform never touches the stored
			// viewDefinitionFigure.
			com.renvonix.geometry.CompositeFigureUV transformedFigure = getNewViewDefinitionFigure();
			transformedFigure.applyTransform(figureTransform);
			return transformedFigure;
		}

        public virtual System.String getName()
        {
            return name;
        }
		
		/// <summary> Accessor method for the text height that should be used to generate text for this
		/// annotation.
		/// 
		/// </summary>
		/// <returns> the text height
		/// 
		/// </returns>
		public virtual double  getFontHeight()
		{
            // Example: a scale of 20 gives a font height of 2.0.
            return getScale()* TEXT_SIZE_FACTOR;
		}

        public virtual void setName(System.String name)
        {
            this.name = name;
        }
		
        public virtual com.renvonix.geometry.CompositeFigureUV getViewDefinitionFigure()
        {
            return viewDefinitionFigure;
        }

        public virtual void setViewDefinitionFigure(com.renvonix.geometry.CompositeFigureUV definitionFigure)
        {
            viewDefinitionFigure = definitionFigure;
        }
		
		/// <summary> Creates new composite figure if null and clears and adds new single figure if not for the view definition</summary>
		/// <param name="definitionFigure">One single line figure for the view definition.
		/// 
		/// </param>
		public virtual void  setViewDefinitionSingleFigure(com.renvonix.geometry.FigureUV definitionFigure)
		{
			// Keeps the same composite instance when one exists, so holders of it see the
			// replacement figure.
			if (this.viewDefinitionFigure == null)
			{
				viewDefinitionFigure = new com.renvonix.geometry.CompositeFigureUV();
			}
			else
			{
				viewDefinitionFigure.clearFigure();
			}
			viewDefinitionFigure.addFigure(definitionFigure);
		}
		
		/// <summary>View definitions always have child annotations. Just in case one is not set yet.
		/// 
		/// </summary>
		/// <returns> true - View definitions have child annotations.
		/// 
		/// </returns>
		public override bool hasChildAnnotations()
		{
			return true;
		}
	} // ViewDefinitionProducer
} // com.renvonix.drawing
