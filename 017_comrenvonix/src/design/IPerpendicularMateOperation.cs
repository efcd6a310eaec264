namespace com.renvonix.design
{
    /// <summary>Interface of PerpendicularMateOperation; it names what callers use through it.</summary>
    public interface IPerpendicularMateOperation
    {
    }
}
