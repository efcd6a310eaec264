/*
 * Pairs a user with a password string that is already in encrypted form. Both are readonly public
 * fields set once by the constructor, and the class does no encryption or checking of its own.
 */
namespace com.renvonix.admin
{
    [System.Serializable]
    public class UserLogon
    {
        public readonly com.renvonix.utils.User user;
        public readonly System.String encryptedPassword;
        public UserLogon(com.renvonix.utils.User user, System.String encryptedPassword)
        {
            this.user = user;
            this.encryptedPassword = encryptedPassword;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
