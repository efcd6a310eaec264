namespace com.renvonix.design
{
    /// <summary>Interface of InterDesignMating; it names what callers use through it.</summary>
    public interface IInterDesignMating : com.renvonix.design.IConstraintMating
    {
    }
}
