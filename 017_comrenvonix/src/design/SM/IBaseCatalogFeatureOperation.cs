namespace com.renvonix.design.SM
{
    /// <summary>Interface of BaseCatalogFeatureOperation; it names what callers use through it.</summary>
    public interface IBaseCatalogFeatureOperation
    {
    }
}
