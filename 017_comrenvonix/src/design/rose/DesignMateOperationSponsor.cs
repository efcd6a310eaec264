/*
 * Shared base for mate-operation sponsors that adds design-specific attributes on top of what
 * MateOperationSponsor writes. Export calls the base, then writes four flags and the integer
 * operation type. Import receives the first proxy and a list of second proxies, reads the same
 * attributes back, and hands everything to the subclass factory newImportDesignMateOperation.
 */
using com.renvonix.design.ops;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    public abstract class DesignMateOperationSponsor : MateOperationSponsor
    {
        /// <summary>
        /// Subclasses build the concrete operation from the decoded values. The entity is passed
        /// along so they can read further attributes of their own.
        /// </summary>
        [JavaFlags(1028)]
        public abstract DesignMateOperation newImportDesignMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy);

        public DesignMateOperationSponsor(STEPConverter converter, Class SponsorClass, string entityName) 
            : base(converter, SponsorClass, entityName)
        {
        }

        [JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            // Base attributes are written first, then the flags and type under the names
            // newImportMateOperation reads back.
            base.exportObject(entity, source);
            DesignMateOperation designMateOperation = (DesignMateOperation)source;
            entity.putBoolean(designMateOperation.getAligned(), "aligned");
            entity.putBoolean(designMateOperation.getOriented(), "oriented");
            entity.putBoolean(designMateOperation.getNonSpecified(), "nonSpecified");
            entity.putInteger(designMateOperation.getType(), "mateOperationType");
            entity.putBoolean(designMateOperation.getPreferTargetAxis(), "preferTargetAxis");
        }

        [JavaFlags(4)]
        public override com.renvonix.design.ops.MateOperation newImportMateOperation(RoseObject entity, OperationTargetProxy firstProxy, Sequence secondProxyList)
        {
            int integer = entity.getInteger("mateOperationType");
            bool @bool = entity.getBoolean("aligned");
            bool bool2 = entity.getBoolean("oriented");
            bool bool3 = entity.getBoolean("nonSpecified");
            bool bool4 = entity.getBoolean("preferTargetAxis");
            // Only the first entry of the list is used; an empty list gives a null second proxy,
            // and any further entries are not passed on.
            OperationTargetProxy secondProxy = (OperationTargetProxy)(!secondProxyList.isEmpty() ? secondProxyList.at(0) : null);
            return newImportDesignMateOperation(entity, integer, @bool, bool2, bool3, bool4, firstProxy, secondProxy);
        }
    }
}
