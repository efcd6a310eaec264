using System;

namespace com.renvonix.app
{

	/// <summary> The interface for ICommandCenterProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>
	public interface ICommandCenterProfileKeys
	{
		// The profile key for the Command Center browser
		const String COMMAND_CENTER_BROWSER_KEY = "Command Center Browser";
		/// <summary>
		/// Prefix for command center profile keys; ACCELLERATOR_TABLE becomes
		/// "CommandCenter.AccelleratorTable".
		/// </summary>
		static readonly String COMMAND_CENTER_PREFIX = "CommandCenter.";
		/// <summary>
		/// Evaluates to "CommandCenter.Present".
		/// </summary>
		static readonly String COMMAND_CENTER_PROTOTYPE_PRESENT = COMMAND_CENTER_PREFIX + "Present";
		// Accellerators
		static readonly String ACCELLERATOR_TABLE = COMMAND_CENTER_PREFIX + "AccelleratorTable";
	}
}
