/*
 * Base class for mate operation sponsors. Export writes the first mate target as a single object
 * and the second targets as an OperationTargetProxy aggregate. Import rebuilds these targets and
 * passes them to the subclass's newImportMateOperation, which creates the concrete operation.
 * Subclasses supply only that factory method.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.rose
{
    public abstract class MateOperationSponsor : DesignAssemblyOperationSponsor
    {
        /// <summary>
        /// Import calls this with the first proxy and the list of second targets; the subclass
        /// reads any further attributes from entity.
        /// </summary>
        [JavaFlags(1028)]
        public abstract MateOperation newImportMateOperation(RoseObject entity, 
                OperationTargetProxy firstProxy, Sequence secondProxyList);

        public MateOperationSponsor(STEPConverter converter, Class SponsorClass, 
                string entityName) : base(converter, SponsorClass, entityName)
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            MateOperation mateOp = ((MateOperation)(source));
            // Import reads these values back under the attribute names "first" and "second".
            entity.putObject(this.getExportObject(mateOp.getFirstMateTarget()), 
                    "first");
            entity.putAggregate(this.newExportAggregate("OperationTargetProxy", 
                    mateOp.getSecondProxySet()), "second");
            
        }
        
        [JavaFlags(4)]
        public override DesignAssemblyOperation newImportDesignAssemblyOperation(
                RoseObject entity)
        {
            // The first target goes through ensureOperationTargetProxy, so the subclass receives
            // it typed as an OperationTargetProxy.
            OperationTargetProxy firstTarget = this.ensureOperationTargetProxy(
                    this.getImportObject(entity.getObject("first")));
            Sequence secondTargets = new Array();
            Sequence dTargets = new Array();
            // getImportAggregate fills dTargets with the imported second targets, and dTargets is
            // the list the subclass receives.
            this.getImportAggregate(entity.getAggregate("second"), dTargets);
            ForwardIterator iterator = secondTargets.start();
            for (; !iterator.atEnd(); )
            {
                dTargets.add(this.ensureOperationTargetProxy(iterator.
                        nextElement()));
            }
            DesignAssemblyOperation dao = this.newImportMateOperation(entity, 
                    firstTarget, dTargets);
            return dao;
        }
    }
}
