/*
 * Void client-session calls: add monitored users, fill a given property tree, monitor online
 * users.
 */
#pragma warning disable 1591

namespace com.renvonix.admin.server {
public interface IClientSessionAsynchronous
{

    void addMonitoredUsers( BoundUser[] monitoredUsers );

    void getSessionProperties( com.renvonix.utils.PropertyTree properties );

    void monitorOnlineUsers();
}

}
