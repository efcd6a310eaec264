/*
 * Imports an entity named "AnnotationHolder" by reading its annotation through the base class and
 * wrapping it in an AnnotationHolder. This class does not override export.
 */
namespace com.renvonix.design.rose
{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	
	using RoseObject = com.renvonix.rose.RoseObject;
	using STEPConverter = com.renvonix.rose.STEPConverter;
	using Annotation = com.renvonix.engineering.Annotation;
	using AnnotationHolder = com.renvonix.engineering.server.AnnotationHolder;
	public class AnnotationHolderSponsor:AbstractAnnotationHolderSponsor
	{
		/* package private */public AnnotationHolderSponsor(STEPConverter converter):base(converter,java.lang.Class.FromType(typeof(AnnotationHolder)),"AnnotationHolder")
		{
		}
		
		//------------------------------------------------------------------------
		[JavaFlags(0x4)]
		public override System.Object importObject(RoseObject entity)
		{
            com.renvonix.engineering.AbstractAnnotation abstractAnnotation = getAbstractAnnotation(entity);
			// The cast requires the annotation read by getAbstractAnnotation to be an Annotation,
			// and any other AbstractAnnotation throws InvalidCastException.
			System.Object object_Renamed = new AnnotationHolder((Annotation) abstractAnnotation);
			
			return object_Renamed;
		}
		//------------------------------------------------------------------------
	}
}
