namespace com.renvonix.design
{
    /// <summary>Interface of ConcentricMateOperation; it names what callers use through it.</summary>
    public interface IConcentricMateOperation
    {
    }
}
