using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTeams interface
    /// IADTeams provides members to enumerate the collection of Teams.
    /// </summary>
    [ComVisible(true), Guid("20779B1A-BB18-494b-822F-FEA7E9462016"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTeams interface")]
    public interface IADTeams
    {
        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(-4)]
        [Description("Returns an enumerator for the collection")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Given a team's name or an index into the collection, returns the team interface
        /// </summary>

        [DispId(0)]
        [Description("Given a team's name or an index into the collection, returns the team interface")]
        IADTeam Item(
            object index);

        /// <summary>
        /// Returns the number of teams in this collection
        /// </summary>

        [DispId(1)]
        int Count { [Description("Returns the number of teams in this collection")] get; }

        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(2)]
        ValreVo.DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
    }
}
