/*
 * Holds STEP PDM property names in two forms: LOC_ fields with display text, and plain fields with
 * stored keys, mostly paired by the same suffix. The display fields are static readonly and pass
 * through Globals.toStringStatic when the interface's statics initialize, while the keys are const
 * literals. The last three keys name the approval roles and have no display partner.
 */
namespace com.renvonix.design.StepPDM
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IStepPDMConstants
	{
		/// <summary>
		/// Each display field holds whatever Globals.toStringStatic returned for its literal, so
		/// code should read the field rather than compare against the literal text.
		/// </summary>
		public static readonly string LOC_SIGN_OFF_DATE = com.renvonix.utils.Globals.toStringStatic("Sign-Off Date");
		public static readonly string LOC_APPROVER = com.renvonix.utils.Globals.toStringStatic("Approver");
		public static readonly string LOC_APPROVED = com.renvonix.utils.Globals.toStringStatic("Approved");
		public static readonly string LOC_BOUGHT = com.renvonix.utils.Globals.toStringStatic("Bought");
		public static readonly string LOC_CATEGORIES = com.renvonix.utils.Globals.toStringStatic("Categories");
		
		public static readonly string LOC_CLASSIFIED = com.renvonix.utils.Globals.toStringStatic("Classified");
		public static readonly string LOC_CLASSIFICATION_DATE = com.renvonix.utils.Globals.toStringStatic("Classification Date");
		public static readonly string LOC_CLASSIFICATION_OFFICER = com.renvonix.utils.Globals.toStringStatic("Classification Officer");
		public static readonly string LOC_CONFIDENTIAL = com.renvonix.utils.Globals.toStringStatic("Confidential");
		public static readonly string LOC_CONFIGURATION_MANAGER = com.renvonix.utils.Globals.toStringStatic("Configuration Manager");
		public static readonly string LOC_CREATION_DATE = com.renvonix.utils.Globals.toStringStatic("Creation Date");
		public static readonly string LOC_CREATOR = com.renvonix.utils.Globals.toStringStatic("Creator");
		public static readonly string LOC_DESIGN = com.renvonix.utils.Globals.toStringStatic("Design");
		public static readonly string LOC_DESIGN_OWNER = com.renvonix.utils.Globals.toStringStatic("Design Owner");
		public static readonly string LOC_DESIGN_SUPPLIER = com.renvonix.utils.Globals.toStringStatic("Design Supplier");
		public static readonly string LOC_DECLASSIFICATION_DATE = com.renvonix.utils.Globals.toStringStatic("Declassification Date");
		public static readonly string LOC_DISAPPROVED = com.renvonix.utils.Globals.toStringStatic("Disapproved");
		public static readonly string LOC_MADE = com.renvonix.utils.Globals.toStringStatic("Made");
		public static readonly string LOC_NOT_KNOWN = com.renvonix.utils.Globals.toStringStatic("Not Known");
		public static readonly string LOC_NOT_YET_APPROVED = com.renvonix.utils.Globals.toStringStatic("Not Yet");
		public static readonly string LOC_PART_SUPPLIER = com.renvonix.utils.Globals.toStringStatic("Part Supplier");
		public static readonly string LOC_PROPRIETARY = com.renvonix.utils.Globals.toStringStatic("Proprietary");
		public static readonly string LOC_RELEASE_DATE = com.renvonix.utils.Globals.toStringStatic("Release Date");
		public static readonly string LOC_SECRET = com.renvonix.utils.Globals.toStringStatic("Secret");
		public static readonly string LOC_START_DATE = com.renvonix.utils.Globals.toStringStatic("Start Date");
		public static readonly string LOC_SUBCATEGORY = com.renvonix.utils.Globals.toStringStatic("SubCategory");
		public static readonly string LOC_TOP_SECRET = com.renvonix.utils.Globals.toStringStatic("Top Secret");
		public static readonly string LOC_UNCLASSIFIED = com.renvonix.utils.Globals.toStringStatic("Unclassified");
		public static readonly string LOC_WITHDRAWN = com.renvonix.utils.Globals.toStringStatic("Withdrawn");
		public static readonly string LOC_BEHIND = com.renvonix.utils.Globals.toStringStatic("Behind");
		public static readonly string LOC_AHEAD = com.renvonix.utils.Globals.toStringStatic("Ahead");
		
		/// <summary>
		/// Stored keys are lowercase with underscores, except CATEGORIES, DESIGN and SUBCATEGORY,
		/// which keep the capitals of their display text. .NET string equality is case-sensitive by
		/// default, so case must stay as written. Being const, these values are compiled into every
		/// caller, and a change requires rebuilding those callers.
		/// </summary>
		public const string SIGN_OFF_DATE = "sign_off_date";
		public const string APPROVER = "approver";
		public const string APPROVED = "approved";
		public const string BOUGHT = "bought";
		public const string CATEGORIES = "Categories";
		public const string CLASSIFIED = "classified";
		public const string CLASSIFICATION_DATE = "classification_date";
		public const string CLASSIFICATION_OFFICER = "classification_officer";
		public const string CONFIDENTIAL = "confidential";
		public const string CONFIGURATION_MANAGER = "configuration_manager";
		public const string CREATION_DATE = "creation_date";
		public const string CREATOR = "creator";
		public const string DESIGN = "Design";
		public const string DESIGN_OWNER = "design_owner";
		public const string DESIGN_SUPPLIER = "design_supplier";
		public const string DECLASSIFICATION_DATE = "declassification_date";
		public const string DISAPPROVED = "disapproved";
		public const string MADE = "made";
		public const string NOT_KNOWN = "not_known";
		public const string NOT_YET_APPROVED = "not_yet_approved";
		public const string PART_SUPPLIER = "part_supplier";
		public const string PROPRIETARY = "proprietary";
		public const string RELEASE_DATE = "release_date";
		public const string SECRET = "secret";
		public const string START_DATE = "start_date";
		public const string SUBCATEGORY = "SubCategory";
		public const string TOP_SECRET = "top_secret";
		public const string UNCLASSIFIED = "unclassified";
		public const string WITHDRAWN = "withdrawn";
		public const string BEHIND = "behind";
		public const string AHEAD = "ahead";
		
		/// <summary>
		/// IStepPDMDefaultValues repeats these three literals for its approval levels and roles
		/// instead of referring to these constants, so both places must be changed together.
		/// </summary>
		public const string DEFINITION_APPROV = "definition_approval";
		public const string VERSION_APPROV = "version_approval";
		public const string SECURITY_APPROV = "security_approval";
	}
}
