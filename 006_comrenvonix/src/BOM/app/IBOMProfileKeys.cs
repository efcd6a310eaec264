using System;

namespace com.renvonix.BOM.app
{
	/// <summary>
	/// Summary description for BOMProfileKeys.
	/// The interface for BOMProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IBOMProfileKeys
	{
		//
		// Provisions for profile keys specific to the BOM
		//

		// BOM App
		static readonly String BOM_PREFIX = "BOM.";
		/// <summary>
		/// Evaluates to "BOM.Present". It is static readonly rather than const because it is built
		/// from BOM_PREFIX.
		/// </summary>
		static readonly String BOM_PROTOTYPE_PRESENT = BOM_PREFIX + "Present";

		// The base menu key
        const String MENU_KEY = "BOM.Menu";

		// The popup menu key
        const String POPUP_MENU_KEY = "BOM.PopupMenu";

		// The base key for the BOM Editor
		const String BOM_EDITOR_KEY = "BOM Editor";

		// Accellerators
		static readonly String ACCELLERATOR_TABLE = BOM_PREFIX + "AccelleratorTable";

	}
}
