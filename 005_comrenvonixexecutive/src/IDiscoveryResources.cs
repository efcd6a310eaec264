using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.executive
{
	/// <summary>
	/// Keys for settings of the download area. Callers look values up by these exact strings, so
	/// renaming a value breaks lookups of stored settings.
	/// </summary>
	[JavaInterface]public interface IDiscoveryResources
	{
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_STARTUP_AD_URL = "StartupAdURL";
		/// <summary>
		/// Each workspace banner key holds one value of the form URL|date|seconds, so the three
		/// fields must be split on the bar in that order.
		/// </summary>
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_PART = "WorkspaceBannerURLPart"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_ASSEMBLY = "WorkspaceBannerURLAssembly"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_BOOLEAN = "WorkspaceBannerURLBoolean"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_SHEETMETAL = "WorkspaceBannerURLSheetMetal"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_DRAWING = "WorkspaceBannerURLDrawing"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_BOM = "WorkspaceBannerURLBOM"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_REPOSITORY = "WorkspaceBannerURLRepository"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_TEAMS = "WorkspaceBannerURLTeams"; // Format is URL|date|seconds
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_WORKSPACE_BANNER_URL_MESSAGES = "WorkspaceBannerURLMessages"; // Format is URL|date|seconds
		/// <summary>
		/// Both interval values are counts of seconds, not milliseconds.
		/// </summary>
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_ONLINE_AD_CHECK_INTERVAL = "OnlineAdCheckInterval"; // Seconds between update checks
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_ONLINE_AD_TIME_TO_SHUTDOWN = "OnlineAdTimeToShutDown"; // Seconds update to give user before shutdown 
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_ONLINE_AD_SHUTTINGDOWN = "OnlineAdShuttingDown";
		/// <summary>
		/// The register keys name either a new license key or the addresses used for each kind of
		/// registration.
		/// </summary>
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_REGISTER_NEW_LICENSE_KEY = "NewLicenseKey";
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_REGISTER_XPRESS_URL = "RegisterXpressUrl";
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_REGISTER_BASIC_URL = "RegisterBasicUrl";
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_REGISTER_TRIAL_URL = "RegisterTrialUrl";
		public const String/*!!Ljava/lang/String;!!*/ PROPERTY_REGISTER_PURCHASE_URL = "RegisterPurchaseUrl";
	} //IDiscoveryResources
}
