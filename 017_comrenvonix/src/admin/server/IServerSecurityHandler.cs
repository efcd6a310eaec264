/*
 * Server authentication: logon and password change return a BoundUser or throw
 * AuthenticationException. The interface also offers an administrator check, a password reset sent
 * by email, and linking a Passport to a user and password.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;
using com.renvonix.security;
// Referenced classes of package com.renvonix.admin.server:
//            BoundUser

public interface IServerSecurityHandler
{

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/security/AuthenticationException;")]
    BoundUser logonUser( com.renvonix.utils.User user, String password ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/security/AuthenticationException;")]
    BoundUser changePassword( com.renvonix.utils.User user, String oldPassword, String newPassword ) ;

    bool isUserAdministrator( com.renvonix.utils.User user );

    /// <summary>
    /// Declares four exceptions: user not found, invalid email address, admin failure and email
    /// failure.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("4;com/renvonix/utils/UserNotFoundException;com/renvonix/utils/InvalidEmailAddressException;com/renvonix/admin/AdminException;com/renvonix/os/EmailException;")]
    void resetAndEmailPassword( com.renvonix.utils.User user ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/utils/UserNotFoundException;")]
    void linkPassport( com.renvonix.utils.User user, String password, com.renvonix.utils.Passport passport ) ;
}

}
