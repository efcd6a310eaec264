namespace com.renvonix.design.SM
{
    /// <summary>Interface of MultiFeatureOperation; it names what callers use through it.</summary>
    public interface IMultiFeatureOperation
    {
    }
}
