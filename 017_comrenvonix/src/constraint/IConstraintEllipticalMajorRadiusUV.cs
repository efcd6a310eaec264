namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintEllipticalMajorRadiusUV, DCMConstraintEllipticalMajorRadiusUV, DCMConstraintEllipticalMinorRadiusUV; it names what callers use through it.</summary>
    public interface IConstraintEllipticalMajorRadiusUV : com.renvonix.constraint.IConstraintUV
    {
    }
}
