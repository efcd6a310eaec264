using System;

namespace com.renvonix.repository.app
{
	/// <summary> The interface for RepositoryProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IRepositoryProfileKeys
	{
		//
		// Provisions for profile keys specific to the repository
		//

		// Repository Browser
		static readonly String REPOSITORY_PREFIX = "Repository.";

		/// <summary>
		/// Evaluates to "Repository.Present".
		/// </summary>
		static readonly String REPOSITORY_PROTOTYPE_PRESENT = REPOSITORY_PREFIX + "Present";

		// The profile key for the Repository browser
		const String REPOSITORY_BROWSER_KEY = "Repository Browser";
	}
}
