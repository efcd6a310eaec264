namespace com.renvonix.admin
{
    /// <summary>Interface of Admin; it names what callers use through it.</summary>
    public interface IUserAdmin : com.renvonix.net.IRemote
    {
        int changeUserPassword(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User user, string encryptedOldPassword, string encryptedNewPassword);
        int setUserPassport(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User user, string encryptedPassword, string encryptedPuid);
        int removeUserPassport(com.renvonix.utils.IEncryptor sourceEncryptor, com.renvonix.utils.User user, string encryptedPUID);
    }
}
