/*
 * Declares the COM-visible dual interface for a single repository. It gives the repository's type,
 * name, top folder and the automation root. It also controls who can reach the whole repository:
 * publishing and unpublishing take collectors of users, teams and roles, and query methods check
 * access for one team, user or role at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;


namespace ValreVo
{
	[ComVisible(true)]
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[Description("IADRepository interface")]
	[Guid("4390925E-605C-4ec3-87C1-1E771A7D1C5E")]
	public interface IADRepository
	{
		[Description("Returns a pre-defined constant that identifies the type of this object")]
		[DispId(1)]
		ADObjectType Type{[DispId(1)] get;}

		[Description("Returns the repository's name")]
		[DispId(2)]
		string Name{[DispId(2)] get;}

		[Description("Returns interface to the repository's top most folder")]
		[DispId(3)]
		IADFolder RootFolder{[DispId(3)] get;}

		[Description("Returns the automation root")]
		[DispId(4)]
		IADRoot Root{[DispId(4)] get;}

		/// <summary>
		/// The three collectors are separate arguments, one each for users, teams and roles. A
		/// caller typically builds them with IADRoot.NewObjectCollector.
		/// </summary>
		[Description("Makes the entire repository accessible to specified users, teams and roles")]
		[DispId(5)]
		void Publish([In]IObjectCollector pUsers, [In]IObjectCollector pTeams, [In]IObjectCollector pRoles);

		[Description("Makes the entire repository inaccessible to specified users, teams and roles")]
		[DispId(6)]
		void UnPublish([In]IObjectCollector pUsers, [In]IObjectCollector pTeams, [In]IObjectCollector pRoles);

		/// <summary>
		/// Per its description, this removes access for everyone but the owner in one call, without
		/// listing users, teams or roles.
		/// </summary>
		[Description("Makes the entire repository inaccessible to All, other than the owner")]
		[DispId(7)]
		void UnPublishToAll();

		/// <summary>
		/// Checks access by anyone other than the owner. The three IsPublishedTo methods below each
		/// check a single principal.
		/// </summary>
		[Description("Determines if the repository is accessible to anyone other than the owner")]
		[DispId(8)]
		bool IsPublished();

		[Description("Determines if the repository is accessible to the specified Team")]
		[DispId(9)]
		bool IsPublishedToTeam([In]IADTeam pTeam);

		[Description("Determines if the repository is accessible to the specified User")]
		[DispId(10)]
		bool IsPublishedToUser([In]IADUser pUser);

		[Description("Determines if the repository is accessible to the specified Role")]
		[DispId(11)]
		bool IsPublishedToRole([In]IADTeamRole pRole);
	}
}
