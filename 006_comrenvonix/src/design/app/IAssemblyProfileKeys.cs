using System;

namespace com.renvonix.design.app
{
	/// <summary>
	/// The interface for AssemblyProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IAssemblyProfileKeys
	{
		//
		// Provisions for profile keys specific to Assemblies
		//

		// Assembly App
		static readonly String ASSEMBLY_PREFIX = "Assembly.";

		/// <summary>
		/// Evaluates to "Assembly.Present"; ACCELLERATOR_TABLE is "Assembly.AccelleratorTable".
		/// </summary>
		static readonly String ASSEMBLY_PROTOTYPE_PRESENT = ASSEMBLY_PREFIX + "Present";

		// The profile key for the Assembly browser
		const String ASSEMBLY_BROWSER_KEY = "Design Assembly Browser";

		// Accellerators
		static readonly String ACCELLERATOR_TABLE = ASSEMBLY_PREFIX + "AccelleratorTable";
	}
}
