/*
 * Converts a SingleShapePattern to and from a Rose entity that carries only its principal shape,
 * and lets the pattern point depend on a reference point. exportDependentIndex tags the exported
 * holder with an index, and addDependenceToReference reads that index back on import to reattach
 * the pattern point holder to the given reference.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design;
using com.renvonix.design.rose;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    [JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
    public class BlockPatternSingleShapePatternSponsor : ConversionSponsor, IReferenceDependent
    {
        /// <summary>
        /// 0, distinct from the -1 written for holders that are not the pattern point.
        /// </summary>
        private static int SINGLE_SHAPE_PATTERN_REFERENCE = 0;
        
        [JavaFlags(0)]
        public BlockPatternSingleShapePatternSponsor(STEPConverter converter) 
        : 
        base(converter, 
        java.lang.Class.FromType(typeof(SingleShapePattern)), 
        "SingleShapePattern")
        {
        }
        
        /// <summary>
        /// Writes index 0 only when the holder is the pattern point holder of its owning
        /// SingleShapePattern; any other holder gets -1. The owner must be a SingleShapePattern, or
        /// the cast throws.
        /// </summary>
        public virtual void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent) 
        {
            SingleShapePattern shape = ((SingleShapePattern)(holder.getOwner()));
            int index = -1;
            if ((holder == shape.getPatternPointHolder())) {
                index = BlockPatternSingleShapePatternSponsor.SINGLE_SHAPE_PATTERN_REFERENCE;
            }
            referenceDependent.putInteger(index, "dependentIndex");
        }
        
        /// <summary>
        /// Acts only for index 0. The reference is then cast to ReferencePointUV, so a different
        /// reference type throws, and the pattern point holder is registered as its dependent
        /// point. Index -1 adds nothing.
        /// </summary>
        public virtual void addDependenceToReference(Object dependent, RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref) 
        {
            SingleShapePattern shape = ((SingleShapePattern)(dependent));
            int index = referenceDependent.getInteger("dependentIndex");
            if ((index == BlockPatternSingleShapePatternSponsor.SINGLE_SHAPE_PATTERN_REFERENCE)) {
                ReferencePointUV pointRef = ((ReferencePointUV)(@ref));
                pointRef.addDependentPoint(shape.getPatternPointHolder());
            }
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source) 
        {
            SingleShapePattern shape = ((SingleShapePattern)(source));
            entity.putObject(this.getExportObject(shape.getShape()), "principalShape");
        }
        
        /// <summary>
        /// Only the principal shape is read back; the pattern is built from it through its
        /// constructor.
        /// </summary>
        [JavaFlags(4)]
        public override Object importObject(RoseObject entity) 
        {
            Standard2DShape principalShape = ((Standard2DShape)(this.getImportObject(entity.getObject("principalShape"))));
            return new SingleShapePattern(principalShape);
        }
    }
}
