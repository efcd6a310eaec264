using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTeamRoles interface
    /// IADTeamRoles provides members to enumerate the collection of Team Roles.
    /// </summary>
    [ComVisible(true), Guid("98872FB4-A7CB-436d-91C6-6696699E1955"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTeamRoles interface")]
    public interface IADTeamRoles
    {
        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(-4)]
        [Description("Returns an enumerator for the collection")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Given role's name or an index into the collection, returns IADTeamRole interface
        /// </summary>

        [DispId(0)]
        [Description("Given role's name or an index into the collection, returns IADTeamRole interface")]
        IADTeamRole Item(
            object index);

        /// <summary>
        /// Returns the number of IADTeamRole in this collection
        /// </summary>

        [DispId(1)]
        int Count { [Description("Returns the number of IADTeamRole in this collection")] get; }

        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(2)]
        ValreVo.DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
    }
}
