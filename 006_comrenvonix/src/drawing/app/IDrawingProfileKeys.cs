using System;

namespace com.renvonix.drawing.app
{

	/// <summary> The interface for DrawingProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IDrawingProfileKeys
	{
		//
		// Provisions for profile keys specific to drawings
		//

		// Drawing App
		static readonly String DRAWING_PREFIX = "Drawing.";

		/// <summary>
		/// Evaluates to "Drawing.Present"; ACCELLERATOR_TABLE is "Drawing.AccelleratorTable".
		/// </summary>
		static readonly String DRAWING_PROTOTYPE_PRESENT = DRAWING_PREFIX + "Present";

		// The profile key for the Drawing browser
		const String DRAWING_BROWSER_KEY = "Drawing Browser";

		// Accellerators
		static readonly String ACCELLERATOR_TABLE = DRAWING_PREFIX + "AccelleratorTable";
	}
}
