/*
 * Rebuilds tangent slope plane constraints between two designs. It receives the fields already
 * read by InterDesignOperationSponsor: type, the four flags, both target proxies, both design
 * inclusions and the current slave guid. It builds the operation in the workspace that is
 * currently being imported. Export is inherited unchanged.
 */
using com.renvonix.rose;
using TangentSlopePlaneConstraintOperation = com.renvonix.design.ops.TangentSlopePlaneConstraintOperation;
using InterDesignOperation = com.renvonix.design.ops.InterDesignOperation;
using OperationTargetProxy = com.renvonix.design.ops.OperationTargetProxy;
using DesignInclusion = com.renvonix.design.server.DesignInclusion;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.design.rose
{
    /** TangentSlopePlaneConstraintOperationSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.ops.TangentSlopePlaneConstraintOperation
    */
    public sealed class TangentSlopePlaneConstraintOperationSponsor : InterDesignOperationSponsor
    {
        /// <summary>
        /// The entity name is passed to the base constructor on its own line but is one string.
        /// </summary>
        public TangentSlopePlaneConstraintOperationSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TangentSlopePlaneConstraintOperation)),
                "TangentSlopePlaneConstraintOperation")
        {
        } //TangentSlopePlaneConstraintOperationSponsor constructor

        /** Import Object Data
        @param entity
        @return InterDesignOperation
        */
        public override InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified,
            bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, DesignInclusion firstInclusion, DesignInclusion
            secondInclusion, Guid currentSlaveGuid)
        {
            // The workspace is reached through the sponsor registered as "DesignWorkspace".
            DesignWorkspaceSponsor designWorkspaceSponsor=(DesignWorkspaceSponsor)(object)getConversionSponsor("DesignWorkspace");

            //we pass in current workspace
            TangentSlopePlaneConstraintOperation newOperation= new TangentSlopePlaneConstraintOperation(designWorkspaceSponsor
                .getCurrentImportWorkspace(),type,
                firstProxy,secondProxy,firstInclusion,
                secondInclusion,aligned,oriented,unspecified,preferAxis,currentSlaveGuid);

            // preferAxis is applied once more after construction through setPreferTargetAxis, so
            // the stored value is set on the operation after the constructor.
            newOperation.setPreferTargetAxis(preferAxis);

            return newOperation;
        }//end of newImportInterDesignOperation()

    }//end of class definition
}
