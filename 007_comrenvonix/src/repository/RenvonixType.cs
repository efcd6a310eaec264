namespace com.renvonix.repository
{
    /// <summary>
    /// The item types by the names the file repositories use for them: NONE for an unknown type,
    /// and the item types that have a file extension of their own.
    /// </summary>
    public sealed class RenvonixType
    {
        public const int RENVONIX_TYPE_NONE = RepositoryReference.TYPE_NOT_AVAILABLE;
        public const int RENVONIX_TYPE_PART = RepositoryReference.TYPE_PART;
        public const int RENVONIX_TYPE_ASSEMBLY = RepositoryReference.TYPE_ASSEMBLY;
        public const int RENVONIX_TYPE_DRAFT = RepositoryReference.TYPE_DRAWING;
        public const int RENVONIX_TYPE_MACHINE = RepositoryReference.TYPE_CATALOG_FEATURE;
        public const int RENVONIX_TYPE_PANEL = RepositoryReference.TYPE_SHEET_METAL;
        public const int RENVONIX_TYPE_DATA = RepositoryReference.TYPE_BOM;
        public const int RENVONIX_TYPE_PACKAGE = RepositoryReference.TYPE_SHEET_METAL_CATALOG_FEATURE;
        public const int RENVONIX_TYPE_READ = RepositoryReference.TYPE_SYMBOL;
    }
}
