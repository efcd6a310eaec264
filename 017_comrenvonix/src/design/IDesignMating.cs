namespace com.renvonix.design
{
    /// <summary>Interface of DesignMating; it names what callers use through it.</summary>
    public interface IDesignMating : com.renvonix.design.IConstraintMating
    {
    }
}
