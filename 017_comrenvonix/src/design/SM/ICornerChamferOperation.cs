namespace com.renvonix.design.SM
{
    /// <summary>Interface of SMChamferDDOperation; it names what callers use through it.</summary>
    public interface ICornerChamferOperation : com.renvonix.design.IMultipleEdgeOperation
    {
        com.renvonix.parametrics.IAngleParameter getAngle();
        com.renvonix.parametrics.IDoubleParameter getRightSetback();
        com.renvonix.parametrics.IDoubleParameter getLeftSetback();
    }
}
