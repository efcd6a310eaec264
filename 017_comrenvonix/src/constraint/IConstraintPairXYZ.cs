namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintPairXYZ, DCMConstraintPairXYZ; it names what callers use through it.</summary>
    public interface IConstraintPairXYZ : com.renvonix.constraint.IConstraintXYZ
    {
        IReferenceFigureXYZ getAngleAxis();
        com.renvonix.geometry.AngleUV getAngle();
        double getDistance();
        int getOrientation();
        bool isAligned();
        bool isUnspecified();
        object getHelpData(IReferenceFigureXYZ figure);
    }
}
