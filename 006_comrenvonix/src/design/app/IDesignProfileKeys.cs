using System;

namespace com.renvonix.design.app
{
	/// <summary>
	/// The interface for DesignProfileKeys.
	/// Declaring public final variables here ensures they will be
	/// duplicated (compiled in separately) for each classes calling by the
	/// the Microsoft JVM since interfaces are currently not initialized
	/// by MS.
	/// </summary>

	public interface IDesignProfileKeys
	{
		//
		// Provisions for profile keys specific to Designs
		//

		// Design App
		static readonly String DESIGN_PREFIX = "Design.";

		/// <summary>
		/// Evaluates to "Design.Present". STATEVIEWER_BASE_KEY and the Show/shading keys below do
		/// not use this prefix.
		/// </summary>
		static readonly String DESIGN_PROTOTYPE_PRESENT = DESIGN_PREFIX + "Present";

		// The profile key for the Design browser
		const String DESIGN_BROWSER_KEY = "Design Browser";
		
		// Accellerators
		static readonly String ACCELLERATOR_TABLE = DESIGN_PREFIX + "AccelleratorTable";

		//
		// Profile keys for help screens
		//
		const String STATEVIEWER_BASE_KEY = "StateViewer_";
		// the actual keys
		static readonly String PROFILE_KEY_ANNOTATIONS = "ShowAnnotations";
		/// <summary>
		/// Display-option key names such as "ShowFigures". They are not built from
		/// STATEVIEWER_BASE_KEY here.
		/// </summary>
		static readonly String PROFILE_KEY_FIGURES     = "ShowFigures";
		static readonly String PROFILE_KEY_SKETCHES    = "ShowSketches";
		static readonly String PROFILE_KEY_PERSPECTIVE = "Perspective";
		static readonly String PROFILE_KEY_WIREFRAME   = "Wireframe";
		/// <summary>
		/// Wireframe, Gouraud and FlatShading each have their own key, one per shading mode.
		/// </summary>
		static readonly String PROFILE_KEY_GOURAUD     = "Gouraud";
		static readonly String PROFILE_KEY_FLATSHADING = "FlatShading";
		static readonly String PROFILE_KEY_VIEWPOINT   = "ViewPoint";

		// Labels for the accuracy dialog
		const String DLG_ACCURACY_LABEL    = "Accuracy: ";
		/// <summary>
		/// Choice labels for the accuracy dialog, ordered from lowest to highest.
		/// DLG_ACCURACY_LABEL includes its trailing ": ".
		/// </summary>
		const String DLG_ACCURACY_LOW      = "Low";
		const String DLG_ACCURACY_MEDIUM   = "Medium";
		const String DLG_ACCURACY_HIGH     = "High";
		const String DLG_ACCURACY_VERYHIGH = "Very High";
	}
}
