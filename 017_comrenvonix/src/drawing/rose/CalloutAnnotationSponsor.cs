/*
 * Converts callout annotations, storing their style, item numbers, BOM record IDs, custom text,
 * override flag, diameter and text scale. Import builds the annotation from the shared options and
 * header properties, then applies the leaders, anchors and visibility. Next it reads the strings
 * with the workspace code page, applies diameter and text scale only when positive, and finally
 * applies any overrides chosen by the overrideFlags bits.
 */
using System;
using BomRecordId = com.renvonix.BOM.BOMRecordID;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
namespace com.renvonix.drawing.rose
{
	
	/// <summary></summary>
	public class CalloutAnnotationSponsor:com.renvonix.design.rose.AnnotationSponsor
	{
		public CalloutAnnotationSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(CalloutAnnotation)), "CalloutAnnotation")
		{
		}
		
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			CalloutAnnotation p = (CalloutAnnotation) source;
			
			entity.putInteger(p.getStyle(), "style");
			entity.putString(p.getItemNumber(), "itemNumber");
			entity.putString(p.getItemNumberOverride(), "itemNumberOverride");
			entity.putObject(getExportObject(p.getBOMRecordID()), "bomRecordID");
			entity.putObject(getExportObject(p.getBOMRecordIDOverride()), "bomRecordIDOverride");
			entity.putString(p.getCustomText(), "customText");
			entity.putBoolean(p.getOverride(), "override");
			entity.putDouble(p.getDiameter(), "diameter");
			entity.putDouble(p.getTextScale(), "textScale");
		}
		
		public override System.Object importObject(RoseObject entity)
		{
			bool dummyTrue = true;
			double diameter = entity.getDouble("diameter");
			double textScale = entity.getDouble("textScale");
			
			CalloutAnnotation calloutAnnotation = new CalloutAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));
			EntityHeaderProperties chp = getImportedCachedHeaderProperties(entity);
			calloutAnnotation.setCachedHeaderProperties(chp);
			calloutAnnotation.setAnchorPoint(getImportedAnchorPoint(entity));
			calloutAnnotation.setLeaders(getImportedLeaders(entity));
			calloutAnnotation.setHasLeader(getImportedHasLeader(entity));
			calloutAnnotation.setSmartAnchor(getSmartAnchor(entity));
			calloutAnnotation.setAttachmentPointIndex(getAttachmentPointIndex(entity));
			// XOR with true negates the flag. A stored true hides the callout, and a stored false
			// shows it.
			calloutAnnotation.setVisible(getIsVisible(entity) ^ dummyTrue);
			
			// The workspace code page is passed to each getString below, so the item numbers and
			// custom text are decoded with it.
			int encoding = getWorkspaceCodepage();
			
			calloutAnnotation.setStyle(entity.getInteger("style"));
			calloutAnnotation.setItemNumber(entity.getString("itemNumber", encoding));
			calloutAnnotation.setItemNumberOverride(entity.getString("itemNumberOverride", encoding));
			
			// Both record IDs go through getImportObject and are set without a null check.
			BomRecordId bomRecordId = (BomRecordId) getImportObject(entity.getObject("bomRecordID"));
			calloutAnnotation.setBOMRecordID(bomRecordId);
			
			BomRecordId bomRecordIdOverride = (BomRecordId) getImportObject(entity.getObject("bomRecordIDOverride"));
			calloutAnnotation.setBOMRecordIDOverride(bomRecordIdOverride);
			
			calloutAnnotation.setCustomText(entity.getString("customText", encoding));
			calloutAnnotation.setOverride(entity.getBoolean("override"));
			// A diameter of zero or less is ignored, and the annotation keeps the diameter it was
			// constructed with.
			if (diameter > 0)
				calloutAnnotation.setDiameter(diameter);
			if (textScale > 0)
			{
				FontDescription fontDescription = new FontDescription();
				// The constant is the number of points per millimetre. For example, a textScale of
				// 3.5 gives a font size of about 9.92.
				fontDescription.setSize((float)(textScale * 2.834645669291339));  // multiply by number of points per mm
				calloutAnnotation.setFont(fontDescription);
			}
			
			// get the scale
			double scale = getScale(entity);
			
			// get override flags
			int overrideFlags = entity.getInteger("overrideFlags");
			
			// Bit 2 sets the override font, bit 1 the arrowhead and bit 4 the bent leader. For
			// example, flags 6 apply the font and the bent leader but not the arrowhead.
			if (overrideFlags != 0)
			{
				AnnotationOptions annotationOptions = getImportedOverrideAnnotationOptions(entity);
				// This runs after the text scale step, so an override font replaces the font built
				// from textScale.
				if ((overrideFlags & 2) == 2)
					calloutAnnotation.setFont(annotationOptions.annotationFont);
				if ((overrideFlags & 1) == 1)
					calloutAnnotation.setArrowHead(annotationOptions.annotationArrowHead);
				if ((overrideFlags & 4) == 4)
					calloutAnnotation.setBentLeader(annotationOptions.annotationBentLeader);
			}
			
			return calloutAnnotation;
		}
	}
}
