/*
 * Converts AnnotationOptions to and from the entity named "AnnotationOptions", storing one
 * attribute per public field under the field's own name. Export writes eleven fields. Import
 * creates a new AnnotationOptions and reads the same eleven back, so a field added to one method
 * must be added to the other under the same attribute name. The arrow-head and font values go
 * through the converter's export and import as separate entities, while the rest are stored as
 * integers, doubles and booleans.
 */
namespace com.renvonix.design.rose
{
	using System;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	
	using RoseObject = com.renvonix.rose.RoseObject;
	using STEPConverter = com.renvonix.rose.STEPConverter;
	
	//-------------------------------------------------------------------------------------
	using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
	using ArrowHead = com.renvonix.engineering.ArrowHead;
	using FontDescription = com.renvonix.utils.FontDescription;
	using AnnotationOptions = com.renvonix.engineering.AnnotationOptions;
	public sealed class AnnotationOptionsSponsor:ConversionSponsor
	{
		/* package private */
		//------------------------------------------------------------------------
		public AnnotationOptionsSponsor(STEPConverter converter):base(converter,java.lang.Class.FromType(typeof(AnnotationOptions)),"AnnotationOptions")
		{
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			AnnotationOptions annotationOptions = (AnnotationOptions) source;
			
			// The arrow head and the two fonts become entities produced by getExportObject, and
			// this entity refers to them by attribute.
			entity.putObject(getExportObject(annotationOptions.annotationArrowHead), "annotationArrowHead");
			entity.putBoolean(annotationOptions.annotationBentLeader, "annotationBentLeader");
			entity.putObject(getExportObject(annotationOptions.annotationFont), "annotationFont");
			entity.putInteger(annotationOptions.bomShape, "bomShape");
			entity.putDouble(annotationOptions.bomSize, "bomSize");
			entity.putObject(getExportObject(annotationOptions.bomFont), "bomFont");
			entity.putInteger(annotationOptions.datumArrowStyle, "datumArrowStyle");
			entity.putDouble(annotationOptions.datumArrowWidth, "datumArrowWidth");
			entity.putDouble(annotationOptions.datumTargetPointSize, "datumTargetPointSize");
			entity.putInteger(annotationOptions.datumTargetColor, "datumTargetColor");
			entity.putBoolean(annotationOptions.datumTargetDrawArrowhead, "datumTargetDrawArrowhead");
		}
		
		//------------------------------------------------------------------------
		[JavaFlags(0x4)]
		public override System.Object importObject(RoseObject entity)
		{
			// Any field not read below keeps the value set by the default constructor.
			AnnotationOptions annotationOptions = new AnnotationOptions();
			
			// These casts require the referenced entities to import as an ArrowHead and as
			// FontDescriptions.
			annotationOptions.annotationArrowHead = (ArrowHead) getImportObject(entity.getObject("annotationArrowHead"));
			annotationOptions.annotationBentLeader = entity.getBoolean("annotationBentLeader");
			annotationOptions.annotationFont = (FontDescription) getImportObject(entity.getObject("annotationFont"));
			annotationOptions.bomShape = entity.getInteger("bomShape");
			annotationOptions.bomSize = entity.getDouble("bomSize");
			annotationOptions.bomFont = (FontDescription) getImportObject(entity.getObject("bomFont"));
			annotationOptions.datumArrowStyle = entity.getInteger("datumArrowStyle");
			annotationOptions.datumArrowWidth = entity.getDouble("datumArrowWidth");
			annotationOptions.datumTargetPointSize = entity.getDouble("datumTargetPointSize");
			annotationOptions.datumTargetColor = entity.getInteger("datumTargetColor");
			annotationOptions.datumTargetDrawArrowhead = entity.getBoolean("datumTargetDrawArrowhead");
			System.Object object_Renamed = annotationOptions;
			return object_Renamed;
		}
		//------------------------------------------------------------------------
	}
}
