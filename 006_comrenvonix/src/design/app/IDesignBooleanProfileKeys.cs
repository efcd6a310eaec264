using System;

namespace com.renvonix.design.app
{
	/// <summary>
	/// The interface for DesignBooleanProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IDesignBooleanProfileKeys
	{
		//
		// Provisions for profile keys specific to Design Booleans.
		//

		// Design Boolean App
		static readonly String DESIGNBOOLEAN_PREFIX = "DesignBoolean.";

		/// <summary>
		/// Evaluates to "DesignBoolean.Present"; ACCELLERATOR_TABLE is
		/// "DesignBoolean.AccelleratorTable".
		/// </summary>
		static readonly String DESIGNBOOLEAN_PROTOTYPE_PRESENT = DESIGNBOOLEAN_PREFIX + "Present";

		// The profile key for the Design Boolean browser
		const String DESIGNBOOLEAN_BROWSER_KEY = "Design Boolean Browser";
		
		// Accellerators
		static readonly String ACCELLERATOR_TABLE = DESIGNBOOLEAN_PREFIX + "AccelleratorTable";
	}
}
