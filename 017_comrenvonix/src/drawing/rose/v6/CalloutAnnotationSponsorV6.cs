/*
 * Writes a CalloutAnnotation to a stored entity and reads it back. exportObject lets
 * AnnotationSponsor write the shared annotation data first. It then adds style, item number and
 * its override, both BOM record IDs, custom text, the override flag, diameter and text scale under
 * fixed attribute names. importObject builds the annotation from options and header properties,
 * restores anchor, leaders, attachment and those same fields, and applies diameter and text scale
 * only when they are positive. The attribute names in the two methods must stay identical for a
 * round trip to work.
 */
using com.renvonix.drawing.rose.v4;
using com.renvonix.drawing.rose.v6;
using com.renvonix.drawing.rose.v5_1;
using com.renvonix.drawing.rose.v5;
using com.renvonix.utils;

namespace com.renvonix.drawing.rose.v6 {
    public class CalloutAnnotationSponsorV6 : design.rose.AnnotationSponsor {
        public CalloutAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof (CalloutAnnotation)), "CalloutAnnotation") {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            // The base call writes the shared annotation attributes before the callout-specific
            // ones are added.
            base.exportObject(entity, source);
            // A source object that is not a CalloutAnnotation throws on this cast.
            CalloutAnnotation calloutAnnotation = (CalloutAnnotation)source;
            entity.putInteger(calloutAnnotation.getStyle(), "style");
            entity.putString(calloutAnnotation.getItemNumber(), "itemNumber");
            entity.putString(calloutAnnotation.getItemNumberOverride(), "itemNumberOverride");
            // BOM record IDs are stored as references through getExportObject rather than as plain
            // values.
            entity.putObject(getExportObject(calloutAnnotation.getBOMRecordID()), "bomRecordID");
            entity.putObject(getExportObject(calloutAnnotation.getBOMRecordIDOverride()), "bomRecordIDOverride");
            entity.putString(calloutAnnotation.getCustomText(), "customText");
            entity.putBoolean(calloutAnnotation.getOverride(), "override");
            entity.putDouble(calloutAnnotation.getDiameter(), "diameter");
            entity.putDouble(calloutAnnotation.getTextScale(), "textScale");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity) {
            // Diameter and text scale are read up front but applied only after the other fields
            // are restored.
            double diameter = entity.getDouble("diameter");
            double textScale = entity.getDouble("textScale");
            CalloutAnnotation calloutAnnotation = new CalloutAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));
            calloutAnnotation.setAnchorPoint(getImportedAnchorPoint(entity));
            calloutAnnotation.setLeaders(getImportedLeaders(entity));
            calloutAnnotation.setHasLeader(getImportedHasLeader(entity));
            calloutAnnotation.setSmartAnchor(getSmartAnchor(entity));
            calloutAnnotation.setAttachmentPointIndex(getAttachmentPointIndex(entity));
            calloutAnnotation.setStyle(entity.getInteger("style"));
            calloutAnnotation.setItemNumber(entity.getString("itemNumber"));
            calloutAnnotation.setItemNumberOverride(entity.getString("itemNumberOverride"));
            // Both record IDs are resolved through getImportObject; an imported object of another
            // type throws on the cast.
            BOM.BOMRecordID bomRecordID = (BOM.BOMRecordID)getImportObject(entity.getObject("bomRecordID"));
            calloutAnnotation.setBOMRecordID(bomRecordID);
            BOM.BOMRecordID bomRecordIDOverride = (BOM.BOMRecordID)getImportObject(entity.getObject("bomRecordIDOverride"));
            calloutAnnotation.setBOMRecordIDOverride(bomRecordIDOverride);
            calloutAnnotation.setCustomText(entity.getString("customText"));
            calloutAnnotation.setOverride(entity.getBoolean("override"));
            // A diameter of zero or less keeps the annotation's current diameter; for example, 0.0
            // is ignored.
            if (diameter > 0.0) {
                calloutAnnotation.setDiameter(diameter);
            }
            // A positive text scale becomes the font size, narrowed to float, so 2.5 gives a font
            // of size 2.5. Otherwise the current font is copied unchanged, and either way the
            // annotation gets a new FontDescription instance.
            if (textScale > 0.0) {
                FontDescription fontDescription = new FontDescription(calloutAnnotation.getFont());
                fontDescription.setSize((float)textScale);
                calloutAnnotation.setFont(fontDescription);
            }
            else {
                calloutAnnotation.setFont(new FontDescription(calloutAnnotation.getFont()));
            }
            double scale = getScale(entity);
            // The bent leader is restored last, after the font.
            calloutAnnotation.setBentLeader(getImportedBentLeader(entity));
            return calloutAnnotation;
        }
    }
}
