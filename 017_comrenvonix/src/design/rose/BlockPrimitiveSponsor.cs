/*
 * Converts BlockPrimitive objects in two stages instead of through importObject, which always
 * throws. makeObject builds the primitive from its figure and header properties and restores
 * source, id and helper flag; doForceAssociation later adds the reference figures from the
 * "referenceFigures" aggregate. Export writes all of these attributes, including the reference
 * figures as a ReferenceFigureUV aggregate.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.engineering.server;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public class BlockPrimitiveSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public BlockPrimitiveSponsor(STEPConverter converter) 
        : 
        base(converter, 
        java.lang.Class.FromType(typeof(BlockPrimitive)), 
        "BlockPrimitive")
        {
        }
        
        /// <summary>
        /// Lets a caller map a class and entity name other than BlockPrimitive while reusing the
        /// same export and two-stage import.
        /// </summary>
        [JavaFlags(0)]
        public BlockPrimitiveSponsor(STEPConverter converter, java.lang.Class sponsorClass, String entityName) 
        : 
        base(converter, 
        sponsorClass, 
        entityName)
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source) 
        {
            BlockPrimitive primitive = ((BlockPrimitive)(source));
            entity.putAggregate(this.newExportAggregate("ReferenceFigureUV", primitive.getReferenceFigures()), "referenceFigures");
            entity.putObject(this.getExportObject(primitive.getFullFigure()), "figure");
            // The source attribute is written only when present; makeObject treats a missing
            // "source" as null.
            Object asBuildSource = primitive.getSource();
            if ((asBuildSource != null)) {
                entity.putObject(this.getExportObject(asBuildSource), "source");
            }
            entity.putInteger(primitive.getID(), "id");
            entity.putObject(this.getExportObject(primitive.getHeaderProperties()), "headerProperties");
            entity.putBoolean(primitive.isHelper(), "isHelper");
        }
        
        [JavaFlags(4)]
        public override Object importObject(RoseObject entity) 
        {
            // Plain importObject is not supported for this entity and throws a RoseException with
            // this key.
            throw new RoseException("SERVER_BLOCKPRIMI_WAS_NOT", true);
        }
        
        /// <summary>
        /// Adds each imported reference figure in aggregate order and skips entries that import as
        /// null, so one missing reference does not stop the rest. The target must already be a
        /// BlockPrimitive, as makeObject produces.
        /// </summary>
        [JavaFlags(4)]
        public override void doForceAssociation(RoseObject entity, Object target) 
        {
            BlockPrimitive primitive = ((BlockPrimitive)(target));
            RoseAggregate roseRefs = entity.getAggregate("referenceFigures");
            int n = roseRefs.getCount();
            for (int i = 0; (i < n); i++) {
                ReferenceFigureUV figRef = ((ReferenceFigureUV)(this.getImportObject(roseRefs.getObject(i))));
                if ((figRef != null)) {
                    primitive.addReferenceFigure(figRef);
                }
            }
        }
        
        [JavaFlags(4)]
        public override Object makeObject(RoseObject entity) 
        {
            FigureUV profile = ((FigureUV)(this.getImportObject(entity.getObject("figure"))));
            EntityHeaderProperties headerProperties = ((EntityHeaderProperties)(this.getImportObject(entity.getObject("headerProperties"))));
            BlockPrimitive primitive = new BlockPrimitive(profile, headerProperties);
            RoseObject roseSource = entity.getObject("source");
            // getImportObject is called only when the entity has a source, so a primitive exported
            // without one gets null.
            primitive.setSource(((roseSource != null) ? this.getImportObject(roseSource) : null));
            primitive.setID(entity.getInteger("id"));
            primitive.setIsHelper(entity.getBoolean("isHelper"));
            return primitive;
        }
    }
}
