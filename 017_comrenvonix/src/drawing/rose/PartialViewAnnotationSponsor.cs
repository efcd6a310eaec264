/*
 * Converts a PartialViewAnnotation to and from a Rose entity. Export adds the figure defining the
 * partial view, under "partialViewFigure", to the annotation fields written by the base sponsor.
 * Import resolves that figure and builds the annotation from the converter's annotation options
 * and the header properties. It then restores the anchor point, the leaders and the leader flag.
 */
using System;
using com.renvonix.design.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	public class PartialViewAnnotationSponsor:AnnotationSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PartialViewAnnotationSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(PartialViewAnnotation)), "PartialViewAnnotation")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			
			base.exportObject(entity, source);
			PartialViewAnnotation partialViewAnnotation = (PartialViewAnnotation) source;
			entity.putObject(getExportObject(partialViewAnnotation.getViewDefinitionFigure()), "partialViewFigure");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			
			AnnotationOptions annotationOptions = getAnnotationOptions();
			// Resolved through the converter and cast to CompositeFigureUV, which the constructor
			// requires.
			CompositeFigureUV figure = (CompositeFigureUV) getImportObject(entity.getObject("partialViewFigure"));
			
			PartialViewAnnotation partialViewAnnotation = new PartialViewAnnotation(annotationOptions, getImportedHeaderProperties(entity), figure);
			partialViewAnnotation.setAnchorPoint(getImportedAnchorPoint(entity));
			partialViewAnnotation.setLeaders(getImportedLeaders(entity));
			// Only the anchor, the leaders and the has-leader flag are restored after
			// construction.
			partialViewAnnotation.setHasLeader(getImportedHasLeader(entity));
			
			return partialViewAnnotation;
		}
	}
}
