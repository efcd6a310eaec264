/*
 * An immutable record of one collaboration session: its thumbnail, its impersonation context and
 * the sequence of invited users. The constructor sets each field once. Being [Serializable], it
 * carries all three fields when serialized.
 */
namespace com.renvonix.admin.server
{
    using System;
    using com.fenvovio.jgl;
    using java.lang;
    using String = System.String;
    using Object = System.Object;

    [Serializable]
    public class CollaborationSessionData
    {
        public readonly com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail;
        public readonly ImpersonationContext impersonationContext;
        /// <summary>
        /// Only the reference is readonly. Whoever holds the Sequence can still change its
        /// contents.
        /// </summary>
        public readonly Sequence invitedUsers;
        
        /// <summary>
        /// Stores the three arguments as given, with no null checks and no copies.
        /// </summary>
        public CollaborationSessionData(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail, ImpersonationContext impersonationContext, com.fenvovio.jgl.Sequence invitedUsers)
        {
            this.thumbnail = thumbnail;
            this.impersonationContext = impersonationContext;
            this.invitedUsers = invitedUsers;
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public new virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
