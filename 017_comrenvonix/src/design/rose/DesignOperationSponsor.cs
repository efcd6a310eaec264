/*
 * Abstract base for design-operation sponsors. Export writes the operation's dimensions as a
 * DesignDimension aggregate. On import, importObject yields null and makeObject delegates creation
 * to the subclass factory newImportDesignOperation. doForceAssociation then fills the dimensions
 * onto the created operation.
 */
using com.renvonix.design.ops;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using java.lang;
using com.fenvovio.jgl;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
    public abstract class DesignOperationSponsor : ConversionSponsor
    {
        [JavaFlags(1028)]
        public abstract DesignOperation newImportDesignOperation(RoseObject entity);

        public DesignOperationSponsor(STEPConverter converter, Class sponsorClass, string entityName) 
            : base(converter, sponsorClass, entityName)
        {
        }

        [JavaFlags(20)]
        public sealed override void doForceAssociation(RoseObject entity, object target)
        {
            DesignOperation designOperation = (DesignOperation)target;
            Sequence sequence = new Array();
            getImportAggregate(entity.getAggregate("dimensions"), sequence);
            designOperation.setDimensions(sequence);
        }

        [JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            DesignOperation designOperation = (DesignOperation)source;
            entity.putAggregate(newExportAggregate("DesignDimension", designOperation.getDimensions()), "dimensions");
        }

        [JavaFlags(20)]
        public sealed override object importObject(RoseObject entity)
        {
            return null;
        }

        [JavaFlags(20)]
        public sealed override object makeObject(RoseObject entity)
        {
            return newImportDesignOperation(entity);
        }
    }
}
