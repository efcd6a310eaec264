namespace com.renvonix.design
{
    /// <summary>Interface of ImportSTEPFileOperation; it names what callers use through it.</summary>
    public interface IImportSTEPFileOperation
    {
    }
}
