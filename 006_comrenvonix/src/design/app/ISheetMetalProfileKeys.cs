using System;

namespace com.renvonix.design.app
{
	/// <summary>
	/// The interface for SheetMetalProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface ISheetMetalProfileKeys
	{
		//
		// Provisions for profile keys specific to Sheet Metal
		//

		// Sheet Metal App
		static readonly String SHEET_METAL_PREFIX = "SheetMetal.";

		/// <summary>
		/// Evaluates to "SheetMetal.Present"; ACCELLERATOR_TABLE is "SheetMetal.AccelleratorTable".
		/// </summary>
		static readonly String SHEET_METAL_PROTOTYPE_PRESENT = SHEET_METAL_PREFIX + "Present";

		// The profile key for the Sheet Metal browser
		const String SHEET_METAL_BROWSER_KEY = "Design Sheet Metal Browser";
		
		// Accellerators
		static readonly String ACCELLERATOR_TABLE = SHEET_METAL_PREFIX + "AccelleratorTable";
	}
}
