using com.renvonix.rose;
using BooleanOperator = com.renvonix.topology.BooleanOperator;
using TabOperation = com.renvonix.design.ops.TabOperation;
using BooleanOperation = com.renvonix.design.ops.BooleanOperation;

namespace com.renvonix.design.rose
{
    /** TabOperationSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.ops.TabOperation & subclasses
    */
    public sealed class TabOperationSponsor : BooleanSketchOperationSponsor
    {
        public TabOperationSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TabOperation)), "TabOperation")
        {
        } //TabOperationSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public sealed override void exportObject(RoseObject entity, object source)
        {
            //Super Call
            base.exportObject(entity,source);

            // Sketch and boolean data are written by the base call; only the reverse flag is
            // specific to a tab.
            TabOperation sourceCast=(TabOperation)source; //Cast

            //export all data
            entity.putBoolean(sourceCast.getReversed(),"isReverse");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return BooleanOperation
        */
        public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator)
        {
            //This call does a deep-impor (importing the object including any dependencies)

            com.renvonix.design.server.DesignSketch sketch=importDesignSketch(entity);

            //import all scalar data (such as ints,doubles,booleans,Strings,guids,etc)
            bool isReverse=entity.getBoolean("isReverse");

            // Imported tabs are rebuilt from the sketch and reverse flag alone; the operator
            // argument is not used by this constructor.
            TabOperation newOperation= new TabOperation(sketch, isReverse);

            return newOperation;
        }//end of newImportBooleanOperation()

    }//end of class definition
}
