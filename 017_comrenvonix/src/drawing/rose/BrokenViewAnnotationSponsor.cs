/*
 * Converts broken-view annotations. Export writes the break style, width, angle and the two figure
 * offsets after the base annotation fields. Import rebuilds the annotation from the shared options
 * and header properties, applies the stored values, and then applies font or arrowhead overrides
 * chosen by the overrideFlags bits.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
namespace com.renvonix.drawing.rose
{
	public class BrokenViewAnnotationSponsor:com.renvonix.design.rose.AnnotationSponsor
	{
		public BrokenViewAnnotationSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(BrokenViewAnnotation)), "BrokenViewAnnotation")
		{
		}
		
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			BrokenViewAnnotation p = (BrokenViewAnnotation) source;
			
			entity.putInteger(p.getBrokenViewStyle(), "brokenViewStyle");
			entity.putDouble(p.getBrokenViewWidth(), "brokenViewWidth");
			
			// The angle is stored in degrees and turned back into an AngleUV with fromDegrees on
			// import.
			entity.putDouble(p.getBrokenViewAngle().getDegrees(), "brokenViewAngle");			
			
			entity.putDouble(p.getFigure1Offset(), "figure1Offset");
			entity.putDouble(p.getFigure2Offset(), "figure2Offset");
		}
		
		public override System.Object importObject(RoseObject entity)
		{
			int brokenViewStyle = entity.getInteger("brokenViewStyle");
			double brokenViewWidth = entity.getDouble("brokenViewWidth");
			double brokenViewAngle = entity.getDouble("brokenViewAngle");
			double figure1Offset = entity.getDouble("figure1Offset");
			double figure2Offset = entity.getDouble("figure2Offset");
			
			BrokenViewAnnotation brokenViewAnnotation = new BrokenViewAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));
			brokenViewAnnotation.setBrokenViewStyle(brokenViewStyle);
			brokenViewAnnotation.setBrokenViewAngle(AngleUV.fromDegrees(brokenViewAngle));
			brokenViewAnnotation.setBrokenViewWidth(brokenViewWidth);
			// Both offsets are restored with false as the second argument, in the same order they
			// were written.
			brokenViewAnnotation.setFigure1Offset(figure1Offset, false);
			brokenViewAnnotation.setFigure2Offset(figure2Offset, false);
			brokenViewAnnotation.setAnchorPoint(getImportedAnchorPoint(entity));
			brokenViewAnnotation.setLeaders(getImportedLeaders(entity));
			brokenViewAnnotation.setHasLeader(getImportedHasLeader(entity));
			
			// get override flags
			int overrideFlags = entity.getInteger("overrideFlags");
			// A zero value skips reading the override options entirely.
			if (overrideFlags != 0)
			{
				AnnotationOptions annotationOptions = getImportedOverrideAnnotationOptions(entity);
				// Bit 2 selects the override font and bit 1 the override arrowhead. For example,
				// flags 3 apply both, and flags 2 apply only the font.
				if ((overrideFlags & 2) == 2)
					brokenViewAnnotation.setFont(annotationOptions.annotationFont);
				if ((overrideFlags & 1) == 1)
					brokenViewAnnotation.setArrowHead(annotationOptions.annotationArrowHead);
			}
			
			return brokenViewAnnotation;
		}
	}
}
