/*
 * Builds EdgeEndPlaneConstraintOperation objects while a design is imported. The override receives
 * values that are already decoded: constraint type, alignment flags, the two target proxies, their
 * inclusions and a slave Guid. It combines them with the current import workspace from the
 * "DesignWorkspace" sponsor.
 */
using System;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.constraint;

namespace com.renvonix.design.rose
{
    public sealed class EdgeEndPlaneConstraintOperationSponsor : InterDesignOperationSponsor
    {
        public EdgeEndPlaneConstraintOperationSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(EdgeEndPlaneConstraintOperation)), "EdgeEndPlaneConstraintOperation")
		{
		}
        
        public override InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned,
                        bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy,
                        OperationTargetProxy secondProxy, DesignInclusion firstInclusion, DesignInclusion secondInclusion, 
                        com.renvonix.utils.Guid currentSlaveGuid)
        {
            //get source
            DesignWorkspaceSponsor workspaceSponsor 
                = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
            
            // The argument order here must follow the operation's constructor. The flags aligned,
            // oriented, unspecified and preferAxis come in a different order than in this method's
            // parameter list.
            EdgeEndPlaneConstraintOperation op = new EdgeEndPlaneConstraintOperation(
                workspaceSponsor.getCurrentImportWorkspace(),
                type, firstProxy, secondProxy, firstInclusion, secondInclusion, 
                aligned, oriented, unspecified, preferAxis,
                currentSlaveGuid);
            // The same preferAxis value is also applied through the setter after construction.
            op.setPreferTargetAxis(preferAxis);
            return op;
        }        
    }
}
