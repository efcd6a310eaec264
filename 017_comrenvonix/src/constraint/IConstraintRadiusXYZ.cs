namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintCircularXYZ, ConstraintDiameterXYZ, ConstraintRadiusXYZ, DCMConstraintRadiusXYZ; it names what callers use through it.</summary>
    public interface IConstraintRadiusXYZ : com.renvonix.constraint.IConstraintXYZ
    {
    }
}
