using com.renvonix.engineering;
using com.renvonix.utils;

namespace com.renvonix.drawing {

	/// <summary>
	/// Drawing Display Options store the current value of every drawing display option setting.
	/// </summary>
	public class DrawingDisplayOptions : OptionsStructure {

		/// <summary>
		/// Each field mirrors a profile value; a new field also needs a default in
		/// setPrototypeDefaults, a migrate step and a copy line in MemberwiseClone.
		/// </summary>
		public bool optimizeSegmentation;
		public bool enableFHL;

		// version 12 beta additions
		public bool showReferenceNodes;
		/// <summary>
		/// No profile key is written or migrated for this field, so it only ever takes the
		/// constructor default or a value set in code.
		/// </summary>
		public bool enableAdvancedRendering;

		public DrawingDisplayOptions() {
			optimizeSegmentation = true;
			enableFHL = false;

			// version 12 beta additions
			showReferenceNodes = true;
			enableAdvancedRendering = false;
		}

		/// <summary>
		/// Sets the defaults for this option set into the prefrences set
		/// </summary>
		public static void setPrototypeDefaults(Profile profile) {
			// These keys are matched by exact string, including the spaces in "Show Reference
			// Nodes"; renaming one leaves old profiles without the value.
			profile.setValue("Display_Optimize", true);
			profile.setValue("Enable_FHL", false);

			// version 12 beta additions
			profile.setValue("Show Reference Nodes", true);
		}

		/// <summary>
		/// Migrate from a profile of the previous version into the current version.
		/// </summary>
		/// <param name="inputProfile"> the profile of the last version </param>
		public static void migrateToV91(Profile inputProfile) {
			object contents;
			contents = inputProfile.getValue("Display_Optimize");
			// Only absent keys are filled in, so a value the user already saved is never
			// overwritten.
			if (contents == null) {
				inputProfile.setValue("Display_Optimize", true);
			}

			contents = inputProfile.getValue("Enable_FHL");
			if (contents == null) {
				inputProfile.setValue("Enable_FHL", new java.lang.Boolean(false));
			}
		}

		/// <summary>
		/// Migrate from a profile of the previous version into the current version.
		/// </summary>
		/// <param name="inputProfile"> the profile of the last version </param>
		public static void migrateToV12(Profile inputProfile) {
			object contents;

			// version 12 beta additions
			contents = inputProfile.getValue("Show Reference Nodes");
			// Profiles already passed through migrateToV91 only lack this key, so this step fills
			// in that one value and nothing else.
			if (contents == null) {
				inputProfile.setValue("Show Reference Nodes", true);
			}
		}

		/// <summary>
		/// Reads the fields from the profile keys that setPrototypeDefaults writes.
		/// </summary>
		public override void initialize(Profile properties) {
			optimizeSegmentation = getWorkspacePropertyBooleanValue(properties, "Display_Optimize", true);
			enableFHL = getWorkspacePropertyBooleanValue(properties, "Enable_FHL", false);

			// version 12 beta additions
			showReferenceNodes = getWorkspacePropertyBooleanValue(properties, "Show Reference Nodes", true);
		}

		public override object MemberwiseClone() {
			// Builds a new instance rather than calling the base clone, so every field has to be
			// copied by hand below.
			DrawingDisplayOptions dds = new DrawingDisplayOptions();

			dds.optimizeSegmentation = optimizeSegmentation;
			dds.enableFHL = enableFHL;

			// version 12 beta additions
			dds.enableAdvancedRendering = enableAdvancedRendering;
			dds.showReferenceNodes = showReferenceNodes;
			return dds;
		}
	}
}
