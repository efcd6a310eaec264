/*
 * Extra logon check: allowLogon judges a user name and password, and may throw.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;

public interface IAuxiliaryAuthenticationProvider
{

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
    bool allowLogon( String userName, String password );    
}

}
