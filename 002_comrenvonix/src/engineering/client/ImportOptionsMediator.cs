/*
 * Holds the import-file settings, an ImportFileOperationOptions object plus a flag for showing the
 * import options dialog, and moves them between that object and a profile of thirteen keys. The
 * constructor fills both from the profile that getValue() returns. Callers then change the object
 * from getImportFileOptions directly, and commitPendingChanges writes all thirteen keys back
 * before handing on to the base class. Static helpers do the same conversion for any given
 * profile: newInstanceImportFileOptions reads one into a fresh options object, and
 * updateInteroperabilityOptions writes one. Reading always starts from built-in defaults, so a
 * missing key never leaves an option unset.
 */
using static com.renvonix.constraint.IConstraintTypesUV;
namespace com.renvonix.engineering.client {
	
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using Boolean = java.lang.Boolean;
	using Integer = java.lang.Integer;
	using com.renvonix.utils;
	using System;
	
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintTypesUV;")]
	public class ImportOptionsMediator : com.renvonix.client.ProfileMediator {
		/// <summary>
		/// Same string that the constructor passes to the base class; the remaining constants name
		/// the entries read and written in the profile.
		/// </summary>
		public const System.String INTEROPERABILITY_OPTIONS_PROFILE_KEY = "ImportFileOptions";
		public const System.String INTEROPERABILITY_HEAL = "Heal";
		public const System.String INTEROPERABILITY_TOLERANT = "Make Tolerant";
		public const System.String INTEROPERABILITY_DISCARD_FACES = "Discard Faces";
		public const System.String INTEROPERABILITY_UNSTITCH = "Unstitch";
		public const System.String INTEROPERABILITY_STITCH = "Stitch";
		public const System.String INTEROPERABILITY_OVERIDE_UNITS = "Overide Units";
		public const System.String INTEROPERABILITY_OVERIDE_UNITS_VALUE = "Overide Units Value";
		public const System.String INTEROPERABILITY_CHECK_BODY = "Check Body";
		public const System.String INTEROPERABILITY_CHECK_BODY_LEVEL = "Check Body Level";
		public const System.String INTEROPERABILITY_HEAL_ANALYZE = "Heal Analyze";
		public const System.String INTEROPERABILITY_CONVERSION_LOG = "Conversion Log";
		public const System.String INTEROPERABILITY_IMPORT_ADVISOR = "Import Advisor";
		public const System.String INTEROPERABILITY_SHOW_IMPORT_OPTIONS = "Show Import Options Dialog";
		/// <summary>
		/// Created once in the constructor and returned by reference from getImportFileOptions, so
		/// edits made by callers go straight into what commitPendingChanges writes.
		/// </summary>
		private ImportFileOperationOptions importFileOptions;
		private bool showImportFileOptionsDialog;
		/// <summary>
		/// Raised only by setChanged and read by hasChanged; editing the options object or calling
		/// setShowImportFileOptionsDialog does not raise it.
		/// </summary>
		private bool optionsChanged;
		/// <summary>
		/// The options object must exist before initializeMediatorVariables runs, because that
		/// method fills it in place from the profile.
		/// </summary>
		public ImportOptionsMediator() : base("ImportFileOptions") {
			importFileOptions = new ImportFileOperationOptions();
			showImportFileOptionsDialog = true;
			optionsChanged = false;
			initializeMediatorVariables();
		}
		/// <summary>
		/// Writes the same starting values that initializeImportOptions uses for missing keys, plus
		/// true for showing the dialog, which is also initializeMediatorVariables' fallback; unlike
		/// commitPendingChanges, it needs no mediator instance.
		/// </summary>
		public static void setDefaults(com.renvonix.utils.Profile profile) {
			profile.setValue(INTEROPERABILITY_SHOW_IMPORT_OPTIONS, new Boolean(true));
			profile.setValue(INTEROPERABILITY_HEAL, new Boolean(false));
			profile.setValue(INTEROPERABILITY_TOLERANT, new Boolean(false));
			profile.setValue(INTEROPERABILITY_DISCARD_FACES, new Boolean(false));
			profile.setValue(INTEROPERABILITY_UNSTITCH, new Boolean(false));
			profile.setValue(INTEROPERABILITY_STITCH, new Boolean(true));
			profile.setValue(INTEROPERABILITY_OVERIDE_UNITS, new Boolean(false));
			profile.setValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE, new Integer(2));
			profile.setValue(INTEROPERABILITY_CHECK_BODY, new Boolean(false));
			profile.setValue(INTEROPERABILITY_CHECK_BODY_LEVEL, new Integer(10));
			profile.setValue(INTEROPERABILITY_HEAL_ANALYZE, new Boolean(false));
			profile.setValue(INTEROPERABILITY_IMPORT_ADVISOR, new Boolean(false));
			profile.setValue(INTEROPERABILITY_CONVERSION_LOG, new Boolean(false));
		}
		/// <summary>
		/// Reports only the flag raised by setChanged; it stays true once set, since nothing in
		/// this class clears it.
		/// </summary>
		public override bool hasChanged() {
			return optionsChanged;
		}
		public override void setChanged() {
			optionsChanged = true;
		}
		public virtual ImportFileOperationOptions getImportFileOptions() {
			return importFileOptions;
		}
		public virtual bool getShowImportFileOptionsDialog() {
			return showImportFileOptionsDialog;
		}
		/// <summary>
		/// Changes only the in-memory flag; the value reaches the profile on the next
		/// commitPendingChanges.
		/// </summary>
		public virtual void setShowImportFileOptionsDialog(bool value) {
			showImportFileOptionsDialog = value;
		}
		/// <summary>
		/// Writes all thirteen keys whatever changed, taking the dialog flag from this mediator and
		/// the rest from importFileOptions; hasChanged is not consulted.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitPendingChanges() {
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_SHOW_IMPORT_OPTIONS, new Boolean(showImportFileOptionsDialog));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_HEAL, new Boolean(importFileOptions.getHealOnImport()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_TOLERANT, new Boolean(importFileOptions.getMakeTolerantOnImport()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_DISCARD_FACES, new Boolean(importFileOptions.getDiscardNonSolidFaces()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_UNSTITCH, new Boolean(importFileOptions.getUnStitchOnImport()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_STITCH, new Boolean(importFileOptions.getStitchOnImport()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_OVERIDE_UNITS, new Boolean(importFileOptions.getOverrideUnits()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE, new Integer(importFileOptions.getOverrideUnitsCode()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_CHECK_BODY, new Boolean(importFileOptions.getCreateCheckBodyReport()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_CHECK_BODY_LEVEL, new Integer(importFileOptions.getCheckBodyLevel()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_HEAL_ANALYZE, new Boolean(importFileOptions.getCreateHealingReport()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_CONVERSION_LOG, new Boolean(importFileOptions.getCreateConversionLog()));
			((com.renvonix.utils.Profile)getValue()).setValue(INTEROPERABILITY_IMPORT_ADVISOR, new Boolean(importFileOptions.getShowImportAdvisor()));
			base.commitPendingChanges();
			noteChanges();
		}
		/// <summary>
		/// A null profile is allowed and yields an options object holding only the built-in
		/// defaults.
		/// </summary>
		public static ImportFileOperationOptions newInstanceImportFileOptions(com.renvonix.utils.Profile targetProfile) {
			ImportFileOperationOptions importOptions = new ImportFileOperationOptions();
			initializeImportOptions(importOptions, targetProfile);
			return importOptions;
		}
		/// <summary>
		/// Sets every option to its default first, then overrides each one whose key is present in
		/// the profile. For example, a profile holding only Stitch = false gives all defaults with
		/// stitching off. A value of the wrong boxed type makes its cast throw
		/// InvalidCastException.
		/// </summary>
		private static void initializeImportOptions(ImportFileOperationOptions targetImportOptions, com.renvonix.utils.Profile targetProfile) {
			targetImportOptions.setHealOnImport(false);
			targetImportOptions.setMakeTolerantOnImport(false);
			targetImportOptions.setDiscardNonSolidFaces(false);
			targetImportOptions.setUnStitchOnImport(false);
			targetImportOptions.setStitchOnImport(true);
			targetImportOptions.setOverrideUnits(false);
			targetImportOptions.setOverrideUnitsCode(2);
			targetImportOptions.setCreateCheckBodyReport(false);
			targetImportOptions.setCheckBodyLevel(10);
			targetImportOptions.setCreateHealingReport(false);
			targetImportOptions.setCreateConversionLog(false);
			targetImportOptions.setShowImportAdvisor(false);
			if (targetProfile == null) {
				return ;
			}
			Boolean val;
			// The assignment inside the condition fetches and tests in one step; a null result
			// keeps the default set above.
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_HEAL)) != null) {
				targetImportOptions.setHealOnImport(val.booleanValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_TOLERANT)) != null) {
				targetImportOptions.setMakeTolerantOnImport(val.booleanValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_DISCARD_FACES)) != null) {
				targetImportOptions.setDiscardNonSolidFaces(val.booleanValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_UNSTITCH)) != null) {
				targetImportOptions.setUnStitchOnImport(val.booleanValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_STITCH)) != null) {
				targetImportOptions.setStitchOnImport(val.booleanValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_OVERIDE_UNITS)) != null) {
				targetImportOptions.setOverrideUnits(val.booleanValue());
			}
			// The unit override code and the check-body level are stored as Integer rather than
			// Boolean, hence the second variable.
			Integer val2;
			if ((val2 = (Integer)targetProfile.getValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE)) != null) {
				targetImportOptions.setOverrideUnitsCode(val2.intValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_CHECK_BODY)) != null) {
				targetImportOptions.setCreateCheckBodyReport(val.booleanValue());
			}
			if ((val2 = (Integer)targetProfile.getValue(INTEROPERABILITY_CHECK_BODY_LEVEL)) != null) {
				targetImportOptions.setCheckBodyLevel(val2.intValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_HEAL_ANALYZE)) != null) {
				targetImportOptions.setCreateHealingReport(val.booleanValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_CONVERSION_LOG)) != null) {
				targetImportOptions.setCreateConversionLog(val.booleanValue());
			}
			if ((val = (Boolean)targetProfile.getValue(INTEROPERABILITY_IMPORT_ADVISOR)) != null) {
				targetImportOptions.setShowImportAdvisor(val.booleanValue());
			}
		}
		/// <summary>
		/// A null profile makes this a no-op. The dialog flag is always written, but the twelve
		/// option keys are written only when applyImportFileOptions is true. Otherwise
		/// targetImportOptions is never read, so it may be null in that case.
		/// </summary>
		public static void updateInteroperabilityOptions(bool targetShowImportOptionsDialog, bool applyImportFileOptions, ImportFileOperationOptions targetImportOptions, 
			com.renvonix.utils.Profile targetProfile) {
			if (targetProfile == null) {
				return ;
			}
			targetProfile.setValue(INTEROPERABILITY_SHOW_IMPORT_OPTIONS, new Boolean(targetShowImportOptionsDialog));
			if (applyImportFileOptions) {
				targetProfile.setValue(INTEROPERABILITY_HEAL, new Boolean(targetImportOptions.getHealOnImport()));
				targetProfile.setValue(INTEROPERABILITY_TOLERANT, new Boolean(targetImportOptions.getMakeTolerantOnImport()));
				targetProfile.setValue(INTEROPERABILITY_DISCARD_FACES, new Boolean(targetImportOptions.getDiscardNonSolidFaces()));
				targetProfile.setValue(INTEROPERABILITY_UNSTITCH, new Boolean(targetImportOptions.getUnStitchOnImport()));
				targetProfile.setValue(INTEROPERABILITY_STITCH, new Boolean(targetImportOptions.getStitchOnImport()));
				targetProfile.setValue(INTEROPERABILITY_OVERIDE_UNITS, new Boolean(targetImportOptions.getOverrideUnits()));
				targetProfile.setValue(INTEROPERABILITY_OVERIDE_UNITS_VALUE, new Integer(targetImportOptions.getOverrideUnitsCode()));
				targetProfile.setValue(INTEROPERABILITY_CHECK_BODY, new Boolean(targetImportOptions.getCreateCheckBodyReport()));
				targetProfile.setValue(INTEROPERABILITY_CHECK_BODY_LEVEL, new Integer(targetImportOptions.getCheckBodyLevel()));
				targetProfile.setValue(INTEROPERABILITY_HEAL_ANALYZE, new Boolean(targetImportOptions.getCreateHealingReport()));
				targetProfile.setValue(INTEROPERABILITY_CONVERSION_LOG, new Boolean(targetImportOptions.getCreateConversionLog()));
				targetProfile.setValue(INTEROPERABILITY_IMPORT_ADVISOR, new Boolean(targetImportOptions.getShowImportAdvisor()));
			}
		}
		/// <summary>
		/// Falls back to showing the dialog when the key is missing, then reuses
		/// initializeImportOptions on the existing options object rather than creating a new one.
		/// </summary>
		private void initializeMediatorVariables() {
			Boolean val = (Boolean)((com.renvonix.utils.Profile)getValue()).getValue(INTEROPERABILITY_SHOW_IMPORT_OPTIONS);
			showImportFileOptionsDialog = val == null?true:val.booleanValue();
			initializeImportOptions(importFileOptions, (com.renvonix.utils.Profile)getValue());
		}
	}
}
