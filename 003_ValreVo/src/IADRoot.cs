/*
 * Declares the COM-visible dual interface that serves as the automation entry point. From it a
 * client reaches repositories, sessions, users, teams, import and open routines, collaboration
 * helpers, agent hooks, the event manager and version information. Most methods return further
 * interfaces, such as IADRepository, IADSession, IADUser and IADTeam, which carry the rest of the
 * work. Collector and selector objects are created here and then passed to repository publishing
 * and messaging calls.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[ComVisible(true)]
	[Description("The automation root")]
	[InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[Guid("4C6B6C09-7A65-4E2C-89E8-0A08C1684ECD")]
	public interface IADRoot
	{
		[Description("Returns a pre-defined constant that identifies the type of this object")]
		[DispId(1)]
		ADObjectType Type{[DispId(1)] get;}

		[Description("Returns a collection of accessible repositories")]
		[DispId(2)]
		IADRepositories Repositories{[DispId(2)] get;}

		/// <summary>
		/// Looks up a repository by name. Repositories (DispId 2) gives the whole collection
		/// instead.
		/// </summary>
		[Description("Returns an interface to the repository identified by name")]
		[DispId(3)]
		IADRepository GetRepositoryByName([In]string name);

		/// <summary>
		/// The result is marshalled as IDispatch, so callers get a late-bound object. They must
		/// cast it to the interface that matches the ADObjectType they asked for.
		/// </summary>
		[Description("Returns Object of specified ADObjectType represented by the repository reference")]
		[return:MarshalAs(UnmanagedType.IDispatch)]
		[DispId(4)]
		object BindReferenceToObject([In]string referenceString, [In]ADObjectType objectType);

		/// <summary>
		/// Each Import method takes a file path and returns a generic IADSession. According to the
		/// descriptions, the result may be a design or a drawing session.
		/// </summary>
		[Description("Creates a new design or drawing session from contents of input STEP file")]
		[DispId(5)]
		IADSession ImportSTEPFile([In]string filePath);

		[Description("Creates a new design session from contents of input SAT file")]
		[DispId(6)]
		IADSession ImportSATFile([In]string filePath);

		[Description("Creates a new design session from contents of input IGES file")]
		[DispId(7)]
		IADSession ImportIGESFile([In]string filePath);

		/// <summary>
		/// DefaultParameterValue makes overridingUnit and maintainProjection optional for COM
		/// clients. If omitted, they default to AD_UNITLESS and true.
		/// </summary>
		[Description("Creates a new drawing session from contents of input DWG file")]
		[DispId(8)]
		IADSession ImportDWGFile([In]string filePath, [In,DefaultParameterValue(ADUnits.AD_UNITLESS)]ADUnits overridingUnit, [In,DefaultParameterValue(true)]bool maintainProjection);

		/// <summary>
		/// Has the same optional defaults as ImportDWGFile: AD_UNITLESS and true.
		/// </summary>
		[Description("Creates a new drawing session from contents of input DXF file")]
		[DispId(9)]
		IADSession ImportDXFFile([In]string filePath, [In,DefaultParameterValue(ADUnits.AD_UNITLESS)]ADUnits overridingUnit, [In,DefaultParameterValue(true)]bool maintainProjection);

		[Description("Returns a collection of open design and drawing sessions")]
		[DispId(10)]
		IADSessions Sessions{[DispId(10)] get;}

		[Description("Terminates the Automation client")]
		[DispId(11)]
		void Terminate();

		[Description("Returns interface describing user who initiated the client")]
		[DispId(12)]
		IADUser User{[DispId(12)] get;}

		[Description("Returns a collection of accessible teams")]
		[DispId(13)]
		IADTeams Teams{[DispId(13)] get;}

		[Description("Returns a collection of users available for collaboration")]
		[DispId(14)]
		IADUsers ListedUsers{[DispId(14)] get;}

		[Description("Creates an arbitrary user given a name")]
		[DispId(15)]
		IADUser CreateUser([In] string name);

		[Description("Returns interface describing existing user identified by name")]
		[DispId(16)]
		IADUser GetUserByName([In] string name);

		[Description("Creates a new team and automatically adds the owner to it")]
		[DispId(17)]
		IADTeam CreateTeam([In] string name);

		[Description("Returns interface describing existing team identified by name")]
		[DispId(18)]
		IADTeam GetTeamByName([In] string name);

		/// <summary>
		/// Users and teams are passed as IObjectCollector instances, normally obtained from
		/// NewObjectCollector.
		/// </summary>
		[Description("Sends a notification message to a collection of teams and/or users")]
		[DispId(19)]
		void SendMessage([In]IObjectCollector pUsers, [In]IObjectCollector pTeams, [In]string message);

		/// <summary>
		/// A factory for the collectors consumed by SendMessage and by the repository Publish and
		/// UnPublish calls.
		/// </summary>
		[Description("Creates a new empty collection object used for building a collection of objects")]
		[DispId(20)]
		IObjectCollector NewObjectCollector();

		[Description("Creates a new permission selector object used for setting access rights to a repository resource")]
		[DispId(21)]
		IPermissionSelector NewPermissionSelector();

		[Description("Creates a new notification selector object used for specifying the notifications associated with a repository resource")]
		[DispId(22)]
		INotificationSelector NewNotificationSelector();

		[Description("")]
		[DispId(23)]
		void SetAgentProperty([In]string name, [In]string value);

		[Description("")]
		[DispId(24)]
		string GetAgentProperty([In]string name);

		/// <summary>
		/// The agent is passed as a by-ref SAFEARRAY of VT_UI1 bytes.
		/// </summary>
		[Description("")]
		[DispId(25)]
		void RegisterAgent([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)]ref Array pAgentBytes);

		/// <summary>
		/// Selects the agent by class name, passed as a string.
		/// </summary>
		[Description("")]
		[DispId(26)]
		void RunAgent([In]string className);

		[Description("Determines if a file(specified by its full disk path), is opened from the repository")]
		[DispId(27)]
		bool IsOpenedFromRepository([In] string filePathOnDisk);

		/// <summary>
		/// Takes a full disk path, the same form that IsOpenedFromRepository uses.
		/// </summary>
		[Description("Returns the repository reference for a given file(specified by its full disk path),if it exists in the repository")]
		[DispId(28)]
		string GetRepositoryReference([In] string filePathOnDisk);

		[Description("Opens an Renvonix file from the file system")]
		[DispId(29)]
		IADSession OpenFile([In]string filePath);

		[Description("Returns the version number of the application")]
		[DispId(30)]
		string Version{[DispId(30)] get;}

		[Description("Creates an empty part if the isSheetMetal is false else creates an empty sheet metal part")]
		[DispId(31)]
		IADPartSession CreateEmptyPart([In]string name, [In]bool isSheetMetal);

		[Description("Creates an empty assembly")]
		[DispId(32)]
		IADAssemblySession CreateEmptyAssembly([In]string name);

		/// <summary>
		/// Marshalled as IUnknown, so callers must query it for the interface they need to register
		/// callbacks.
		/// </summary>
		[Description("Returns the event manager object used for registering event callbacks")]
		[DispId(33)]
		Object EventManager{[DispId(33)] [return:MarshalAs(UnmanagedType.IUnknown)] get;}

		[Description("Generates an encrypted password from a plain text one")]
		[DispId(34)]
		string EncryptPassword([In]String plainTextPassword);

		[Description("Creates a new design session from contents of input Open Nurbs file")]
		[DispId(35)]
		IADSession Import3DMFile([In]string filePath);

		/// <summary>
		/// The image paths are a by-ref SAFEARRAY of VT_BSTR strings. Per the description, each
		/// image becomes one sheet.
		/// </summary>
		[Description("Creates a new drawing session with the image files as sheets")]
		[DispId(36)]
		IADSession ImportImages([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]ref Array pFilePaths);

		[Description("Opens a file from the file system when Renvonix's UI is running; this method will show the version status page when constituents are out of date or missing")]
		[DispId(37)]
		void OpenFileWithUI([In]string filePath);		

		[Description("Returns the language Renvonix currently running on")]
		[DispId(38)]
		String LanguageForResources{[DispId(38)] get;}

		/// <summary>
		/// This member carries no Description attribute, unlike its neighbours.
		/// </summary>
		[DispId(39)]
		IADSession TopmostSession{[DispId(39)] get;}

		/// <summary>
		/// The Ex variants add two flags to the older single-path imports: one to apply import
		/// options and one to open an editor.
		/// </summary>
		[Description("Creates a new design or drawing session from contents of the input STEP file.")]
		[DispId(40)]
		IADSession ImportSTEPFileEx([In]string filePath, [In]bool applyImportOptions, [In]bool openEditor);

		[Description("Creates a new design session from contents of the input SAT file")]
		[DispId(41)]
		IADSession ImportSATFileEx([In]string filePath, [In]bool applyImportOptions, [In]bool openEditor);

        [Description("Creates a new design session from contents of the input IGES file")]
        [DispId(42)]
        IADSession ImportIGESFileEx([In]string filePath, [In]bool applyImportOptions, [In]bool openEditor);

		/// <summary>
		/// Read-only access to vault information as an IADVaultInfo.
		/// </summary>
		[Description("Returns the Vault Information interface.")]
		[DispId(43)]
		IADVaultInfo VaultInfo {[DispId(43)] get;}
	}
}
