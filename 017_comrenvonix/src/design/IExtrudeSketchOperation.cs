namespace com.renvonix.design
{
    /// <summary>Interface of ExtrudeSketchOperation; it names what callers use through it.</summary>
    public interface IExtrudeSketchOperation
    {
        IDesignSketch getSketch();
        IBoundaryCondition getBoundaryCondition();
        com.renvonix.topology.BooleanOperator getOperator();
        com.renvonix.parametrics.IAngleParameter getDraftAngle();
    }
}
