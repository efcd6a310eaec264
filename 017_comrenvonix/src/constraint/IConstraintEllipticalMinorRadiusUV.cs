namespace com.renvonix.constraint
{
    /// <summary>Interface of ConstraintEllipticalMinorRadiusUV; it names what callers use through it.</summary>
    public interface IConstraintEllipticalMinorRadiusUV : com.renvonix.constraint.IConstraintUV
    {
    }
}
