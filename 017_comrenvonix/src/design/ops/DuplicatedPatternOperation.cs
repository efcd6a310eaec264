/*
 * Pattern operation that starts with an empty operation list and replays operations without
 * transforming them. executePattern just runs the inherited valid operations, and
 * nextPatternOperation hands each operation back unchanged, so every repeat is an exact duplicate
 * in place.
 */
#pragma warning disable 116, 108

namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.renvonix.design.server;
    using com.renvonix.topology;
    using com.renvonix.topology.server;

    public sealed class DuplicatedPatternOperation : PatternOperation
    {
        public DuplicatedPatternOperation(DesignWorkspace workspace, bool patternGeometry)
            : base(workspace, new Array (), patternGeometry)
        {
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override void executePattern(DesignPartState state, TopologyTransaction transaction)
        {
            base.executeValidOperations(state, transaction);
        }
        /// <summary>
        /// Identity step: the same operation object is returned rather than a transformed copy.
        /// </summary>
        [JavaFlags(4)]
        public override TopologyOperation nextPatternOperation(TopologyOperation operation)
        {
            return operation;
        }
    }
}
