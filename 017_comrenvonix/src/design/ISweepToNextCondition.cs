namespace com.renvonix.design
{
    /// <summary>Interface of SweepToNextCondition; it names what callers use through it.</summary>
    public interface ISweepToNextCondition
    {
    }
}
