/*
 * Holds a user name and an enabled flag fixed at construction; the class is sealed and both fields
 * are readonly, so neither changes afterwards. Cloning gives a shallow copy, and ToString uses the
 * vjsharp runtime's default object text.
 */
namespace com.renvonix.os {
    using System;

sealed public class BasicUserInfo {
    public BasicUserInfo(string userName, bool isEnabled)
        {
            this.userName = userName;
            this.isEnabled = isEnabled;
        }
    public readonly string userName;
    public readonly bool isEnabled;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    public System.Object MemberwiseClone()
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
