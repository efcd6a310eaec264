/*
 * Saves and restores a weld annotation's index, text, flag and figure attributes, on top of the
 * common annotation data handled by AnnotationSponsor. Export lets the base class write the shared
 * fields first and then adds the weld-specific ones. Import builds a new WeldAnnotation from the
 * annotation options and header properties, then sets each field back using the base class's
 * reader helpers. Attribute names must match between the two methods, because each value is looked
 * up by the name it was written under.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose
{
    public class WeldAnnotationSponsor : AnnotationSponsor
    {
        [JavaFlags(0)]
        public WeldAnnotationSponsor(STEPConverter converter)
            : base(converter, Class.FromType(typeof(WeldAnnotation)), "WeldAnnotation")
        {
        }
      
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            // The base fields go first; this method only adds attributes to the entity the base
            // class has already filled.
            base.exportObject(entity, source);
            WeldAnnotation ann = (WeldAnnotation)source;
            entity.putInteger(ann.getFinishNearIndex(), "finishNearIndex");
            entity.putInteger(ann.getFinishFarIndex(), "finishFarIndex");
            entity.putInteger(ann.getWeldNearIndex(), "weldNearIndex");
            entity.putInteger(ann.getWeldFarIndex(), "weldFarIndex");
            entity.putInteger(ann.getContourNearIndex(), "contourNearIndex");
            entity.putInteger(ann.getContourFarIndex(), "contourFarIndex");
            entity.putInteger(ann.getSpacerIndex(), "spacerIndex");
            entity.putString(ann.getFinishNear(), "finishNear");
            entity.putString(ann.getFinishFar(), "finishFar");
            entity.putString(ann.getGrooveNear(), "grooveNear");
            entity.putString(ann.getGrooveFar(), "grooveFar");
            entity.putString(ann.getRootOpeningNear(), "rootOpeningNear");
            entity.putString(ann.getRootOpeningFar(), "rootOpeningFar");
            entity.putString(ann.getWeldLeftNear(), "weldLeftNear");
            entity.putString(ann.getWeldLeftFar(), "weldLeftFar");
            entity.putString(ann.getWeldRightNear(), "weldRightNear");
            entity.putString(ann.getWeldRightFar(), "weldRightFar");
            entity.putString(ann.getProcess(), "process");
            entity.putBoolean(ann.isAllAround(), "isAllAround");
            entity.putBoolean(ann.isField(), "isField");
            entity.putBoolean(ann.isDisplayPointingDown(), "isDisplayPointingDown");
            entity.putBoolean(ann.isStagger(), "isStagger");
            entity.putBoolean(ann.isClosest(), "isClosest");
            // Each figure goes through the converter's own export, so the contour, weld and spacer
            // figures each get their own entity; import casts them back to FigureUV.
            entity.putObject(getExportObject(ann.getContourNear()), "contourNear");
            entity.putObject(getExportObject(ann.getContourFar()), "contourFar");
            entity.putObject(getExportObject(ann.getWeldNear()), "weldNear");
            entity.putObject(getExportObject(ann.getWeldFar()), "weldFar");
            entity.putObject(getExportObject(ann.getSpacer()), "spacer");
        }
      
        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            // The stored visibility is XORed with true, so it is inverted on import: a stored true
            // gives a hidden annotation and a stored false a visible one.
            bool invertVisible = true;
            // The annotation starts from the sponsor's annotation options and the imported header
            // properties; the cached header properties are then set separately.
            WeldAnnotation ann = new WeldAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));
            EntityHeaderProperties headerProperties = getImportedCachedHeaderProperties(entity);
            ann.setCachedHeaderProperties(headerProperties);
            ann.setAnchorPoint(getImportedAnchorPoint(entity));
            ann.setLeaders(getImportedLeaders(entity));
            ann.setHasLeader(getImportedHasLeader(entity));
            ann.setSmartAnchor(getSmartAnchor(entity));
            ann.setAttachmentPointIndex(getAttachmentPointIndex(entity));
            ann.setVisible(getIsVisible(entity) ^ invertVisible);
            // Text is decoded with the workspace codepage, which is read once here and reused for
            // every string attribute below.
            int codepage = getWorkspaceCodepage();
            ann.setFinishNearIndex(entity.getInteger("finishNearIndex"));
            ann.setFinishFarIndex(entity.getInteger("finishFarIndex"));
            ann.setWeldNearIndex(entity.getInteger("weldNearIndex"));
            ann.setWeldFarIndex(entity.getInteger("weldFarIndex"));
            ann.setContourNearIndex(entity.getInteger("contourNearIndex"));
            ann.setContourFarIndex(entity.getInteger("contourFarIndex"));
            ann.setSpacerIndex(entity.getInteger("spacerIndex"));
            ann.setFinishNear(entity.getString("finishNear", codepage));
            ann.setFinishFar(entity.getString("finishFar", codepage));
            ann.setGrooveNear(entity.getString("grooveNear", codepage));
            ann.setGrooveFar(entity.getString("grooveFar", codepage));
            ann.setRootOpeningNear(entity.getString("rootOpeningNear", codepage));
            ann.setRootOpeningFar(entity.getString("rootOpeningFar", codepage));
            ann.setWeldLeftNear(entity.getString("weldLeftNear", codepage));
            ann.setWeldLeftFar(entity.getString("weldLeftFar", codepage));
            ann.setWeldRightNear(entity.getString("weldRightNear", codepage));
            ann.setWeldRightFar(entity.getString("weldRightFar", codepage));
            ann.setProcess(entity.getString("process", codepage));
            ann.setAllAround(entity.getBoolean("isAllAround"));
            ann.setField(entity.getBoolean("isField"));
            ann.setDisplayPointingDown(entity.getBoolean("isDisplayPointingDown"));
            ann.setStagger(entity.getBoolean("isStagger"));
            ann.setClosest(entity.getBoolean("isClosest"));
            // Each figure entity is expected to import as a FigureUV; an object of any other type
            // fails the cast.
            ann.setContourNear((FigureUV)getImportObject(entity.getObject("contourNear")));
            ann.setContourFar((FigureUV)getImportObject(entity.getObject("contourFar")));
            ann.setWeldNear((FigureUV)getImportObject(entity.getObject("weldNear")));
            ann.setWeldFar((FigureUV)getImportObject(entity.getObject("weldFar")));
            ann.setSpacer((FigureUV)getImportObject(entity.getObject("spacer")));
            // A scale of zero is treated as absent and leaves the annotation's own scale
            // unchanged.
            double scale = getScale(entity);
            if(scale != 0)
            {
                ann.setScale(scale);
            }
        
            // overrideFlags is a bit mask: 1 overrides the arrow head, 2 the font and 4 the bent
            // leader. A value of 6 applies the font and bent leader but keeps the default arrow
            // head. Zero skips reading the override options altogether.
            int overrideFlags = entity.getInteger("overrideFlags");
            if(overrideFlags != 0)
            {
                AnnotationOptions aoOverride = getImportedOverrideAnnotationOptions(entity);
                if((overrideFlags & 2) == 2)
                {
                    ann.setFont(aoOverride.annotationFont);
                }
            
                if((overrideFlags & 1) == 1)
                {
                    ann.setArrowHead(aoOverride.annotationArrowHead);
                }
            
                if((overrideFlags & 4) == 4)
                {
                    ann.setBentLeader(aoOverride.annotationBentLeader);
                }
            }
        
            return ann;
        }
    }
}
