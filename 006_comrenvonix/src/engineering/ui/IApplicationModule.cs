using com.renvonix.utils;

namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// Summary description for ApplicationModule.
	/// 
	/// Interface for registering a DesignEditorPlugin with an application
	/// The application uses the addProfilePrototype to add the profile defaults
	/// The ordinal attribute provides an order for the profile keys
	/// the getEditorPlugin method is called on the designated module (DesignOcean)
	/// finding the ordinal plugin
	/// </summary>
	public interface IApplicationModule
	{
		/// <summary>
		/// Returns the editor plugin for the user's profile; getOrdinal sets the order of the
		/// profile keys.
		/// </summary>
		EditorPlugin getEditorPlugin(Profile userProfile);
		/// <summary>
		/// Adds this module's profile defaults to the user profile.
		/// </summary>
		void addProfilePrototype(Profile userProfile);
		int getOrdinal();
	}
}
