using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTeamRole interface
    /// IADTeamRole provides members to query the role name and team name
    /// </summary>
    [ComVisible(true), Guid("0424BB75-6AA9-4249-9EA7-E25CF0FDBD5A"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTeamRole interface")]
    public interface IADTeamRole
    {
        /// <summary>
        /// Returns a pre-defined constant that identifies the type of this object
        /// </summary>

        [DispId(1)]
        ValreVo.ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }

        /// <summary>
        /// Returns this Role's name
        /// </summary>

        [DispId(2)]
        string RoleName { [Description("Returns this Role's name")] get; }

        /// <summary>
        /// Returns this Role's team name
        /// </summary>

        [DispId(3)]
        string TeamName { [Description("Returns this Role's team name")] get; }

        /// <summary>
        /// Returns the automation root
        /// </summary>

        [DispId(4)]
        ValreVo.IADRoot Root { [Description("Returns the automation root")] get; }
    }
}
