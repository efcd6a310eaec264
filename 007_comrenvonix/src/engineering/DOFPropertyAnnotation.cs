/*
 * Reports which size of a block primitive's figure is still undefined, for a line, circle, arc or
 * ellipse. The constructor gives the annotation a single leader that is marked as not bent.
 * getPropertyDetails picks a localized name and an image key from the type of the primitive's
 * figure. copyTransform builds a new instance over the same primitive and options, then copies the
 * base state across. The annotation produces no text objects, and its annotation figure is only
 * ever set to null.
 */
using System;

namespace com.renvonix.engineering
{
	using Pair = com.fenvovio.jgl.Pair;
	using Sequence = com.fenvovio.jgl.Sequence;
	using CircleUV = com.renvonix.geometry.CircleUV;
	using CircularArcUV = com.renvonix.geometry.CircularArcUV;
	using CompositeFigureUV = com.renvonix.geometry.CompositeFigureUV;
	using EllipticalFigureUV = com.renvonix.geometry.EllipticalFigureUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using LineUV = com.renvonix.geometry.LineUV;
	using PointXYZ = com.renvonix.geometry.PointXYZ;
	using LString = com.renvonix.executive.locale.LString;
	
	public class DOFPropertyAnnotation:PropertyAnnotation
	{
		private static readonly System.String DIM_TEXT = "squari";
		
		private const double LINE_LENGTH = 15.0;
		private const double EXT_LENGTH = 10.0;
		private const double DIM_DISTANCE = 6.0;
		private const double ARROW_HEAD_LENGTH = 2.5;
		private const double LEADER_GAP = 2.0;
		private const double EXT_GAP = 1.0;
		
		private const double CIRCLE_RADIUS = 7.0;
		private const double CIRCLE_ARROW_HEAD_LENGTH = 3.5;
		private const double CIRCLE_DIM_DISTANCE = 3.0;
		private const double CIRCLE_EXT_LENGTH = 7.0;
		
		private const double ARC_RADIUS = 10.0;
		
		private const double MAJOR_RADIUS = 10;
		private const double MINOR_RADIUS = 5;
		private const double ELLIPSE_MAJOR_DIM_DIST = 8;
		private const double ELLIPSE_MINOR_DIM_DIST = 14;
		private const double ELLIPSE_MAJOR_EXT_LENGTH = 11;
		private const double ELLIPSE_MINOR_EXT_LENGTH = 16;
		
		/// <summary>
		/// The primitive whose figure decides what getPropertyDetails reports. Copies made by
		/// copyTransform share this same reference.
		/// </summary>
		private IBlockPrimitive primitive;
		/// <summary>
		/// Private and assigned only in the constructor, where it is set to null, so
		/// getAnnotationFigure returns null for every instance.
		/// </summary>
		private CompositeFigureUV annotationFigure;
		
		public DOFPropertyAnnotation(IBlockPrimitive primitive, int propertyType, AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties):base(propertyType, annotationOptions, headerProperties)
		{
			this.annotationFigure = null;
			this.primitive = primitive;
			// A copy of the options' arrow head takes style 12, so the shared options keep theirs.
			ArrowHead s = (ArrowHead)annotationOptions.annotationArrowHead.MemberwiseClone();
			s.setArrowStyle(12);

			addLeader(new Leader(s));
			setHasLeader(true);
			
			setBentLeader(false);
		}
		
		public override Annotation copyTransform(Sequence roots, PointXYZ shoulder)
		{
			// The header properties are copied for the new instance, while the primitive and the
			// annotation options are shared. The attachment point index is set after superCopy.
			DOFPropertyAnnotation st = new DOFPropertyAnnotation(primitive, getPropertyType(), getAnnotationOptions(), getHeaderProperties().copy());
			superCopy(st);
			st.setAttachmentPointIndex(getAttachmentPointIndex());
			return st;
		}
		public virtual IBlockPrimitive getPrimitive()
		{
			return primitive;
		}
		public override Pair getPropertyDetails()
		{
			System.String name = null, imageName = null;	// Default
			// A null figure fails every type test below, because `is` is false for null, so the
			// method returns null.
			FigureUV figure = primitive.getFigure();
			// The type tests run in order and the first match wins. Any figure type outside these
			// four leaves name null, and the method returns null instead of a Pair.
			if (figure is LineUV)
			{
				name = LString.getLocalizedString("LENGTH_UNDEFINED");
				imageName = "LENGTH_NOT_DEFINED_IMAGE";
			}
			else if (figure is CircleUV)
			{
				// The circle reports a diameter name but uses the same radius image key as the
				// arc.
				name = LString.getLocalizedString("DIAMETER_UNDEFINED");
				imageName = "RADIUS_NOT_DEFINED_IMAGE";
			}
			else if (figure is CircularArcUV)
			{
				name = LString.getLocalizedString("RADIUS_UNDEFINED");
				imageName = "RADIUS_NOT_DEFINED_IMAGE";
			}
			else if (figure is EllipticalFigureUV)
			{
				// A status of exactly 3 selects the major-radius text and image. Every other
				// status selects the minor radius.
				name = (getStatus() != 3)?LString.getLocalizedString("MINOR_RADIUS_UNDEFINED"):LString.getLocalizedString("MAJOR_RADIUS_UNDEFINED");
				imageName = (getStatus() != 3)?"MINOR_RADIUS_NOT_DEFINED_IMAGE":"MAJOR_RADIUS_NOT_DEFINED_IMAGE";
			}
			return (name == null)?null:new Pair(name, imageName);
		}
		public override System.String ToString()
		{
			return LString.getLocalizedString("DOF_PROPERTY_ANNOTATION");
		}
		[global::com.ms.vjsharp.cor.JavaFlags(4)]
		public override Sequence createTextObjects()
		{
			// Returns a new, empty array on each call, so this annotation contributes no text.
			Sequence retVal = new global::com.fenvovio.jgl.Array();
			return retVal;
		}
		[global::com.ms.vjsharp.cor.JavaFlags(4)]
		public override FigureUV getAnnotationFigure()
		{
			return this.annotationFigure;
		}
		[global::com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool updateLeaderWithAnchorPt()
		{
			// Returns false whatever the leader or anchor state is.
			return false;
		}
	}
}
