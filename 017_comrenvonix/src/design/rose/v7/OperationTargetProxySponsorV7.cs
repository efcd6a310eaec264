/*
 * Rebuilds an operation target proxy from its member, halfspace and an optional target select. The
 * select's attribute decides whether the target is an imported object, a topology signature
 * string, or an error. A proxy with no target entity is marked remote; export does nothing.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.rose;

namespace com.renvonix.design.rose.v7
{
    /// <summary>
    /// OperationTargetProxySponsor deals with aggregating operation targets for RoseMadonna
    /// OperationTargetProxySponsor also acts as the container that is persisted with legacy Madonna files.
    /// </summary>
    public sealed class OperationTargetProxySponsorV7: com.renvonix.rose.ConversionSponsor
    {
        private com.renvonix.rose.STEPConverter converter;
        public OperationTargetProxySponsorV7(STEPConverter converter) :
        base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.OperationTargetProxy)),
        "OperationTargetProxy")
        {
            this.converter = converter;
        }

        public override void exportObject(RoseObject entity, System.Object source)
        {
        }

        /// <summary>
        /// The target stays null unless the select supplies an importable object or a non-empty
        /// signature.
        /// </summary>
        public override System.Object importObject(RoseObject entity)
        {
            com.renvonix.design.server.Member member = (Member)
            getImportObject(entity.getObject("member"));
            int halfspace = entity.getInteger("halfSpace");
            // renvonix 8.1 stores the selection directly, while members before that stored
            // what the user selected using a union, keeping both versions of the
            // selection object around to get them to load.
            object target = null;
            RoseObject roseTarget = entity.getObject("target");
            if (roseTarget != null)
            {
                string attribute = roseTarget.getAttribute();
                RoseObject internalObject = roseTarget.getObject(attribute);
                // Each of these select kinds names an entity that is imported as an object and
                // used directly as the target. The attribute names are compared
                // case-insensitively.
                if (attribute.Equals("_DesignSlave", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_DesignAxis", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_DesignPoint", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_DesignPlane", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_DesignSketch", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_BlockPrimitive", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_ReferencePointUV", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_SketchLineAxisProducer", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_EdgePlaneProducer", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_AxisAnglePlaneProducer", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_MemberSlave", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_CatalogFeaturePlaneProducer", System.StringComparison.OrdinalIgnoreCase) ||
                    attribute.Equals("_TangentPlaneProducer", System.StringComparison.OrdinalIgnoreCase)
                    )
                {
                    target = getImportObject(internalObject);
                }
                else if (attribute.Equals("_TopologySignature", System.StringComparison.OrdinalIgnoreCase))
                {
                    // A topology signature is kept as a plain string. An empty signature leaves
                    // the target null.
                    string signature = internalObject.getString("signature");
                    if (signature.Length > 0) target = signature;
                }
                else
                {
                    // Any other select kind stops the import with a RoseException naming the
                    // attribute.
                    throw new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + attribute, false);
                }
            }
            OperationTargetProxy imported = new OperationTargetProxy(member, target, halfspace);
            // The proxy is marked as having a remote target only when the entity has no target
            // select at all, not when the target merely ended up null.
            if (roseTarget == null)
            {
                imported.setTargetRemote(true);
            }
            return imported;
        }
    }
}
