/*
 * Maps each secure object type code to its rights object. The codes are distinct powers of two,
 * and the static table holds one rights instance per code, created once when the class is
 * initialized.
 */
using SecureObjectRights = com.renvonix.admin.SecureObjectRights;

namespace com.renvonix.admin.secureObjects
{
    public sealed class SecureObjectTypes
    {
        public const int FOLDER = 1;
        public const int DESIGN = 2;
        public const int DRAWING = 4;
        public const int SYMBOL = 8;
        public const int FEATURE = 16;
        public const int UNKNOWN = 32;
        public const int BOMTABLE = 64;
        private static readonly SecureObjectRights[] secureObjects = {new RepositoryFolderRights(), new DesignRights(), new DrawingRights(), new SymbolRights(), new FeatureRights(), new UnknownRights(), new BOMTableRights()};

        /// <summary>
        /// Searches the table in order and returns the first match. A code not in the table, such
        /// as 0 or a combined value like 3, gives null, which SecureObjectPolicy treats as no
        /// implied rights and no children.
        /// </summary>
        public static SecureObjectRights getRightsForType(int secureObjectType)
        {
            for (int i = 0; i < SecureObjectTypes.secureObjects.Length; i++)
            {
                SecureObjectRights rights = SecureObjectTypes.secureObjects[i];
                if (rights.getSecureObjectType() == secureObjectType)
                    return rights;
            }
            return null;
        }

        public static SecureObjectRights[] getSecureObjectList()
        {
            return SecureObjectTypes.secureObjects;
        }

        public SecureObjectTypes()
        {
        }
    }
}
