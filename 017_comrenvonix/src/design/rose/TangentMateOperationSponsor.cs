/*
 * Serializes tangent mate operations on top of the shared mate data handled by
 * DesignMateOperationSponsor. It adds a distance parameter, a tangent offset value, a tangent flag
 * and whether the offset form is used. On import, the base sponsor supplies the type, the
 * alignment flags and both target proxies. This class picks one of two constructors by
 * isTangentOffset and then reapplies the flags through setters.
 */
using com.renvonix.rose;
using TangentMateOperation = com.renvonix.design.ops.TangentMateOperation;
using DesignMateOperation = com.renvonix.design.ops.DesignMateOperation;
using OperationTargetProxy = com.renvonix.design.ops.OperationTargetProxy;
using DoubleParameter = com.renvonix.parametrics.server.DoubleParameter;

namespace com.renvonix.design.rose
{
    /** TangentMateOperationSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.ops.TangentMateOperation & subclasses
    */
    public sealed class TangentMateOperationSponsor : DesignMateOperationSponsor
    {
        public TangentMateOperationSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TangentMateOperation)), "TangentMateOperation")
        {
        } //TangentMateOperationSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            //Super Call
            base.exportObject(entity,source);

            // base.exportObject runs first, so the common mate fields are on the entity before the
            // tangent-specific keys are added.
            TangentMateOperation sourceCast=(TangentMateOperation)source; //Cast

            //export all data
            entity.putObject(getExportObject((sourceCast.getDistance())),"distance");

            entity.putDouble(sourceCast.getTangentOffset(),"tangentOffset");
            entity.putInteger(sourceCast.getTangentFlag(),"tangentFlag");
            entity.putBoolean(sourceCast.isTangentOffset(),"isTangentOffset");

        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return DesignMateOperation
        */
        public override DesignMateOperation newImportDesignMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified,
            bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
        {
            // distance is read even when isTangentOffset is false, but in that case it is not
            // passed to the constructor.
            DoubleParameter distance=(DoubleParameter)getImportObject(entity.getObject("distance"));

            double tangentOffset=entity.getDouble("tangentOffset");
            int tangentFlag=entity.getInteger("tangentFlag");
            bool isTangentOffset=entity.getBoolean("isTangentOffset");
            DesignWorkspaceSponsor designWorkspaceSponsor=(DesignWorkspaceSponsor)(object)getConversionSponsor("DesignWorkspace");

            TangentMateOperation newOperation=null;
            // The offset form passes distance, tangentOffset, aligned and preferAxis to the
            // constructor. The other form passes a literal true in the slot after tangentFlag and
            // omits distance and tangentOffset.
            if(isTangentOffset)
                newOperation= new TangentMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace(),type,firstProxy,secondProxy,tangentFlag,
                    distance,tangentOffset,aligned,
                    oriented,false,preferAxis);
            else
                newOperation=new TangentMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace(),type,firstProxy,secondProxy,tangentFlag,true,
                    oriented,false);

            // These setters run after either constructor form, so the stored aligned, oriented,
            // unspecified and preferAxis values end up on the operation whichever constructor was
            // used.
            newOperation.setAligned(aligned);
            newOperation.setOriented(oriented);
            newOperation.setNonspecified(unspecified);
            newOperation.setPreferTargetAxis(preferAxis);

            DesignMateOperation reciever = newOperation;

            return reciever;
        }//end of newImportDesignMateOperation()

    }//end of class definition
}
