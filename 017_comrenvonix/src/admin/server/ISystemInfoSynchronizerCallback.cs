/*
 * Callback that returns a Synchronizer for an owner, a file ID and an identifier; fileID takes one
 * of the eight ID_ constants, numbered 0 to 7, one per kind of stored info.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {


using System;

public interface ISystemInfoSynchronizerCallback
{
    public const int ID_USER_PROFILE = 0;

    public const int ID_USER_SYSTEM_INFO = 1;

    public const int ID_USER_PUBLISHING = 2;

    public const int ID_TEAM = 3;

    public const int ID_TEAM_SYSTEM_INFO = 4;

    public const int ID_TEAM_PUBLISHING = 5;

    public const int ID_TEAM_LOCK = 6;

    public const int ID_REPOSITORY_PUBLISHING = 7;


    com.renvonix.utils.Synchronizer getSynchronizer( BoundUser owner, int fileID, Object identifier );
}

}
