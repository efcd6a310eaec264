/*
 * Declares a remotely reachable configuration with an id, name, comment, color and line pattern, a
 * sequence of inhabitants with a membership test, and default, hidden and locked flags.
 */
using System;
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IConfiguration:com.renvonix.net.IRemote
    {
        com.renvonix.utils.Guid getID();
        String getComment();
        int getColor();
        com.fenvovio.jgl.Sequence getInhabitants();
        com.renvonix.geometry.LinePattern getLinePattern();
        String getName();
        bool includesInhabitant(com.renvonix.net.IRemote inhabitant);
        bool isDefault();
        bool isHidden();
        bool isLocked();
    }
}
