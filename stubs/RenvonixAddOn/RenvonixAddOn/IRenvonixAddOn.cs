// Stand-in for the add-on COM interop library (RenvonixAddOn), written for this project: the interface that an add-on DLL returns from its GetAddOnInterface entry point.
namespace RenvonixAddOn
{
	public interface IRenvonixAddOn
	{
		int RootMenuItem { get; }

		string MenuItemText(int menuID);

		string MenuItemToolTip(int menuID);

		System.Array SubMenuItems(int menuID);

		void setIsAddOnLicensed(bool isLicensed);

		bool HasPersistentDataToSave(string sessionID);

		/// <summary>Has the add-on write its data for the session into its persistent stream.</summary>
		void SavePersistentData(string sessionID, int meshProviderHandle);

		/// <summary>Has the add-on read its data for the session from its persistent stream.</summary>
		void LoadPersistentData(string sessionID, bool documentOpened);

		/// <summary>Runs the add-on's command; an interactive command comes back as an IRenvonixAddOnCommand, else null.</summary>
		object InvokeCommand(int menuID, string sessionID);

		ADDONMenuItemState MenuItemState(int menuID, string sessionID);
	}
}
