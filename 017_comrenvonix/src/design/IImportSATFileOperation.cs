namespace com.renvonix.design
{
    /// <summary>Interface of ImportSATFileOperation; it names what callers use through it.</summary>
    public interface IImportSATFileOperation
    {
    }
}
