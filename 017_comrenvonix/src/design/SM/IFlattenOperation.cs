namespace com.renvonix.design.SM
{
    /// <summary>Interface of FlattenOperation; it names what callers use through it.</summary>
    public interface IFlattenOperation
    {
    }
}
