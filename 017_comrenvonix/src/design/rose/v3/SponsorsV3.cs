/*
 * Converts annotations to and from STEP entities, with Redline as the concrete annotation type
 * handled here. AnnotationSponsorV3 gives subclasses readers for shared attributes and keeps a
 * PointProducerXYZHelper, created in its constructor, that converts the three-dimensional anchor
 * point in place of the ordinary sponsor lookup. AnnotationHolderSponsorV3 wraps an imported
 * annotation in the holder class that fits its runtime type. Redline export and import use the
 * same attribute names, with the optional text stored as three attributes.
 */
using System;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.constraint.server;
using com.renvonix.design.rose.v2;
using com.renvonix.utils;
using com.renvonix.design.StepPDM;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using Array = com.fenvovio.jgl.Array;
using DateTime = com.renvonix.design.StepPDM.DateTime;
using Class = java.lang.Class;

namespace com.renvonix.design.rose.v3 {
    public class AnnotationHolderSponsorV3 : ConversionSponsor  {
        public AnnotationHolderSponsorV3(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(AnnotationHolder)), "AnnotationHolder")  {
        }
        //========================================================================
        public override void exportObject(RoseObject entity, Object source)  {
            // Only the annotation is stored, not the holder's own class, so import chooses the
            // holder from the annotation's type.
            AnnotationHolder holder = (AnnotationHolder) source; 
            entity.putObject(getExportObject(holder.getAnnotation()), "annotation");
        }
        public override Object importObject(RoseObject entity)  {
            Object annotation = getImportObject(entity.getObject("annotation"));
                
            // Redline is tested before Annotation and gets a RedlineHolder; any other Annotation
            // gets an AnnotationHolder, and anything else, including a null import, yields null.
            if (annotation is Redline) 
                return new RedlineHolder((Redline) annotation);
            if (annotation is Annotation) 
                return new AnnotationHolder((Annotation) annotation);    
            return null;
        }
    }
    public abstract class AnnotationSponsorV3 : ConversionSponsor  {
        public PointProducerXYZHelper helper = null;
        public AnnotationSponsorV3(STEPConverter converter, Class sponsorClass, String entityName) : 
                base(converter, sponsorClass, entityName) {
            // The helper receives the same converter as this sponsor and handles anchor points in
            // both directions: getImportedAnchorPoint here and the Redline export.
            helper = new PointProducerXYZHelper(converter);
        }
        
        /// <summary>
        /// Writes nothing; subclasses call it first and then write their own attributes.
        /// </summary>
        public override void exportObject(RoseObject entity, Object source)  {
        }
        //========================================================================
        public IPointProducerXYZ getImportedAnchorPoint(RoseObject entity)  {
            return helper.getImportObject(entity.getObject("anchorPoint"));
        }
        public Boolean getImportedBentLeader(RoseObject entity)  {
            return entity.getBoolean("bentLeader");
        }
        public Boolean getImportedHasLeader(RoseObject entity)  {
            return entity.getBoolean("hasLeader");
        }
        public double getScale(RoseObject entity)  {
            return entity.getDouble("scale");
        }
        //========================================================================
        public Sequence getImportedLeaders(RoseObject entity)  {
            // Leader entities are gathered into a new Sequence by getImportAggregate.
            Sequence seq = new Array();
            getImportAggregate(entity.getAggregate("leaders"), seq);
            return seq;
        }
    }
    public class RedlineSponsorV3 : AnnotationSponsorV3 {
        public RedlineSponsorV3(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(Redline)), "Redline")  {
        }
        public override void exportObject(RoseObject entity, Object source)  {
            base.exportObject(entity, source);
            Redline r = (Redline) source;
            entity.putInteger(r.getColor(), "color");        
            entity.putObject(getExportObject(r.getFigure()), "figure");        
            entity.putObject(getExportObject(r.getOrientation()), "orientation");        
            entity.putInteger(r.getPenWidth(), "penWidth");        
            // The redline scale is stored under "zoomScale", which import reads back; the base
            // getScale reads "scale" instead.
            entity.putDouble(r.getScale(), "zoomScale");  
            entity.putString(r.getCreator(), "creator");        
            // The creation date is wrapped in a StepPDM DateTime so it converts as an entity;
            // import unwraps it with getCalendar.
            entity.putObject(getExportObject(new DateTime(r.getCreationDate())), "creationDate");  
            // The anchor point goes through the helper rather than getExportObject, mirroring
            // getImportedAnchorPoint.
            entity.putObject(helper.getExportObject(r.getAnchorPoint()), "anchorPoint");
            Text t = r.getText();
            // The text attributes are written only when the redline has text.
            if (t != null)  {
                entity.putObject(getExportObject(t.getBundle()), "textBundle");        
                entity.putObject(getExportObject(t.getAnchorPoint()), "textAnchorPoint");      
                entity.putString(t.getString(), "textString");        
            }
        }
        public override Object importObject(RoseObject entity)  {
            // The anchor point is read from "anchorPoint", which this export writes through the helper.
            IPointProducerXYZ anchorPoint = getImportedAnchorPoint(entity);
            
            Redline r = new Redline();
            r.setAnchorPoint(anchorPoint);       
            r.setFigure((FigureUV) getImportObject(entity.getObject("figure")));       
            r.setColor(entity.getInteger("color"));
            r.setOrientation((TransformXYZ) getImportObject(entity.getObject("orientation")));
            r.setPenWidth(entity.getInteger("penWidth"));        
            r.setScale(entity.getDouble("zoomScale"));        
            r.setCreator(entity.getString("creator"));     
            DateTime dt = (DateTime) getImportObject(entity.getObject("creationDate"));
            r.setCreationDate(dt.getCalendar());        

            // All three text attributes are read unconditionally, but Text is rebuilt only when a
            // bundle was imported; without a bundle, setText is not called.
            PointUV anchorPointUV = (PointUV) getImportObject(entity.getObject("textAnchorPoint"));
            TextBundle bundle = (TextBundle) getImportObject(entity.getObject("textBundle"));
            String textString = entity.getString("textString");
            if (bundle != null)  {
                r.setText(new Text(anchorPointUV, bundle, textString));        
            }
            return r;
        }
    }
}
