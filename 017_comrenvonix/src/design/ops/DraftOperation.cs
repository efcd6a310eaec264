/*
 * Base for draft operations that hold one draft angle parameter owned by the operation and listed
 * after the inherited parameters. getTopologyObject resolves a stored target proxy against a
 * workspace, which subclasses use to find the faces, edges or plane to draft.
 */
#pragma warning disable 116, 108

namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.renvonix.parametrics;
    using com.renvonix.geometry;
    using com.renvonix.design.server;
    using com.renvonix.parametrics.server;
    using com.renvonix.topology;
    using com.renvonix.topology.server;

    [JavaInterfaces("1;com/renvonix/design/IDraftOperation;")]
    public class DraftOperation : TopologyOperation, IDraftOperation
    {
        private AngleParameter draftAngle;
        /// <summary>
        /// draftAngle must be non-null, since setOwner is called on it directly.
        /// </summary>
        public DraftOperation(DesignWorkspace workspace, AngleParameter draftAngle)
            : base(workspace)
        {
            this.draftAngle = draftAngle;
            this.draftAngle.setOwner(this);
        }
        public virtual IAngleParameter getAngleParameter()
        {
            return draftAngle;
        }
        public override Sequence getParameters()
        {
            Sequence sequence = base.getParameters();
            sequence.add(this.draftAngle);
            return sequence;
        }
        [JavaFlags(4)]
        public virtual AngleUV getAngle()
        {
            return this.draftAngle.getAngle();
        }
        /// <summary>
        /// Any TopologyException from resolving the proxy goes straight to the caller.
        /// </summary>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public virtual ITopologyObject getTopologyObject(DesignWorkspace workspace, OperationTargetProxy proxy)
        {
            return proxy.findTopologyTarget(workspace);
        }
    }
}
