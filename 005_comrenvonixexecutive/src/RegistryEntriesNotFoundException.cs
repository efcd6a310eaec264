using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
namespace com.renvonix.executive
{
    using System;
    /// <summary>
    /// Indicates the exception is while trying to uninstall application and there are
    /// no iregistry enteries for this application.
    /// </summary>
    public class RegistryEntriesNotFoundException : java.lang.Exception
    {
        /// <summary>
        /// Uses the localized "EXECUTIVE_REGISTRY_ENTRIES_NOT_FOUND" text, so callers need not
        /// build a message when uninstall finds no registry entries.
        /// </summary>
        public RegistryEntriesNotFoundException()
            : base(ExecutiveStrings.getLocalizedString("EXECUTIVE_REGISTRY_ENTRIES_NOT_FOUND"))
        {
        }
        public RegistryEntriesNotFoundException(System.String message)
            : base(message)
        {
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override System.Object MemberwiseClone()
        {
            // The J# clone call runs first so the CloneNotSupportedException check applies; its
            // result is discarded and the shallow copy below is returned.
            System.Object tempObject0 = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
