namespace com.renvonix.utils
{
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	
	
/// <summary> Keys and constants related to the persistent storage and access to server configuration
/// properties.
/// </summary>
public sealed class ConfigurationProperties
	{
		
		//***************************************************************************/
		//* Constants
		//***************************************************************************/
		
		//Standard Configuration Properties.
		public const string HOME_DIRECTORY_VALUE = "HomeDirectory";
		public const string HTML_DIRECTORY_VALUE = "HtmlDirectory";
		public const string HELP_DIRECTORY_VALUE = "RenvonixHelpDirectory";
		public const string USER_DIRECTORY_VALUE = "UserDirectory";
		/// <summary>
		/// Same text as HELP_URL_PROPERTY below, so both constants name one key.
		/// </summary>
		public const string HELP_URL_VALUE = "HelpURL";
		
		public const string CONFIGURATIONS_KEY = "Configurations";
		
		/// <summary>
		/// The keys from here to AUTHENTICATION_URL_VALUE are not in propertyKeyNames, so
		/// isConfigurationProperty returns false for them.
		/// </summary>
		public const string RUNNING_ADMIN_URL_VALUE = "RunningAdminUrl";
		public const string RUNNING_ADMIN_SECURE_VALUE = "RunningAdminSecure";
		public const string CLIENT_MINIMUM_VERSION_VALUE = "ClientMinimumVersion";
		public const string CONNECTION_KEY = "Connection";
		public const string LAUNCH_SHORTCUT_VALUE = "LaunchShortCut";
		public const string AUTHENTICATION_URL_VALUE = "AuthenticationURL";
		
		//Inhereted via Device Preferences API
		public const string USER_SETTINGS_KEY = "User Settings";
		//Inhereted via Device Preferences API
		public const string USER_SETTINGS_COMMON_KEY = "User Settings Common";
		
		/// <summary>
		/// Same text as REPOSITORIES_DIRECTORY_NAME below.
		/// </summary>
		public const string REPOSITORIES_KEY = "Repositories";
		public const string DEFAULT_REPOSITORIES_DIR_KEY = "DefaultRepositoryDirectory";

		//License & Funding Values
		public const string LICENSE_AUTHORITY_VALUE = "LicenseAuthority";
		/// <summary>
		/// LicenseAuthority, CommonRenvonixAssistantEmail and LicenseID appear in propertyKeyNames
		/// as literals rather than through these constants, so renaming one here leaves that list
		/// unchanged.
		/// </summary>
		public const string COMMON_RENVONIX_ASSISTANT_EMAIL_VALUE = "CommonRenvonixAssistantEmail";
		public const string LICENSE_ID_VALUE = "LicenseID";

		public const string VERIFIED_IDENTITY_VALUE = "VerifiedIdentity";
		public const string RESTART_IDENTITY_VALUE = "RestartIdentity";
		
		//Default port for secure and insecure communications.
		public const int DEFAULT_PORT_SECURE = 443;
		/// <summary>
		/// 443 and 80 are the standard HTTPS and HTTP ports.
		/// </summary>
		public const int DEFAULT_PORT_INSECURE = 80;
		
		//Default URL for Authentication Server
		public const string DEFAULT_AUTHENTICATION_URL = "/ObnoFen/Client/XPAuthentication.asp";
		
		//These property names are kept the same as their corresponding argument name to simplify
		//all sorts of complexity in the implementation.
		public const string MODE_PROPERTY = "Mode";
		/// <summary>
		/// Configurator lowercases keys and isConfigurationProperty ignores case, so two names here
		/// that differ only in letter case would be treated as one key.
		/// </summary>
		public const string ADMIN_HOST_PROPERTY = "AdminHost";
		public const string SERVER_BIND_URL_PROPERTY = "ServerBindUrl";
		public const string SERVER_CONTACT_URL_PROPERTY = "ServerContactUrl";
		/// <summary>
		/// Services, Log, PassportSignIn and EmailServerPassword are also in encodedProperties, the
		/// list that getAllPropertiesFormatted() passes on.
		/// </summary>
		public const string SERVICES_PROPERTY = "Services";
		public const string LOG_PROPERTY = "Log";
		public const string LOG_WINDOW_PROPERTY = "LogWindow";
		public const string SECURE_PROPERTY = "Secure";
		public const string REQUIRE_CERTIFICATES_PROPERTY = "RequireCertificates";
		public const string RUNTIME_ENVIRONMENT_PROPERTY = "RuntimeEnvironment";
		public const string SERVER_ALIAS_PROPERTY = "ServerAlias";
		public const string SERVER_SECRET_PROPERTY = "ServerSecret";
		public const string EMAIL_ON_CONNECTION_LOSS_PROPERTY = "EmailOnConnectionLoss";
		public const string PROXY_USERNAME_PROPERTY = "ProxyUserName";
		public const string PROXY_PASSWORD_PROPERTY = "ProxyPassword";
		public const string IGNORE_CERTIFICATE_ERRORS_PROPERTY = "IgnoreCertificateErrors";
		public const string USERNAME_MANGLING_PROPERTY = "UserNameMangling";
		public const string USERNAME_MANGLING_PREFIX_PROPERTY = "UserNameManglingPrefix";
		public const string FORCE_ROUTED_CONNECTIONS_PROPERTY = "ForceRoutedConnections";
		public const string CLIENT_USERNAME_PROPERTY = "ClientUsername";
		public const string CLIENT_PASSWORD_PROPERTY = "ClientPassword";
		public const string RUN_AS_SERVICE_PROPERTY = "RunAsService";
		public const string SECONDARY_SERVER_USERNAME_PROPERTY = "SecondaryServerUserName";
		public const string SECONDARY_SERVER_PASSWORD_PROPERTY = "SecondaryServerPassword";
		public const string PASSPORT_SIGN_IN_PROPERTY = "PassportSignIn";
		public const string INVITATION_WIZARD_PROPERTY = "InvitationWizard";
		/// <summary>
		/// Equal to HELP_URL_VALUE, so isConfigurationProperty recognises the key whichever
		/// constant is passed.
		/// </summary>
		public const string HELP_URL_PROPERTY = "HelpURL";
		/// <summary>
		/// These lack the _PROPERTY suffix, but they and the names down to
		/// CERTIFICATE_INFO_PROPERTY are all in propertyKeyNames.
		/// </summary>
		public const string EMAIL_SERVER_HOST = "EmailServerHost";
		public const string EMAIL_SERVER_LOGIN = "EmailServerLogin";
		public const string EMAIL_SERVER_USERNAME = "EmailServerUserName";
		public const string EMAIL_SERVER_PASSWORD = "EmailServerPassword";
		public const string ALLOW_SECURE_HTTP = "AllowSecureHttp";
		public const string SSL_CERTIFICATE = "SSLCertificate";
		public const string STARTUP_FILE_PROPERTY = "StartupFile";
		public const string STARTUP_WEB_PROPERTY = "StartupWeb";
		public const string ALLOW_CLIENT_TO_CONNECT_PROPERTY = "AllowClientToConnect";
		public const string BACKUP_BASE_PROPERTY = "BackupBase";
		public const string BACKUP_INTERVAL_PROPERTY = "BackupInterval";
		public const string BACKUP_NOW_PROPERTY = "BackupNow";
		public const string CERTIFICATE_INFO_PROPERTY = "CertificateInfo";
		
		
		//List of all properties that are setable by the admin/talking to the common storage service
		public static readonly string[] propertyKeyNames = new string[]{ConfigurationProperties.MODE_PROPERTY, ConfigurationProperties.ADMIN_HOST_PROPERTY, ConfigurationProperties.SERVER_BIND_URL_PROPERTY, ConfigurationProperties.SERVER_CONTACT_URL_PROPERTY, "LicenseAuthority", "CommonRenvonixAssistantEmail", "LicenseID", ConfigurationProperties.SERVICES_PROPERTY, ConfigurationProperties.LOG_PROPERTY, ConfigurationProperties.LOG_WINDOW_PROPERTY, ConfigurationProperties.SECURE_PROPERTY, ConfigurationProperties.REQUIRE_CERTIFICATES_PROPERTY, ConfigurationProperties.RUNTIME_ENVIRONMENT_PROPERTY, ConfigurationProperties.SERVER_ALIAS_PROPERTY, ConfigurationProperties.SERVER_SECRET_PROPERTY, ConfigurationProperties.EMAIL_ON_CONNECTION_LOSS_PROPERTY, ConfigurationProperties.PROXY_USERNAME_PROPERTY, ConfigurationProperties.PROXY_PASSWORD_PROPERTY, ConfigurationProperties.IGNORE_CERTIFICATE_ERRORS_PROPERTY, ConfigurationProperties.USERNAME_MANGLING_PROPERTY, ConfigurationProperties.USERNAME_MANGLING_PREFIX_PROPERTY, ConfigurationProperties.FORCE_ROUTED_CONNECTIONS_PROPERTY, ConfigurationProperties.CLIENT_USERNAME_PROPERTY, ConfigurationProperties.CLIENT_PASSWORD_PROPERTY, ConfigurationProperties.RUN_AS_SERVICE_PROPERTY, ConfigurationProperties.SECONDARY_SERVER_USERNAME_PROPERTY, ConfigurationProperties.SECONDARY_SERVER_PASSWORD_PROPERTY, ConfigurationProperties.PASSPORT_SIGN_IN_PROPERTY, ConfigurationProperties.INVITATION_WIZARD_PROPERTY, ConfigurationProperties.HELP_URL_PROPERTY, ConfigurationProperties.EMAIL_SERVER_HOST, ConfigurationProperties.EMAIL_SERVER_LOGIN, ConfigurationProperties.EMAIL_SERVER_USERNAME, ConfigurationProperties.EMAIL_SERVER_PASSWORD, ConfigurationProperties.ALLOW_SECURE_HTTP, ConfigurationProperties.SSL_CERTIFICATE, ConfigurationProperties.STARTUP_FILE_PROPERTY, ConfigurationProperties.STARTUP_WEB_PROPERTY, ConfigurationProperties.ALLOW_CLIENT_TO_CONNECT_PROPERTY, ConfigurationProperties.BACKUP_BASE_PROPERTY, ConfigurationProperties.BACKUP_INTERVAL_PROPERTY, ConfigurationProperties.BACKUP_NOW_PROPERTY, ConfigurationProperties.CERTIFICATE_INFO_PROPERTY};
		
		//List of all properties that should be sensatively encoded
		public static readonly string[] encodedProperties = new string[]{ConfigurationProperties.SERVICES_PROPERTY, ConfigurationProperties.LOG_PROPERTY, ConfigurationProperties.PASSPORT_SIGN_IN_PROPERTY, ConfigurationProperties.EMAIL_SERVER_PASSWORD};
		
		//Values that indicate various things...in various ways
		public const string ENABLED = "enabled";
		public const string DISABLED = "disabled";
		public const string CLIENT_PLUS_MODE = "ClientPlus";
		public const string STANDALONE_MODE = "Standalone";
		public const string LOG_ADVISORY = "Advisory";
		public const string LOG_TRACE = "Trace";
		public const string LOG_DEBUG = "Debug";
		public const string LOG_VERBOSE = "Verbose";
		public const string SYSTEM_REPOSITORY_NAME = "System";
		public const string USER_PROFILE_FILE_NAME = "User.NET.profile";
		public const string USERS_DIRECTORY_NAME = "Users";
		public const string DOMAINS_DIRECTORY_NAME = "Domains";
		public const string TEAMS_DIRECTORY_NAME = "Teams";
		public const string REPOSITORIES_DIRECTORY_NAME = "Repositories";
		public const string REPOSITORY_CACHE_DIRECTORY_NAME = "Cache";
		public const string WINDOWS_PROFILES_DIRECTORY_NAME = "Profiles";
		public const string WINDOWS_APPLICATION_DATA_NAME = "Application Data";
		public const string LOCAL_REPOSITORY_HOST_NAME = "Local";
		public const string PRODUCT_NAME = "Renvonix Design";
		
		public const string DEFAULT_KEYSTORE_FILE_NAME = "CertificateKeystore";
		
		public const string KEYSTORE_INTEGRITY_PASSWORD = "KEYSTORE_INTEGRITY_PASSWORD_PLACEHOLDER";
		public const string KEYSTORE_CERTIFICATE_PASSWORD = "KEYSTORE_CERTIFICATE_PASSWORD_PLACEHOLDER";
		
		//For clear interface(thus far) between admin and server
		public const string RUNTIME_ENVIRONMENT_CLIENTSHELL = "client_shell";
		
		//For clear interface between server and client(basically the old server launcher, but now
		//it might have been launched by a user shell or a service
		public const string RUNTIME_ENVIRONMENT_AUTOMATION = "automation";
		
		/// <summary>
		/// These keys are not listed in propertyKeyNames either, so isConfigurationProperty returns
		/// false for them.
		/// </summary>
		public const string SERVICE_SERVER_URL_VALUE = "ServiceServerUrl";
		public const string SERVICE_SECURE_VALUE = "ServiceSecure";
		public const string SERVICE_PROXY_USERNAME_VALUE = "ServiceProxyUserName";
		public const string SERVICE_PROXY_PASSWORD_VALUE = "ServiceProxyPassword";
		public const string SERVICE_IGNORE_CERT_ERRORS_VALUE = "ServiceIgnoreCertErrors";
		public const string SERVICE_USERNAME_VALUE = "ServiceUserName";
		public const string SERVICE_SERVER_ALIAS_VALUE = "ServiceServerAlias";
		public const string SERVICE_PASSWORD_VALUE = "ServicePassword";

        public const string BACKUP_DISABLED = "BackupDisabled";
        public const string BACKUP_EVERY_HOUR = "BackupEveryHour";
        public const string BACKUP_EVERY_2_HOURS = "BackupEvery2Hours";
        public const string BACKUP_EVERY_4_HOURS = "BackupEvery4Hours";
        public const string BACKUP_EVERY_6_HOURS = "BackupEvery6Hours";
        public const string BACKUP_EVERY_8_HOURS = "BackupEvery8Hours";
        public const string BACKUP_EVERY_12_HOURS = "BackupEvery12Hours";
        public const string BACKUP_EVERY_24_HOURS = "BackupEvery24Hours";
		
		//Default version for common storage common renvonix assistant email address.
		public const string DEFAULT_COMMON_RENVONIX_ASSISTANT_EMAIL_ADDRESS = "support@vendor.example";
		
		//***************************************************************************/
		//* Static Methods
		//***************************************************************************/
        /// <summary> Determine if a key name is a configuration property defined in this
        /// class.
        /// 
        /// </summary>
        /// <param name="propertyKeyName">The key to check.
        /// </param>
        /// <returns>True if this is a Configuration Property, false if not.
        /// </returns>
        /// <since> Renvonix - 2.2.0
        /// </since>
        public static bool isConfigurationProperty(string propertyKeyName)
        {
            // A linear, case-insensitive scan of propertyKeyNames, so "helpurl" matches HelpURL.
            // An empty name never matches, since no listed key is empty.
            int counter;
            bool isCP = false; //Otherwise, it's not there.

            // Check each configuration property key.
            for (counter = 0; counter < propertyKeyNames.Length; counter++)
            {
                // If the key names are equal, return true.
                if (StringImpl.equalsIgnoreCase(propertyKeyNames[counter], propertyKeyName))
                {
                    // Stops at the first match, so the order of propertyKeyNames does not affect
                    // the result.
                    isCP = true;
                    break;
                }
            }

            //Done
			return isCP;
		}
		
		public ConfigurationProperties()
		{
		}
		
		
		/// <summary>
		/// Method for cloning this.  Invokes the the clone() method defined in the abstract
		/// class BaseObject automatically cloning all of the fields defined for this class.
		/// Fields are shallow copied, therefore if your data type has a mutable field or is a
		/// class containing mutable fields, you will have to override this method and deep copy
		/// the field as Java only performs a shallow copy in its clone method.
		/// </summary>
		/// <param name="none">.</param>
		/// <returns> A shallow copy of this Configuration
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object theClone;
			// The class declares only constants and static fields, so the clone carries no
			// instance state.
			theClone = base.MemberwiseClone();
			
			// Done
			return theClone;
		}
		
		
		/// <summary>
		/// Method for obtaining a string representation of this object.
		/// </summary>
		/// <param name="none">.</param>
		/// <returns> A string describing this object
		/// </returns>
		/// <since> Renvonix - 7.0
		/// </since>
		[JavaFlags(4227073)]
public override string ToString()
		{
			string theString;
			theString = ObjectImpl.jloToString(this);
			
			// Done
			return theString;
		}
	}
}
