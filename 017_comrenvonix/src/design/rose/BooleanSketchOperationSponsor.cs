/*
 * Adds the operation's sketch, as the "sketch" attribute, to the Boolean operation export.
 * importDesignSketch reads it back for subclasses to use when they build the operation.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public abstract class BooleanSketchOperationSponsor : BooleanOperationSponsor
    {
        public BooleanSketchOperationSponsor(STEPConverter converter, java.lang.Class sponsorClass, String entityName) 
            : 
            base(converter, sponsorClass, entityName)
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source)
        {
            // The operator and topology attributes are written by the base before the sketch
            // reference is added.
            base.exportObject(entity, source);
            BooleanSketchOperation operation = (BooleanSketchOperation)source;
            entity.putObject(getExportObject(operation.getSketch()), "sketch");
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual DesignSketch importDesignSketch(RoseObject entity)
        {
            // The imported object must be a DesignSketch, or the cast throws.
            return (DesignSketch)this.getImportObject(entity.getObject("sketch"));
        }
    }
}
