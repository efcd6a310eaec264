/*
 * Keeps one set of annotation, BOM callout and datum display options and moves it to and from a
 * Profile. The constructor takes its values from AnnotationConstants. setPrototypeDefaults writes
 * a freshly constructed instance into a profile under the key strings, and initialize reads the
 * same keys back, keeping the current value for any key that is absent. migrateToV7 builds such a
 * defaults profile and hands it, together with the profile being migrated, to the base class.
 * MemberwiseClone, Equals and the two narrower comparisons copy and compare the options field by
 * field.
 */
using System;
using com.renvonix.utils;
namespace com.renvonix.engineering
{
	public sealed class AnnotationOptions : OptionsStructure
	{
		public ArrowHead annotationArrowHead;

		public bool annotationBentLeader;

		public FontDescription annotationFont;

		public int bomShape;

		public double bomSize;

		public FontDescription bomFont;

		public ArrowHead datumArrowHead;

		public int datumArrowStyle;

		public double datumArrowWidth;

		public double datumTargetPointSize;

		public int datumTargetColor;

		public bool datumTargetDrawArrowhead;

		/// <summary>
		/// The defaults profile is built afresh on each call from a new instance, so it carries the
		/// constructor defaults.
		/// </summary>
		public static void migrateToV7(Profile profile)
		{
			Profile defaults = new Profile();
			setPrototypeDefaults(defaults);
			OptionsStructure.migrateToV7(profile, defaults);
		}

		/// <summary>
		/// The key strings here are written out literally and must stay equal to the
		/// AnnotationConstants keys that initialize reads, or values written here are never read
		/// back. A new instance is used so the profile gets the constructor defaults, not any
		/// caller's values.
		/// </summary>
		public static void setPrototypeDefaults(Profile properties)
		{
			AnnotationOptions annotationOptions = new AnnotationOptions();
			properties.setValue("Annotation Arrow Length", annotationOptions.annotationArrowHead.getLength());
			properties.setValue("Annotation Arrow Style", annotationOptions.annotationArrowHead.getArrowStyle());
			properties.setValue("Aannotation Arrow Width", annotationOptions.annotationArrowHead.getWidth());
			properties.setValue("Annotation Bent Leader", annotationOptions.annotationBentLeader);
			properties.setValue("Annotation Font", annotationOptions.annotationFont);
			properties.setValue("Bom Callout Font", annotationOptions.bomFont);
			properties.setValue("Bom Callout Shape", annotationOptions.bomShape);
			properties.setValue("Callout Diameter", annotationOptions.bomSize);
			properties.setValue("Datum Arrow Style", annotationOptions.datumArrowStyle);
			properties.setValue("Datum Arrow Width", annotationOptions.datumArrowWidth);
			properties.setValue("Datum Target PointSize", annotationOptions.datumTargetPointSize);
			properties.setValue("Datum Target Color", annotationOptions.datumTargetColor);
			properties.setValue("Datum Target Draw Arrowhead", annotationOptions.datumTargetDrawArrowhead);
		}

		/// <summary>
		/// Reads the fields from the profile keys that setPrototypeDefaults writes; an absent key
		/// keeps the current value. The datum arrow head is rebuilt from the datum width and
		/// style as the constructor builds it.
		/// </summary>
		public override void initialize(Profile properties)
		{
			// The annotation arrow head is changed in place, and each getter supplies the fallback
			// when its key is missing.
			annotationArrowHead.setLength(getWorkspacePropertyDoubleValue(properties, AnnotationConstants.ANNOTATION_ARROW_LENGTH_KEY, annotationArrowHead.getLength()));
			annotationArrowHead.setArrowStyle(getWorkspacePropertyIntValue(properties, AnnotationConstants.ANNOTATION_ARROW_STYLE_KEY, annotationArrowHead.getArrowStyle()));
			annotationArrowHead.setWidth(getWorkspacePropertyDoubleValue(properties, AnnotationConstants.ANNOTATION_ARROW_WIDTH_KEY, annotationArrowHead.getWidth()));
			annotationBentLeader = getWorkspacePropertyBooleanValue(properties, AnnotationConstants.ANNOTATION_BENT_LEADER_KEY, annotationBentLeader);
			annotationFont = getWorkspacePropertyFontDescriptionValue(properties, AnnotationConstants.ANNOTATION_FONT_DESCRIPTION_KEY, annotationFont);
			bomFont = getWorkspacePropertyFontDescriptionValue(properties, AnnotationConstants.BOM_FONT_DESCRIPTION_KEY, bomFont);
			bomShape = getWorkspacePropertyIntValue(properties, AnnotationConstants.BOM_SHAPE_KEY, bomShape);
			bomSize = getWorkspacePropertyDoubleValue(properties, AnnotationConstants.BOM_SIZE_KEY, bomSize);
			datumArrowStyle = getWorkspacePropertyIntValue(properties, AnnotationConstants.DATUM_ARROW_STYLE_KEY, datumArrowStyle);
			datumArrowWidth = getWorkspacePropertyDoubleValue(properties, AnnotationConstants.DATUM_ARROW_WIDTH_KEY, datumArrowWidth);
			// This must come after the datum style and width are read above, so the rebuilt head
			// uses the profile values; a width of 3.0 gives a second argument of about 3.464.
			datumArrowHead = new ArrowHead(datumArrowWidth, datumArrowWidth / 0.866, datumArrowStyle);
			datumTargetPointSize = getWorkspacePropertyDoubleValue(properties, AnnotationConstants.DATUM_TARGET_POINT_SIZE_KEY, datumTargetPointSize);
			datumTargetColor = getWorkspacePropertyIntValue(properties, AnnotationConstants.DATUM_TARGET_COLOR_KEY, datumTargetColor);
			datumTargetDrawArrowhead = getWorkspacePropertyBooleanValue(properties, AnnotationConstants.DATUM_TARGET_DRAW_ARROWHEAD_KEY, datumTargetDrawArrowhead);
		}

		public override object MemberwiseClone()
		{
			AnnotationOptions annotationOptions = new AnnotationOptions();
			// Both arrow heads are cloned rather than assigned, so the copy does not hold the
			// original's arrow head objects; the other fields are assigned as they are.
			annotationOptions.annotationArrowHead = (ArrowHead)annotationArrowHead.MemberwiseClone();
			annotationOptions.annotationBentLeader = annotationBentLeader;
			annotationOptions.annotationFont = annotationFont;
			annotationOptions.bomShape = bomShape;
			annotationOptions.bomSize = bomSize;
			annotationOptions.bomFont = bomFont;
			annotationOptions.datumArrowStyle = datumArrowStyle;
			annotationOptions.datumArrowWidth = datumArrowWidth;
			annotationOptions.datumArrowHead = (ArrowHead)datumArrowHead.MemberwiseClone();
			annotationOptions.datumTargetPointSize = datumTargetPointSize;
			annotationOptions.datumTargetColor = datumTargetColor;
			annotationOptions.datumTargetDrawArrowhead = datumTargetDrawArrowhead;
			return annotationOptions;
		}

		public bool equalCalloutSettings(AnnotationOptions that)
		{
			// Callouts match when font and shape are equal and the sizes pass equalsDoubleValues
			// rather than a plain == test.
			return bomFont.Equals(that.bomFont) && bomShape == that.bomShape && equalsDoubleValues(bomSize, that.bomSize);
		}

		public bool equalFontSettings(AnnotationOptions that)
		{
			// Besides font equality, the sizes must differ by less than UnitOptions.EPSILON; two
			// fonts of size 9.0 differ by 0 and pass.
			return annotationFont.Equals(that.annotationFont) && Math.Abs(annotationFont.getSize() - that.annotationFont.getSize()) < UnitOptions.EPSILON;
		}

		public override bool Equals(object that)
		{
			bool result;
			// A null argument or any other type fails this test, so Equals returns false for it.
			if (!(that is AnnotationOptions))
			{
				result = false;
			}
			else
			{
				AnnotationOptions annotationOptions = (AnnotationOptions)that;
				// The datum arrow head is not compared directly; the style and width it is built
				// from are.
				result = (annotationArrowHead.Equals(annotationOptions.annotationArrowHead) && annotationBentLeader == annotationOptions.annotationBentLeader && annotationFont == annotationOptions.annotationFont && bomShape == annotationOptions.bomShape && equalsDoubleValues(bomSize, annotationOptions.bomSize) && bomFont == annotationOptions.bomFont && datumArrowStyle == annotationOptions.datumArrowStyle && equalsDoubleValues(datumArrowWidth, annotationOptions.datumArrowWidth) && equalsDoubleValues(datumTargetPointSize, annotationOptions.datumTargetPointSize) && datumTargetColor == annotationOptions.datumTargetColor && datumTargetDrawArrowhead == annotationOptions.datumTargetDrawArrowhead);
			}
			return result;
		}

		public AnnotationOptions()
		{
			// Reading these AnnotationConstants statics runs its static constructor first. With
			// metric units the annotation arrow gets 3.0 and 1.0 and the BOM size is 10.0;
			// otherwise these are zero.
			annotationArrowHead = new ArrowHead(AnnotationConstants.DEFAULT_ANNOTATION_ARROW_LENGTH, AnnotationConstants.DEFAULT_ANNOTATION_ARROW_WIDTH, 13);
			annotationBentLeader = true;
			annotationFont = AnnotationConstants.DEFAULT_ANNOTATION_FONT;
			bomShape = 0;
			bomSize = AnnotationConstants.DEFAULT_BOM_CALLOUT_SIZE;
			bomFont = AnnotationConstants.DEFAULT_BOM_CALLOUT_FONT;
			// The datum head uses the same width-over-0.866 rule as initialize, and
			// datumArrowStyle and datumArrowWidth below are set to match it.
			datumArrowHead = new ArrowHead(AnnotationConstants.DEFAULT_DATUM_ARROW_WIDTH, AnnotationConstants.DEFAULT_DATUM_ARROW_WIDTH / 0.866, 16);
			datumArrowStyle = 16;
			datumArrowWidth = AnnotationConstants.DEFAULT_DATUM_ARROW_WIDTH;
			datumTargetPointSize = 1.0;
			datumTargetColor = -16777216;
			datumTargetDrawArrowhead = true;
		}
	}
}
