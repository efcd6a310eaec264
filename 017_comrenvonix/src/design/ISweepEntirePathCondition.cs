namespace com.renvonix.design
{
    /// <summary>Interface of SweepEntirePathCondition; it names what callers use through it.</summary>
    public interface ISweepEntirePathCondition
    {
    }
}
