#pragma warning disable 1591

namespace com.renvonix.admin.server {

using System;

/// <summary>
/// The table of files below the server's home directory that Admin.getRemoteFile hands out by
/// index (a localized copy under the locale's folder first, else the unlocalized one).
/// </summary>
/// <remarks>
/// The original list of file names did not survive and nothing in the tree asks for a file by
/// index (IAdmin.getRemoteFile has no caller), so the table is empty: every index is refused as
/// invalid rather than serving a file under a guessed name. Add names here, in the order the
/// clients' indices expect, once the clients that use them are known.
/// </remarks>
public static class IServerFileConstants
{
    public static readonly String[] files = new String[0];
}

}
