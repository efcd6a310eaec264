namespace com.renvonix.dcm
{
    /// <summary>Interface of DCMConstraintDependenceUV; it names what callers use through it.</summary>
    public interface IApplicationDependenceDimensionUV
    {
    }
}
