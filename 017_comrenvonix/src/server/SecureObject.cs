namespace com.renvonix.server
{
    using SecureObjectTypes = com.renvonix.admin.secureObjects.SecureObjectTypes;

    /// <summary>
    /// Secure-object type codes of repository items, and the subtype codes of references to
    /// them. Folders, drawings and BOM tables use the admin's own codes (SecureObjectTypes); parts
    /// use the admin's DESIGN code. The admin secures every kind of design as DESIGN, so the
    /// other design kinds (assembly, sheet metal, skeletal, configurable) get codes of their own
    /// above the admin's bits, so that a mask of admin codes never takes them for another type.
    /// A reference subtype is its item's code with REFERENCE_FLAG set.
    /// </summary>
    public sealed class SecureObject
    {
        public const int REPOSITORY_FOLDER = SecureObjectTypes.FOLDER;
        public const int REPOSITORY_PART = SecureObjectTypes.DESIGN;
        public const int REPOSITORY_DRAWING = SecureObjectTypes.DRAWING;
        public const int REPOSITORY_BOM = SecureObjectTypes.BOMTABLE;
        public const int REPOSITORY_ASSEMBLY = 0x100;
        public const int REPOSITORY_SHEET_METAL = 0x200;
        public const int REPOSITORY_SKELETAL = 0x400;
        public const int REPOSITORY_CONFIGURABLE = 0x800;

        /// <summary>Set in the subtype of a reference to an item.</summary>
        public const int REFERENCE_FLAG = 0x10000;

        public const int REPOSITORY_PART_REF = REPOSITORY_PART | REFERENCE_FLAG;
        public const int REPOSITORY_ASSEMBLY_REF = REPOSITORY_ASSEMBLY | REFERENCE_FLAG;
        public const int REPOSITORY_SHEET_METAL_REF = REPOSITORY_SHEET_METAL | REFERENCE_FLAG;
        public const int REPOSITORY_SKELETAL_REF = REPOSITORY_SKELETAL | REFERENCE_FLAG;
        public const int REPOSITORY_CONFIGURABLE_REF = REPOSITORY_CONFIGURABLE | REFERENCE_FLAG;
        public const int REPOSITORY_DRAWING_REF = REPOSITORY_DRAWING | REFERENCE_FLAG;
        public const int REPOSITORY_BOM_REF = REPOSITORY_BOM | REFERENCE_FLAG;

        private SecureObject()
        {
        }

        /// <summary>True when the code is the subtype of a reference.</summary>
        public static bool isReference(int code)
        {
            return (code & REFERENCE_FLAG) != 0;
        }
    }
}
