/*
 * Declares the "Contact" link class with ID 2 and a single qualifier value, QUALIFIER_UNCONFIRMED.
 * The constructor only passes the name and ID to WebLinkClass and is declared to throw
 * ObjectWebException. The client session class resyncs a user's sessions when contact links at
 * that user are set or removed.
 */
namespace com.renvonix.admin.server
{
    using System;
    using com.renvonix.objectWeb;
    using java.lang;

    
    public class ContactLinkClass : WebLinkClass
    {

        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const string LINK_CLASS_NAME = "Contact";
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int LINK_CLASS_ID = 2;
        /// <summary>
        /// A qualifier value carried by a contact link.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(24)]
        public const int QUALIFIER_UNCONFIRMED = 1;
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public ContactLinkClass() : base(LINK_CLASS_NAME, LINK_CLASS_ID)
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            global::System.Object tempObject0R8 = base.MemberwiseClone();
            return tempObject0R8;
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            global::System.String tempString0R7 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return tempString0R7;
        }
    }
}
