/*
 * Base for sponsors of Boolean topology operations. Export extends the topology export with the
 * operator's integer code. Import reads that code back into a BooleanOperator and passes it to the
 * subclass through newImportBooleanOperation.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public abstract class BooleanOperationSponsor : TopologyOperationSponsor
    {
        [JavaFlags(1028)]
        public abstract BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator);

        public BooleanOperationSponsor(STEPConverter converter, java.lang.Class sponsorClass, String entityName) : 
                base(converter, sponsorClass, entityName)
        {
        }

        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source)
        {
            // The base writes the shared topology attributes first; this only adds "operator".
            base.exportObject(entity, source);
            BooleanOperation boolOp = (BooleanOperation)source;
            entity.putInteger(boolOp.getOperator().operationCode, "operator");
        }
        
        [JavaFlags(20)]
        public sealed override TopologyOperation newImportTopologyOperation(RoseObject entity)
        {
            BooleanOperationSponsor sponsor = this;
            // Sealed, so every subclass receives the operator already decoded and supplies only
            // the construction.
            return sponsor.newImportBooleanOperation(entity, sponsor.importBooleanOperator(entity));
        }
        
        private BooleanOperator importBooleanOperator(RoseObject entity) 
        {
            // Maps code 0 to union, 1 to subtraction and 2 to intersection. Any other stored
            // value, such as 7, falls through to union.
            switch (entity.getInteger("operator")) {
                case 2:
                {
                    return BooleanOperator.INTERSECTION_OPERATOR;
                }
                case 1:
                {
                    return BooleanOperator.SUBTRACTION_OPERATOR;
                }
                case 0:
                {
                    return BooleanOperator.UNION_OPERATOR;
                }
            }
            return BooleanOperator.UNION_OPERATOR;
        }
    }
}
