using System;

namespace com.renvonix.design.app
{
	/// <summary>
	/// The interface for AssemblyExplodedViewProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IAssemblyExplodedViewProfileKeys
	{
		//
		// Provisions for profile keys specific to Assembly Exploded Views
		//

		// Assembly Exploded View App
		static readonly String ASSEMBLYEXPLODEDVIEW_PREFIX = "AssemblyExplodedView.";

		/// <summary>
		/// Evaluates to "AssemblyExplodedView.Present". The browser key below is a separate full
		/// name, not built from the prefix.
		/// </summary>
		static readonly String ASSEMBLYEXPLODEDVIEW_PROTOTYPE_PRESENT = ASSEMBLYEXPLODEDVIEW_PREFIX + "Present";

		// The profile key for the AssemblyExplodedView browser
		const String ASSEMBLYEXPLODEDVIEW_BROWSER_KEY = "Design Assembly Exploded View Browser";

		// Accellerators
		static readonly String ACCELLERATOR_TABLE = ASSEMBLYEXPLODEDVIEW_PREFIX + "AccelleratorTable";
	}
}
