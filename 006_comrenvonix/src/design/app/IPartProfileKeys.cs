using System;

namespace com.renvonix.design.app
{
	/// <summary>
	/// The interface for PartProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IPartProfileKeys
	{
		//
		// Provisions for profile keys specific to Parts
		//

		// Part App
		static readonly String PART_PREFIX = "Part.";

		/// <summary>
		/// Evaluates to "Part.Present"; ACCELLERATOR_TABLE is "Part.AccelleratorTable".
		/// </summary>
		static readonly String PART_PROTOTYPE_PRESENT = PART_PREFIX + "Present";

		// The profile key for the Part browser
		const String PART_BROWSER_KEY = "Design Part Browser";
		
		// Accellerators
		static readonly String ACCELLERATOR_TABLE = PART_PREFIX + "AccelleratorTable";
	}
}
