/*
 * Converts between publishing policies and Publishing3 values, and between bound users and
 * principal Guids.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;
// Referenced classes of package com.renvonix.admin.server:
//            PublishingPolicy

public interface IPrincipalExchange
{

    /// <summary>
    /// Each conversion may fail with AdminException; three of the four also declare
    /// UserNotFoundException, while userIDToUser declares only AdminException.
    /// </summary>
    [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
    Publishing3 policyToPublishing( PublishingPolicy policy ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
    PublishingPolicy publishingToPolicy( Publishing3 publishing ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
    com.renvonix.utils.Guid userToUserID( BoundUser user ) ;

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
    BoundUser userIDToUser( com.renvonix.utils.Guid principalID ) ;
}

}
