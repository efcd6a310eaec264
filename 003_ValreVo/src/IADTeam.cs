using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTeam interface
    /// IADTeam provides members to query the team name and add/remove team members. The IADRoot.Teams
    /// returns the collection of teams.
    /// </summary>
    [ComVisible(true), Guid("18B9AD52-1EDA-4317-A1DA-F48057E672D6"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTeam interface")]
    public interface IADTeam
    {
        /// <summary>
        /// Returns a pre-defined constant that identifies the type of this object
        /// </summary>

        [DispId(1)]
        ValreVo.ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }

        /// <summary>
        /// Returns this team's name
        /// </summary>

        [DispId(2)]
        string Name { [Description("Returns this team's name")] get; }

        /// <summary>
        /// Returns a collection of members in this team
        /// </summary>

        [DispId(3)]
        ValreVo.IADUsers TeamMembers { [Description("Returns a collection of members in this team")] get; }

        /// <summary>
        /// Returns the automation root
        /// </summary>

        [DispId(4)]
        ValreVo.IADRoot Root { [Description("Returns the automation root")] get; }

        /// <summary>
        /// Adds speicified user as a new member of this team and returns the member's interface
        /// </summary>
        /// <param name="pUser">[in] Interface pointer to the IADUser object.</param>

        [DispId(5)]
        [Description("Adds speicified user as a new member of this team and returns the member's interface")]
        void AddMember(
            [In] IADUser pUser);

        /// <summary>
        /// Checks if specified user is a member of this team and if so returns the member's interface
        /// </summary>
        /// <param name="pUser">[in] Interface pointer to the IADUser object.</param>

        [DispId(6)]
        [Description("Checks if specified user is a member of this team and if so returns the member's interface")]
        bool IsMember(
            [In] IADUser pUser);

        /// <summary>
        /// Removes this team
        /// </summary>

        [DispId(7)]
        [Description("Removes this team")]
        void Remove();

        /// <summary>
        /// Add a role to this team</summary>
        /// <param name="roleName">[in] A BSTR containing the role name.</param>

        [DispId(8)]
        [Description("Add a role to this team")]
        IADTeamRole AddRole(
            [In] string roleName);

        /// <summary>
        /// Assign a role to a team member</summary>
        /// <param name="pUser">[in] Interface pointer to the IADUser object.</param>
        /// <param name="roleName">[in] A BSTR containing the role name.</param>

        [DispId(9)]
        [Description("Assign a role to a team member")]
        void AssigneRoleToMember(
            [In] IADUser pUser,
            [In] string roleName);

        /// <summary>
        /// Returns a collection of roles in this team
        /// </summary>

        [DispId(10)]
        ValreVo.IADTeamRoles Roles { [Description("Returns a collection of roles in this team")] get; }
    }
}
