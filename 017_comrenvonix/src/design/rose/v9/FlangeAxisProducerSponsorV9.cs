/*
 * Recreates a flange axis producer during import. importDesignAxis reads the edge proxy, bend
 * angle, radius, thickness, unfold settings and three boolean flags from the entity, resolving
 * parameter references through getImportObject. It then builds a FlangeAxisProducer tied to the
 * current import workspace. Export does nothing.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.design.rose;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose.v9
{
    /// @roseuidp 40539BBB02F3
    public class FlangeAxisProducerSponsorV9 : DesignAxisSponsor
    {
        private STEPConverter converter;

        /// @roseuidp 3EA2BC8C031F 3EA2BE2F02FB
        public FlangeAxisProducerSponsorV9( STEPConverter converter )
            : base(converter, java.lang.Class.FromType(typeof(FlangeAxisProducer)), "FlangeAxisProducer")
        {
            this.converter = converter;
        }

        /// @roseuidp 3EA2E04E00AD 3EA2E0E3036D
        public override void exportObject( RoseObject entity, Object source )
        {
        }

        /// @roseuidp 3EA2E03B01F4 3EA2E0CE00F1
        public override DesignAxis importDesignAxis( RoseObject entity, string name, AxisXYZ axis )
        {
            // The workspace comes from the design workspace sponsor, so that sponsor's current
            // import must already be open when this runs.
            DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();

            OperationTargetProxy edgeProxy = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy"));
            // Attribute names mix styles, such as BendAngleInRadians and IsMatchTaper next to
            // bendRadius. Each must match the stored entity's attribute name exactly.
            AngleParameter bendAngle = (AngleParameter)getImportObject(entity.getObject("BendAngleInRadians"));
            int bendAlignmentType = entity.getInteger("bendAlignmentType");
            DoubleParameter bendRadius = (DoubleParameter)getImportObject(entity.getObject("bendRadius"));
            DoubleParameter thickness = (DoubleParameter)getImportObject(entity.getObject("thickness"));
            bool useUnfoldLength = entity.getBoolean("useUnfoldLength");
            DoubleParameter kFactor = (DoubleParameter)getImportObject(entity.getObject("kFactor"));
            DoubleParameter unfoldLength = (DoubleParameter)getImportObject(entity.getObject("unfoldLength"));
            bool isMatchTaper = entity.getBoolean("IsMatchTaper");
            bool isTrimSideBends = entity.getBoolean("IsTrimSideBends");
            bool isCoolAxisProducer = entity.getBoolean("IsCoolAxisProducer");

            // The axis supplied by the caller goes straight to the constructor, but an empty
            // string is passed in place of the name argument.
            FlangeAxisProducer flangeAxisProducer = new FlangeAxisProducer(workspace, axis, "", edgeProxy, bendAngle, bendAlignmentType, bendRadius, thickness, useUnfoldLength, kFactor, unfoldLength, isMatchTaper, isTrimSideBends, isCoolAxisProducer);

            // The workspace is also assigned explicitly after construction, in addition to being
            // passed to the constructor.
            flangeAxisProducer.setWorkspace(workspace);
            return flangeAxisProducer;
        }
    }
}
