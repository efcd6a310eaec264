/*
 * Turns message identifiers into display text, with English fallbacks built in. Callers pass one
 * of the public string constants to a public getLocalizedString overload, which packs its zero to
 * three arguments into an array and delegates to the private array overload. That method asks
 * LString first, then scans the static STRING_IDS_AND_DEFAULTS table for a row whose first element
 * equals the identifier, and finally falls back to the identifier itself. Placeholders such as {0}
 * are filled by java.text.MessageFormat only when a text was found and at least one argument was
 * passed. No method here writes to any field, so calls do not depend on each other's order.
 */
using System;
using com.ms.vjsharp.lang;
using com.renvonix.executive.locale;

namespace com.renvonix.executive
{
	/// <summary>
	/// Every member is static. Adding a message takes two matching edits: a constant whose string
	/// value is the lookup key, and, if an English fallback is wanted, a row in
	/// STRING_IDS_AND_DEFAULTS whose first element is that same string. A constant without a row
	/// still resolves when the localized resources contain its key. Otherwise callers see the key
	/// text itself.
	/// </summary>
	public class ExecutiveStrings
	{
		/// <summary>
		/// Resource Identifiers
		/// </summary>

		public const System.String EXECUTIVE_BUTTON_TEXT_OK = "EXECUTIVE_BUTTON_TEXT_OK";
		/// <summary>
		/// Like EXECUTIVE_BUTTON_TEXT_OK just above, each constant from here through
		/// EXECUTIVE_REGISTER_GRANT_LIMIT holds its own name as its value, and the lookup only ever
		/// sees that value. Renaming a constant leaves lookups unchanged. Editing its string
		/// detaches it from its default row and from any localized entry keyed by the old string.
		/// </summary>
		public const System.String EXECUTIVE_BUTTON_TEXT_CANCEL = "EXECUTIVE_BUTTON_TEXT_CANCEL";
		public const System.String EXECUTIVE_BUTTON_TEXT_YES = "EXECUTIVE_BUTTON_TEXT_YES";
		public const System.String EXECUTIVE_BUTTON_TEXT_NO = "EXECUTIVE_BUTTON_TEXT_NO";
		public const System.String EXECUTIVE_BUTTON_TEXT_RETRY = "EXECUTIVE_BUTTON_TEXT_RETRY";
		public const System.String EXECUTIVE_BUTTON_TEXT_OFFLINE = "EXECUTIVE_BUTTON_TEXT_OFFLINE";
		public const System.String EXECUTIVE_BUTTON_TEXT_CONNECT = "EXECUTIVE_BUTTON_TEXT_CONNECT";
		public const System.String EXECUTIVE_BUTTON_TEXT_CONTINUE = "EXECUTIVE_BUTTON_TEXT_CONTINUE";
		public const System.String EXECUTIVE_BUTTON_TEXT_ONLINE = "EXECUTIVE_BUTTON_TEXT_ONLINE";
		public const System.String EXECUTIVE_BUTTON_TEXT_EXIT = "EXECUTIVE_BUTTON_TEXT_EXIT";
		public const System.String EXECUTIVE_BUTTON_TEXT_RESTART = "EXECUTIVE_BUTTON_TEXT_RESTART";
		public const System.String EXECUTIVE_APP_NAME = "EXECUTIVE_APP_NAME";
		/// <summary>
		/// The default for this ID contains {0}{1}, as do several below, for example
		/// EXECUTIVE_UNINSTALLED and EXECUTIVE_LIST_HEADER. These need the two-argument overload.
		/// Through the zero-argument overload formatting is skipped and the braces come back
		/// literally, so EXECUTIVE_UNINSTALLING yields "Removing {0}{1}".
		/// </summary>
		public const System.String EXECUTIVE_REGISTRY_ENTRIES_NOT_FOUND = "EXECUTIVE_REGISTRY_ENTRIES_NOT_FOUND";
		public const System.String EXECUTIVE_PROXY_AUTHENTICATION_CANCELED = "EXECUTIVE_PROXY_AUTHENTICATION_CANCELED";
		public const System.String EXECUTIVE_PROXY_AUTHENTICATION_FAILED = "EXECUTIVE_PROXY_AUTHENTICATION_FAILED";
		public const System.String EXECUTIVE_CHECKING_FOR_UPDATES = "EXECUTIVE_CHECKING_FOR_UPDATES";
		public const System.String EXECUTIVE_STARTING = "EXECUTIVE_STARTING";
		public const System.String EXECUTIVE_UPDATE_SUCCESSFUL = "EXECUTIVE_UPDATE_SUCCESSFUL";
		public const System.String EXECUTIVE_CANCELED = "EXECUTIVE_CANCELED";
		public const System.String EXECUTIVE_UNINSTALLING = "EXECUTIVE_UNINSTALLING";
		public const System.String EXECUTIVE_UNINSTALLED = "EXECUTIVE_UNINSTALLED";
		public const System.String EXECUTIVE_LISTING = "EXECUTIVE_LISTING";
		public const System.String EXECUTIVE_LIST_HEADER = "EXECUTIVE_LIST_HEADER";
		public const System.String EXECUTIVE_VERIFYING = "EXECUTIVE_VERIFYING";
		/// <summary>
		/// Its default holds {0}{1} and also words in single quotes. When arguments are passed,
		/// MessageFormat treats each apostrophe as a quote mark, so 'Update' and 'Retry' come out
		/// as Update and Retry without the quotes. With no arguments the text is returned
		/// unformatted and the quotes stay.
		/// </summary>
		public const System.String EXECUTIVE_VERIFY_GOOD = "EXECUTIVE_VERIFY_GOOD";
		public const System.String EXECUTIVE_VERIFY_HEADER = "EXECUTIVE_VERIFY_HEADER";
		public const System.String EXECUTIVE_SETUP_UPDATE_ERROR = "EXECUTIVE_SETUP_UPDATE_ERROR";
		public const System.String EXECUTIVE_PROMPT_TO_CONNECT = "EXECUTIVE_PROMPT_TO_CONNECT";
		public const System.String EXECUTIVE_ERROR_CONNECTING = "EXECUTIVE_ERROR_CONNECTING";
		public const System.String EXECUTIVE_ERROR_SYSTEM_IS_ADMIN = "EXECUTIVE_ERROR_SYSTEM_IS_ADMIN";
		public const System.String EXECUTIVE_ERROR_DOWNLOAD_IS_ADMIN = "EXECUTIVE_ERROR_DOWNLOAD_IS_ADMIN";
		public const System.String EXECUTIVE_ERROR_EXTRACT_IS_ADMIN = "EXECUTIVE_ERROR_EXTRACT_IS_ADMIN";
		public const System.String EXECUTIVE_EXTRACTION_CANCELED = "EXECUTIVE_EXTRACTION_CANCELED";
		public const System.String EXECUTIVE_EXTRACTION_ERROR = "EXECUTIVE_EXTRACTION_ERROR";
		public const System.String EXECUTIVE_EXTRACTING = "EXECUTIVE_EXTRACTING";
		/// <summary>
		/// Its default has only {0}, so the one-argument overload is enough. MessageFormat ignores
		/// arguments beyond the highest placeholder in the text, so a wider overload gives the same
		/// result.
		/// </summary>
		public const System.String EXECUTIVE_INVALID_DISCOVERY_RESPONSE = "EXECUTIVE_INVALID_DISCOVERY_RESPONSE";
		public const System.String EXECUTIVE_DOWNLOADING = "EXECUTIVE_DOWNLOADING";
		public const System.String EXECUTIVE_CHECKSUM_MISMATCH = "EXECUTIVE_CHECKSUM_MISMATCH";
		/// <summary>
		/// Its default again starts with {0}{1}. The two arguments are placed side by side with
		/// nothing between them, so any separator has to be part of the arguments.
		/// </summary>
		public const System.String EXECUTIVE_EXCEPTION = "EXECUTIVE_EXCEPTION";
		public const System.String EXECUTIVE_DETAILS = "EXECUTIVE_DETAILS";
		public const System.String EXECUTIVE_NO_DETAILS = "EXECUTIVE_NO_DETAILS";
		public const System.String EXECUTIVE_EMAIL_FAILED = "EXECUTIVE_EMAIL_FAILED";
		public const System.String EXECUTIVE_EMAIL_FAILED_CONTACT = "EXECUTIVE_EMAIL_FAILED_CONTACT";
		public const System.String EXECUTIVE_ERROR = "EXECUTIVE_ERROR";
		public const System.String EXECUTIVE_WARNING = "EXECUTIVE_WARNING";
		public const System.String EXECUTIVE_SEND_PROBLEM_EMAIL = "EXECUTIVE_SEND_PROBLEM_EMAIL";
		/// <summary>
		/// The default fills {0} from a single argument. Passing 3 through the one-argument
		/// overload yields "You may not have more than 3 licenses of the current type" at the start
		/// of the text.
		/// </summary>
		public const System.String EXECUTIVE_LICENSE_GRANT_LIMIT_PRE_V3_REVISED = "EXECUTIVE_LICENSE_GRANT_LIMIT_PRE_V3_REVISED";
		/// <summary>
		/// Its default has no placeholder and embeds \r\n line breaks and double-quoted words.
		/// Double quotes mean nothing to MessageFormat, and nothing is formatted without arguments,
		/// so the zero-argument overload returns the text exactly as stored.
		/// </summary>
		public const System.String EXECUTIVE_LICENSE_GRANT_LIMIT_V3 = "EXECUTIVE_LICENSE_GRANT_LIMIT_V3";
		public const System.String EXECUTIVE_REQUEST_ADDITIONAL_LICENSE = "EXECUTIVE_REQUEST_ADDITIONAL_LICENSE";
		public const System.String EXECUTIVE_MORE_LICENSE_INFORMATION = "EXECUTIVE_MORE_LICENSE_INFORMATION";
		public const System.String EXECUTIVE_LICENSE_PRE_V3_KEY_REVISED = "EXECUTIVE_LICENSE_PRE_V3_KEY_REVISED";
		public const System.String EXECUTIVE_LICENSE_PRE_V3_KEY_REMINDER_REVISED = "EXECUTIVE_LICENSE_PRE_V3_KEY_REMINDER_REVISED";
		public const System.String EXECUTIVE_INVALID_LICENSE_KEY = "EXECUTIVE_INVALID_LICENSE_KEY";
		public const System.String EXECUTIVE_EXPERT = "EXECUTIVE_EXPERT";
		/// <summary>
		/// Its default uses {0}{1} twice. MessageFormat fills every occurrence of an index from the
		/// same array element, so both places show the same two arguments.
		/// </summary>
		public const System.String EXECUTIVE_UPDATE_NOT_ADMIN = "EXECUTIVE_UPDATE_NOT_ADMIN";
		public const System.String EXECUTIVE_OPTION_OFFLINE = "EXECUTIVE_OPTION_OFFLINE";
		public const System.String EXECUTIVE_OPTION_OFFLINE_MESSAGE = "EXECUTIVE_OPTION_OFFLINE_MESSAGE";
		
		//Network License
		public const System.String EXECUTIVE_CURRENT_LICENSE = "EXECUTIVE_CURRENT_LICENSE";
		/// <summary>
		/// Its default ends in a colon and a space and has no placeholder. Any value shown after it
		/// has to be joined on by the caller, because formatting has nowhere to insert it.
		/// </summary>
		public const System.String EXECUTIVE_MACHINE_SITEKEY = "EXECUTIVE_MACHINE_SITEKEY";
		
		/// <summary>
		/// The network-license IDs follow the same rule that each value equals its name. None of
		/// their defaults has a placeholder, so the zero-argument overload returns them as stored.
		/// </summary>
		public const System.String EXECUTIVE_NO_NETWORK_LICENSE_RESPONSE = "EXECUTIVE_NO_NETWORK_LICENSE_RESPONSE";
		public const System.String EXECUTIVE_NETWORK_LICENSE_LIMIT = "EXECUTIVE_NETWORK_LICENSE_LIMIT";
		public const System.String EXECUTIVE_ERROR_NETWORK_LICENSE_SERVER = "EXECUTIVE_ERROR_NETWORK_LICENSE_SERVER";
		/// <summary>
		/// This ID and EXECUTIVE_ERROR_NETWORK_LICENSE_SERVER share one English default, yet they
		/// stay two separate lookups, so localized resources can word them differently. Pointing
		/// both constants at one string would change which resource key one of them reads.
		/// </summary>
		public const System.String EXECUTIVE_NETWORK_LICENSE_REFRESH_FAILURE = "EXECUTIVE_NETWORK_LICENSE_REFRESH_FAILURE";
		public const System.String EXECUTIVE_NETWORK_LICENSE_REFRESH_SUCCESS = "EXECUTIVE_NETWORK_LICENSE_REFRESH_SUCCESS";
		public const System.String EXECUTIVE_NETWORK_LICENSE_EXPIRING = "EXECUTIVE_NETWORK_LICENSE_EXPIRING";
		public const System.String EXECUTIVE_NETWORK_LICENSE_EXPIRED = "EXECUTIVE_NETWORK_LICENSE_EXPIRED";
		public const System.String EXECUTIVE_NETWORK_LICENSE_SELECT_PRODUCT = "EXECUTIVE_NETWORK_LICENSE_SELECT_PRODUCT";
		public const System.String EXECUTIVE_NETWORK_LICENSE_PRODUCT_TYPE = "EXECUTIVE_NETWORK_LICENSE_PRODUCT_TYPE";
		public const System.String EXECUTIVE_NETWORK_LICENSE_NOT_AUTHORIZED = "EXECUTIVE_NETWORK_LICENSE_NOT_AUTHORIZED";
		public const System.String EXECUTIVE_NETWORK_SERVER_LICENSE_EXPIRED = "EXECUTIVE_NETWORK_SERVER_LICENSE_EXPIRED";
		public const System.String EXECUTIVE_ERROR_NETWORK_LICENSE_UPDATE = "EXECUTIVE_ERROR_NETWORK_LICENSE_UPDATE";
		public const System.String EXECUTIVE_NETWORK_LICENSE_UPDATE_SUCCESS = "EXECUTIVE_NETWORK_LICENSE_UPDATE_SUCCESS";
		public const System.String EXECUTIVE_NETWORK_LICENSE_TYPE = "EXECUTIVE_NETWORK_LICENSE_TYPE";
		public const System.String EXECUTIVE_NETWORK_LICENSE_SELECT_AGAIN = "EXECUTIVE_NETWORK_LICENSE_SELECT_AGAIN";
		/// <summary>
		/// Its default puts radio-button captions in single quotes. Through the zero-argument
		/// overload they are kept. If the text were formatted with arguments, MessageFormat would
		/// strip those quotes.
		/// </summary>
		public const System.String EXECUTIVE_NETWORK_LICENSE_DESCRIPTION = "EXECUTIVE_NETWORK_LICENSE_DESCRIPTION";
			
		//license types
		public const System.String EXECUTIVE_XPRESS = "EXECUTIVE_XPRESS";
		public const System.String EXECUTIVE_XPRESS_TRIAL = "EXECUTIVE_XPRESS_TRIAL";
		public const System.String EXECUTIVE_EDU = "EXECUTIVE_EDU";
		public const System.String EXECUTIVE_EXPERT_EDU = "EXECUTIVE_EXPERT_EDU";
		public const System.String EXECUTIVE_PROFESSIONAL_EDU = "EXECUTIVE_PROFESSIONAL_EDU";
		/// <summary>
		/// EXECUTIVE_PROFESSIONAL_EDU and this ID share one English default. As with the network
		/// strings, they remain distinct keys and can be localized separately.
		/// </summary>
		public const System.String EXECUTIVE_STANDARD_EDU = "EXECUTIVE_STANDARD_EDU";

		//Register 
		public const System.String EXECUTIVE_REGISTER_NOT_YET_REGISTERED = "EXECUTIVE_REGISTER_NOT_YET_REGISTERED";
		/// <summary>
		/// The register IDs, starting with the one just above, sit in a different order in
		/// STRING_IDS_AND_DEFAULTS, after EXECUTIVE_BACK, EXECUTIVE_CLOSE and
		/// EXECUTIVE_REGISTER_GRANT_LIMIT. Row order does not matter, because the fallback scans
		/// the whole table and stops at the first equal ID.
		/// </summary>
		public const System.String EXECUTIVE_REGISTER_NO_USERNAME = "EXECUTIVE_REGISTER_NO_USERNAME";
		public const System.String EXECUTIVE_REGISTER_NOT_YET_ACTIVATED = "EXECUTIVE_REGISTER_NOT_YET_ACTIVATED";
		public const System.String EXECUTIVE_REGISTER_ENTER_USERNAME = "EXECUTIVE_REGISTER_ENTER_USERNAME";
		public const System.String EXECUTIVE_REGISTER_IF_REGISTERED = "EXECUTIVE_REGISTER_IF_REGISTERED";
		public const System.String EXECUTIVE_REGISTER_USERNAME = "EXECUTIVE_REGISTER_USERNAME";
		public const System.String EXECUTIVE_REGISTER_PASSWORD = "EXECUTIVE_REGISTER_PASSWORD";
		public const System.String EXECUTIVE_REGISTER_RENVONIX_PRODUCTS = "EXECUTIVE_REGISTER_RENVONIX_PRODUCTS";
		public const System.String EXECUTIVE_REGISTER_XPRESS_INFO = "EXECUTIVE_REGISTER_XPRESS_INFO";
		public const System.String EXECUTIVE_REGISTER_BASIC_INFO = "EXECUTIVE_REGISTER_BASIC_INFO";
		public const System.String EXECUTIVE_REGISTER_UPGRADE_INFO = "EXECUTIVE_REGISTER_UPGRADE_INFO";
		/// <summary>
		/// Its default starts with three spaces, like those of EXECUTIVE_REGISTER_WHAT_IS_XPRESS,
		/// EXECUTIVE_REGISTER_SKIP_RUN_XPRESS, EXECUTIVE_REGISTER_GET_TRIAL and
		/// EXECUTIVE_REGISTER_BUY_PRODUCTS. The lookup returns defaults without trimming, so the
		/// spaces reach whatever displays the text.
		/// </summary>
		public const System.String EXECUTIVE_REGISTER_UPGRADE_LABEL = "EXECUTIVE_REGISTER_UPGRADE_LABEL";
		public const System.String EXECUTIVE_REGISTER_WHAT_IS_XPRESS = "EXECUTIVE_REGISTER_WHAT_IS_XPRESS";
		public const System.String EXECUTIVE_SUBMIT = "EXECUTIVE_SUBMIT";
		public const System.String EXECUTIVE_REGISTER_XPRESS_COPY = "EXECUTIVE_REGISTER_XPRESS_COPY";
		public const System.String EXECUTIVE_REGISTER_BASIC_COPY = "EXECUTIVE_REGISTER_BASIC_COPY";
		public const System.String EXECUTIVE_REGISTER_SKIP_RUN_XPRESS = "EXECUTIVE_REGISTER_SKIP_RUN_XPRESS";
		public const System.String EXECUTIVE_REGISTER_GET_TRIAL = "EXECUTIVE_REGISTER_GET_TRIAL";
		public const System.String EXECUTIVE_REGISTER_BUY_PRODUCTS = "EXECUTIVE_REGISTER_BUY_PRODUCTS";
		public const System.String EXECUTIVE_REGISTER_GET_YOUR_KEY = "EXECUTIVE_REGISTER_GET_YOUR_KEY";
		public const System.String EXECUTIVE_REGISTER_KEY_DATA = "EXECUTIVE_REGISTER_KEY_DATA";
		public const System.String EXECUTIVE_REGISTER_RETRIEVING_KEY = "EXECUTIVE_REGISTER_RETRIEVING_KEY";
		public const System.String EXECUTIVE_REGISTER_IF_NO_INTERNET_CONN = "EXECUTIVE_REGISTER_IF_NO_INTERNET_CONN";
		public const System.String EXECUTIVE_REGISTER_UNREGISTERED_KEY = "EXECUTIVE_REGISTER_UNREGISTERED_KEY";
		public const System.String EXECUTIVE_REGISTER_CHECKING_FOR_INTERNET = "EXECUTIVE_REGISTER_CHECKING_FOR_INTERNET";
		public const System.String EXECUTIVE_REGISTER_COULD_NOT_GET_KEY = "EXECUTIVE_REGISTER_COULD_NOT_GET_KEY";
		public const System.String EXECUTIVE_REGISTER_INVALID_CREDENTIALS = "EXECUTIVE_REGISTER_INVALID_CREDENTIALS";
		public const System.String EXECUTIVE_REGISTER_NO_VALID_KEY = "EXECUTIVE_REGISTER_NO_VALID_KEY";
		public const System.String EXECUTIVE_REGISTER_NO_INTERNET_DETECTED = "EXECUTIVE_REGISTER_NO_INTERNET_DETECTED";
		public const System.String EXECUTIVE_REGISTER_REQUEST_KEY = "EXECUTIVE_REGISTER_REQUEST_KEY";
		public const System.String EXECUTIVE_REGISTER_SUPPORT_INFO = "EXECUTIVE_REGISTER_SUPPORT_INFO";
		public const System.String EXECUTIVE_REGISTER_ENTER_KEY = "EXECUTIVE_REGISTER_ENTER_KEY";
		public const System.String EXECUTIVE_REGISTER_SKIP_TO_XPRESS = "EXECUTIVE_REGISTER_SKIP_TO_XPRESS";
		/// <summary>
		/// EXECUTIVE_BACK and EXECUTIVE_CLOSE carry no REGISTER part in their names, but matching
		/// is purely by value, so the naming has no effect at lookup time.
		/// </summary>
		public const System.String EXECUTIVE_BACK = "EXECUTIVE_BACK";
		public const System.String EXECUTIVE_CLOSE = "EXECUTIVE_CLOSE";
		/// <summary>
		/// Its default needs one argument for {0}. Without one the placeholder is returned as
		/// literal text.
		/// </summary>
		public const System.String EXECUTIVE_REGISTER_GRANT_LIMIT = "EXECUTIVE_REGISTER_GRANT_LIMIT";
		
		/// <summary>
		/// From here to EXECUTIVE_EXPIRES, the constant name and the key it holds differ, and
		/// lookups use the value. None of these keys has a row in STRING_IDS_AND_DEFAULTS, so if
		/// the localized resources lack one, the raw key is shown, for example "RENVONIX_PRODUCT".
		/// Renaming a constant leaves lookups alone, but changing its value changes which resource
		/// is read. Keys that differ only by a numeric suffix are separate entries. For example,
		/// RENVONIX_YOUR_LICENSE_KEY and RENVONIX_YOUR_LICENSE_KEY_1 to _3 are four texts.
		/// </summary>
		public const System.String EXECUTIVE_CURRENT_LICENSE_EXPIRED = "RENVONIX_THE_CURRENT_LICENSE";
		public const System.String EXECUTIVE_CURRENT_TRIAL_LICENSE_EXPIRED = "RENVONIX_THE_CURRENT_TRIAL_LICENSE";
		public const System.String EXECUTIVE_ENTERED_LICENSE_KEY_INVALID = "RENVONIX_THE_LICENSE_KEY";
		public const System.String EXECUTIVE_ENTER_VALID_KEY = "RENVONIX_YOU_MUST_ENTER";
		/// <summary>
		/// The key suffixes do not follow the order of the constants. The unsuffixed key serves the
		/// today text, _1 the tomorrow text, _2 the N-days text and _3 the updated text. The trial
		/// variants use the same pattern with their own keys, and none of them has a _3.
		/// </summary>
		public const System.String EXECUTIVE_LICENSE_KEY_EXPIRES_TOMORROW = "RENVONIX_YOUR_LICENSE_KEY_1";
		public const System.String EXECUTIVE_LICENSE_KEY_TRIAL_EXPIRES_TOMORROW = "RENVONIX_YOUR_TRIAL_LICENSE_KEY_1";
		public const System.String EXECUTIVE_LICENSE_KEY_EXPIRES_TODAY = "RENVONIX_YOUR_LICENSE_KEY";
		public const System.String EXECUTIVE_LICENSE_KEY_TRIAL_EXPIRES_TODAY = "RENVONIX_YOUR_TRIAL_LICENSE_KEY";
		public const System.String EXECUTIVE_LICENSE_KEY_EXPIRES_N_DAYS = "RENVONIX_YOUR_LICENSE_KEY_2";
		public const System.String EXECUTIVE_LICENSE_KEY_TRIAL_EXPIRES_N_DAYS = "RENVONIX_YOUR_TRIAL_LICENSE_KEY_2";
		public const System.String EXECUTIVE_LICENSE_KEY_UPDATED = "RENVONIX_YOUR_LICENSE_KEY_3";
		/// <summary>
		/// This key shares its stem with the one used by EXECUTIVE_CURRENT_LICENSE_EXPIRED and
		/// differs only by _1, so the two are separate resources.
		/// </summary>
		public const System.String EXECUTIVE_CURRENT_LICENSE_RESTRICTION = "RENVONIX_THE_CURRENT_LICENSE_1";
		public const System.String EXECUTIVE_PRODUCT = "RENVONIX_PRODUCT";
		public const System.String EXECUTIVE_BASIC = "RENVONIX_BASIC";
		public const System.String EXECUTIVE_CLASSIC = "RENVONIX_CLASSIC";
		public const System.String EXECUTIVE_STANDARD = "RENVONIX_STANDARD";
		public const System.String EXECUTIVE_PROFESSIONAL = "RENVONIX_PROFESSIONAL";
		public const System.String EXECUTIVE_XPRESSPLUS = "RENVONIX_XPRESSPLUS";
		public const System.String EXECUTIVE_LICENSE_TYPE = "RENVONIX_TYPE_1";
		public const System.String EXECUTIVE_VERSION_RESTRICTION = "RENVONIX_VERSION_RESTRICTIO";
		/// <summary>
		/// This value has a different prefix from its neighbours. The lookup compares whole
		/// strings, so a prefix has no meaning to this class.
		/// </summary>
		public const System.String EXECUTIVE_LICENSE_KEY_DONT_REMIND = "DLG_LICENSE_KEY_DONT_REMIND";
		public const System.String EXECUTIVE_CLEAR = "RENVONIX_CLEAR";
		public const System.String EXECUTIVE_PASTE = "RENVONIX_PASTE";
		public const System.String EXECUTIVE_USE_PREVIOUS_KEY = "RENVONIX_I_WANT_TO";
		public const System.String EXECUTIVE_FULL = "RENVONIX_FULL";
		public const System.String EXECUTIVE_NONE = "RENVONIX_NONE";
		public const System.String EXECUTIVE_TRIAL = "RENVONIX_TRIAL";
		public const System.String EXECUTIVE_EXPIRES = "RENVONIX_EXPIRES";


		/// <summary>
		/// Neither this constant nor the next has a default row. If one is passed to
		/// getLocalizedString and no localized entry exists, the value itself comes back.
		/// </summary>
		public const System.String EXECUTIVE_RESOURCE_PATH = "DIR_AD_RESOURCES"; 
		public const System.String EXECUTIVE_DIR_LANGUAGE = "Lang";

		//Default English values for IDs passed to function/getLocalizedString in case localized resources don't exist
		private static System.String[][] STRING_IDS_AND_DEFAULTS = new System.String[][]{
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_OK", "OK"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_CANCEL", "Cancel"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_YES", "Yes"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_NO", "No"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_RETRY", "Retry"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_OFFLINE", "Offline"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_CONNECT", "Connect"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_CONTINUE", "Continue"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_ONLINE", "Online"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_EXIT", "Exit"},
			new System.String[]{"EXECUTIVE_BUTTON_TEXT_RESTART", "Restart"},
			new System.String[]{"EXECUTIVE_APP_NAME", "Renvonix Update"},
			new System.String[]{"EXECUTIVE_REGISTRY_ENTRIES_NOT_FOUND", "Registry entries for {0}{1} cannot be found on your computer"},
			new System.String[]{"EXECUTIVE_PROXY_AUTHENTICATION_CANCELED", "You canceled your authentication request from the proxy server"},
			new System.String[]{"EXECUTIVE_PROXY_AUTHENTICATION_FAILED", "Incorrect authentication credentials were detected. Proxy authentication has been canceled"},
			new System.String[]{"EXECUTIVE_CHECKING_FOR_UPDATES", "Checking for updates"},
			new System.String[]{"EXECUTIVE_STARTING", "Starting Renvonix..."},
			new System.String[]{"EXECUTIVE_UPDATE_SUCCESSFUL", "Update successful"},
			new System.String[]{"EXECUTIVE_CANCELED", "The procedure has been canceled.  Some components of Renvonix may not be working.  Retry the update procedure to correct any errors."},
			new System.String[]{"EXECUTIVE_UNINSTALLING", "Removing {0}{1}"},
			new System.String[]{"EXECUTIVE_UNINSTALLED", "{0}{1} has been removed"},
			new System.String[]{"EXECUTIVE_LISTING", "Please wait while your current {0}{1} components are gathered..."},
			new System.String[]{"EXECUTIVE_LIST_HEADER", "{0}{1} has found the following components"},
			new System.String[]{"EXECUTIVE_VERIFYING", "Please wait while your {0}{1} components are verified..."},
			new System.String[]{"EXECUTIVE_VERIFY_GOOD", "{0}{1} has verified that Renvonix is installed correctly and your license information is valid.  Click 'Update' to check for the latest updates or click 'Retry' to run the verification again."},
			new System.String[]{"EXECUTIVE_VERIFY_HEADER", "{0}{1} has verified the following components"},
			new System.String[]{"EXECUTIVE_SETUP_UPDATE_ERROR", "An error occurred attempting to access the Renvonix components"},
			new System.String[]{"EXECUTIVE_PROMPT_TO_CONNECT", "Do you need to connect to Renvonix to check for the latest updates?"},
			new System.String[]{"EXECUTIVE_ERROR_CONNECTING", "The update procedure has been canceled. An error occurred attempting to connect to Renvonix."},
			new System.String[]{"EXECUTIVE_ERROR_SYSTEM_IS_ADMIN", "The authentication procedure failed with a {0}\"\"!\"\". Renvonix installation has been aborted."},
			new System.String[]{"EXECUTIVE_ERROR_DOWNLOAD_IS_ADMIN", "A problem occurred while trying to download components for Renvonix. Renvonix installation has been aborted."},
			new System.String[]{"EXECUTIVE_ERROR_EXTRACT_IS_ADMIN", "The authentication procedure for {0}failed for an unknown reason!{1}."},
			new System.String[]{"EXECUTIVE_EXTRACTION_CANCELED", "The installation procedure has been canceled.  Some components of Renvonix may not be working.  Retry the installation procedure to correct any errors."},
			new System.String[]{"EXECUTIVE_EXTRACTION_ERROR", "l"},
			new System.String[]{"EXECUTIVE_EXTRACTING", "Please wait while Renvonix files are "},
			new System.String[]{"EXECUTIVE_INVALID_DISCOVERY_RESPONSE", "The server at {0} could not be reselved to an IP address."},
			new System.String[]{"EXECUTIVE_DOWNLOADING", "Please wait while Renvonix files are downloaded, this may take a few moments"},
			new System.String[]{"EXECUTIVE_CHECKSUM_MISMATCH", "The checksums are not matching, please check the server settings or the communications and try again."},
			new System.String[]{"EXECUTIVE_EXCEPTION", "{0}{1} encountered an unknown error, please contact Renvonix Technical Support."},
			new System.String[]{"EXECUTIVE_DETAILS", "Details"},
			new System.String[]{"EXECUTIVE_NO_DETAILS", "There are no details for this error."},
			new System.String[]{"EXECUTIVE_EMAIL_FAILED", "The problem report could not be sent because {0}{1} failed to open your email client. This may be caused by a communication failure with the server, or not having an email client (e.g. Outlook Express) configured."},
			new System.String[]{"EXECUTIVE_EMAIL_FAILED_CONTACT", "Please contact the Renvonix support team by phone, by opening a Trouble Ticket at http://support.vendor.example, or by emailing the support address provided with Renvonix."},
			new System.String[]{"EXECUTIVE_ERROR", "Application Error"},
			new System.String[]{"EXECUTIVE_WARNING", "Warning"},
			new System.String[]{"EXECUTIVE_SEND_PROBLEM_EMAIL", "Send e-mail to common@vendor.example and include this information"},
			new System.String[]{"EXECUTIVE_LICENSE_GRANT_LIMIT_PRE_V3_REVISED", "You may not have more than {0} licenses of the current type of Renvonix Design installed on any system.  In this case, additional licenses are not available at this time.  You may choose to install Renvonix Design at this time with a 30-day temporary license to allow you to evaluate the product.  Please contact Renvonix with any questions."},
			new System.String[]{"EXECUTIVE_LICENSE_GRANT_LIMIT_V3", "You have reached your allotted limit of licenses for the selected Renvonix application. \r\n \r\n By clicking \"Submit\" you agree to comply with the terms of the Renvonix license agreement. You may only use Renvonix on one computer at a time. If you install Renvonix on a second computer you may not have access to your Renvonix Account Management features associated with the subscription licenses, including file sharing, electronic file backup and diagnostic tracing. \r\n \r\n Besides the phone numbers listed below, You can also deactivate a license by having multiple seats, full license, or trial license through your Renvonix Account Management on vendor.example webpage. \r\n \r\n For Help call:\r\n Renvonix Inc.: (555) 010-0100 (support monday-thursday 0800-1700 Arizona time)\r\n Renvonix R&D Ltd.: +44 (0)20 7946 0000 (Kestrel Technical Support UK)"},
			new System.String[]{"EXECUTIVE_REQUEST_ADDITIONAL_LICENSE", "Renvonix suggests you do one of the following to comply with the license and get relief from this message:\r\n \r\n -It is recommended that you call Renvonix and request an additional license.\r\n -vendor.example offers an account management page where you can either deactivate employees from your license or upgrade your license to add additional seats (for a fee). Please use this if you wish to deactivate an employee from your license without calling.\r\n\r\n You can make the changes noted above by compliying with the license agreement as well."},
			new System.String[]{"EXECUTIVE_MORE_LICENSE_INFORMATION", "Need to request additional licenses, help understanding the license agreement, or why you are receiving this message? Please call Renvonix for questions.\r\n\r\n vendor.example offers an account management page where you can either deactivate employees from your license or upgrade your license to add additional seats (for a fee). Any changed made to your license require that you send in your license key to Renvonix to get a new license key.\r\n \r\n By clicking \"Submit\" you agree to comply with the terms of the Renvonix license agreement. You may only use Renvonix on one computer at a time. If you install Renvonix on a second computer you may not have access to your Renvonix Account Management features associated with the subscription licenses, including file sharing, electronic file backup and diagnostic tracing. \r\n \r\n Renvonix Inc.: (555) 010-0100 (Support M-Th  8 am -5 pm  Arizona time)\r\n Renvonix R&D Ltd.: +44(0) 20 7946 0000 (Kestrel support UK ONLY MF 8:30-5:30 BST)"},
			new System.String[]{"EXECUTIVE_LICENSE_PRE_V3_KEY_REVISED", "You have reached the limit for installs of the license key. Please follow the instructions for restoring licenses."},
			new System.String[]{"EXECUTIVE_INVALID_LICENSE_KEY", "An error occurred while updating the license key. Please verify that the license key was entered correctly."},
			new System.String[]{"EXECUTIVE_EXPERT", "Expert"},
			new System.String[]{"EXECUTIVE_UPDATE_NOT_ADMIN", "An authentication error occurred prior to updating {0}{1}.  Renvonix installation has been aborted.  Restart {0}{1} to correct any authentication errors and continue the update procedure."},
			new System.String[]{"EXECUTIVE_OPTION_OFFLINE", "Offline Activation"},
			new System.String[]{"EXECUTIVE_OPTION_OFFLINE_MESSAGE", "Your lincense key is installed. You need to activate this key. To do so, you will need to get your site key and send that to Renvonix. Then you need to take the response key back to web site to complete the activation. Click View Site Key  to proceed."},
			
			new System.String[]{"EXECUTIVE_CURRENT_LICENSE", "Current License"},
			new System.String[]{"EXECUTIVE_MACHINE_SITEKEY", "Site Key for this machine : "},
			
			new System.String[]{"EXECUTIVE_NO_NETWORK_LICENSE_RESPONSE", "Response key is either blank or invalid"},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_LIMIT", "You have reached your allotted limit of licenses for the selected Renvonix application.\r\n\r\nBesides the phone numbers listed below, You can also deactivate a license by having multiple seats, full license, or trial license through your Renvonix Account Management on vendor.example webpage.\r\n\r\nFor Help call:\r\nRenvonix Inc.: (555) 010-0100 (support monday-thursday 0800-1700 Arizona time)\r\nRenvonix R&D Ltd.: +44 (0)20 7946 0000 (Kestrel Technical Support UK)\r\n\r\nTo get more information about network licensing, see FAQ on \"Renvonix Website\"."},
			new System.String[]{"EXECUTIVE_ERROR_NETWORK_LICENSE_SERVER", "There was a problem connecting to network license server. Either the  server is not responding or Renvonix is not able to connect to the server."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_REFRESH_FAILURE", "There was a problem connecting to network license server. Either the  server is not responding or Renvonix is not able to connect to the server."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_REFRESH_SUCCESS", "Your license is up to date."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_EXPIRING", "Your network license is expiring."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_EXPIRED", "Your network license has expired."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_SELECT_PRODUCT", "Select  a valid product first."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_PRODUCT_TYPE", "Select  a valid license type first."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_NOT_AUTHORIZED", "Your product license key would authorize a different machine. You need anew key from Renvonix.Inc"},
			new System.String[]{"EXECUTIVE_NETWORK_SERVER_LICENSE_EXPIRED", "The server license has expired."},
			new System.String[]{"EXECUTIVE_ERROR_NETWORK_LICENSE_UPDATE", "Not able to update the network license due to lack of product installation on the server"},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_UPDATE_SUCCESS", "The net work license is updated successfully"},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_TYPE", "Network license type"},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_SELECT_AGAIN", "There are no more enterprise licenses available.  Select another product type to activate a license."},
			new System.String[]{"EXECUTIVE_NETWORK_LICENSE_DESCRIPTION", "Renvonix has detected that it is installed on a network license server.  There is no need to enter a product key unless you wish to change the Renvonix product type.  If you wish to change the Renvonix product, select the 'Renvonix Design Expert','Perfect Edu','Renvonix Design Professional','Renvonix Design Standard' or 'Renvonix Design' radio button, select the number of seats to share and click on the 'Submit' button to continue."},
			
			new System.String[]{"EXECUTIVE_XPRESS", "Renvonix Xpress" },
			new System.String[]{"EXECUTIVE_XPRESS_TRIAL", "Xpress Trial"},
			new System.String[]{"EXECUTIVE_EDU", "Renvonix Design Edu"},
			new System.String[]{"EXECUTIVE_EXPERT_EDU", "Renvonix Design PRO Edu"},
			new System.String[]{"EXECUTIVE_PROFESSIONAL_EDU", "Renvonix Design SE Edu"},
			new System.String[]{"EXECUTIVE_STANDARD_EDU", "Renvonix Design SE Edu"},
			
			new System.String[]{"EXECUTIVE_BACK", "Back" },
			new System.String[]{"EXECUTIVE_CLOSE", "Close"},
			new System.String[]{"EXECUTIVE_REGISTER_GRANT_LIMIT", "You may not have more than {0} Renvonix Design licenses installed on any system.  In this case, additional licenses are not available at this time.  You may choose to install Renvonix at this time with a 30-day temporary license to allow you to evaluate the product.  Please contact Renvonix with any questions."},
			new System.String[]{"EXECUTIVE_REGISTER_NOT_YET_REGISTERED", "You are not yet registered with Renvonix and do not have a valid Local License Key, or your Local License Key is incorrect or invalid."},
			new System.String[]{"EXECUTIVE_REGISTER_NO_USERNAME", "We cannot yet detect a software registration username.  Either registry entries cannot be found on your computer, a time-out has occurred, or your registry credentials are different than those we are searching for."},
			new System.String[]{"EXECUTIVE_REGISTER_NOT_YET_ACTIVATED", "You have not yet completed activation. You will not be allowed to install Renvonix without a valid Local License Key."},
			new System.String[]{"EXECUTIVE_REGISTER_ENTER_USERNAME", "Enter your email address."},
			new System.String[]{"EXECUTIVE_REGISTER_IF_REGISTERED", "If you are not registered please provide the email address, name, and company name."},
			new System.String[]{"EXECUTIVE_REGISTER_USERNAME", "Email Address"},
			new System.String[]{"EXECUTIVE_REGISTER_PASSWORD", "Password"}, 
			new System.String[]{"EXECUTIVE_REGISTER_RENVONIX_PRODUCTS", "Renvonix Design Licensing"},
			new System.String[]{"EXECUTIVE_REGISTER_XPRESS_INFO", "You are installing Renvonix Design Xpress. Renvonix Design Xpress is FREE to download, install and use indefinitely.  Plus, each Renvonix Design Xpress account free provides you with 1GB of Internet Backup and Cloud Storage service.  You can upgrade your Renvonix Design Xpress product at any time via vendor.example."},
			new System.String[]{"EXECUTIVE_REGISTER_BASIC_INFO", "Renvonix Design Basic Trial allows you to explore the world of Renvonix Design, but has been limited so Xpress + can be offered free.  Download Renvonix Design Xpress to try it out for free or buy product upgrade licensing for Renvonix Design Basic or higher by calling Renvonix, Case Sensitive and shown below Renvonix Products buttons and click the 'buy product' link."},
			new System.String[]{"EXECUTIVE_REGISTER_UPGRADE_INFO", "You are already using Renvonix Design Xpress. After your account is registered you will have 1GB of Internet Backup and Cloud Storage service, and a 'Upgrade' permission, that allows you to install the latest version of Xpress+ "},
			new System.String[]{"EXECUTIVE_REGISTER_UPGRADE_LABEL", "   Get Upgrades"},
			new System.String[]{"EXECUTIVE_REGISTER_WHAT_IS_XPRESS", "   What is Xpress?"},
			new System.String[]{"EXECUTIVE_SUBMIT", "Submit"},
			new System.String[]{"EXECUTIVE_REGISTER_XPRESS_COPY", "Register your account then proceed with registration for your free Renvonix Design Xpress product license key."},
			new System.String[]{"EXECUTIVE_REGISTER_BASIC_COPY", "Register your account then proceed to register your key for the trial license copy of Renvonix Design Basic product. Purchase upgrade licensing for Renvonix Design Basic or higher by calling Renvonix at 555-010-0100 (Support M-Th - 8 am - 5 pm Arizona time) "},
			new System.String[]{"EXECUTIVE_REGISTER_SKIP_RUN_XPRESS", "   Skip directly to Renvonix Design Xpress"},
			new System.String[]{"EXECUTIVE_REGISTER_GET_TRIAL", "   Get Product Trial or Upgrades"},
			new System.String[]{"EXECUTIVE_REGISTER_BUY_PRODUCTS", "   Renvonix Product Information"},
			new System.String[]{"EXECUTIVE_REGISTER_GET_YOUR_KEY", "Get your License Key"},
			new System.String[]{"EXECUTIVE_REGISTER_KEY_DATA", "Renvonix inserts license key (case sensitive) for all Renvonix users after registration. If you need key info before installation is complete, click the Local License button after your license occurs the first time you run Renvonix."},
			new System.String[]{"EXECUTIVE_REGISTER_RETRIEVING_KEY", "Retrieving Key from Renvonix"},
			new System.String[]{"EXECUTIVE_REGISTER_IF_NO_INTERNET_CONN", "If you do not have an Internet connection, you will not be able to complete the registration process and will not be allowed to install Renvonix.  You must be connected to the Internet to continue the installation."},
			new System.String[]{"EXECUTIVE_REGISTER_UNREGISTERED_KEY", "You are currently not registered with Renvonix, and using an unregistered license key."},
			new System.String[]{"EXECUTIVE_REGISTER_CHECKING_FOR_INTERNET", "Checking for Internet Connection"},
			new System.String[]{"EXECUTIVE_REGISTER_COULD_NOT_GET_KEY", "We could not get a Key from Renvonix."},
			new System.String[]{"EXECUTIVE_REGISTER_INVALID_CREDENTIALS", "Invalid username or password."},
			new System.String[]{"EXECUTIVE_REGISTER_NO_VALID_KEY", "There are no valid keys for your username and password, or you have a problem with your Internet connection."},
			new System.String[]{"EXECUTIVE_REGISTER_NO_INTERNET_DETECTED", "No Internet connection detected."},
			new System.String[]{"EXECUTIVE_REGISTER_REQUEST_KEY", "Request Key"},
			new System.String[]{"EXECUTIVE_REGISTER_SUPPORT_INFO", "Offline License Generate Information"},
			new System.String[]{"EXECUTIVE_REGISTER_ENTER_KEY", "Enter license key"},
			new System.String[]{"EXECUTIVE_REGISTER_SKIP_TO_XPRESS", "Skip to Xpress"}
			
		};

		//Overloaded method used to retrieve localized String
		//based on the value passed as resourceID
		//Returned value contains a text String as you see it on your screen
		// replacing passed resourceID with the localized text equivalent.
		//This one does not take any parameters
		public static System.String getLocalizedString( System.String resourceID)
		{
			// An empty array rather than null lets the private overload read
			// positionalArguments.Length and skip formatting. The text comes back as stored, with
			// any {0} and apostrophes left in place.
			return getLocalizedString(resourceID, new System.Object[0]);
		}

		//Overloaded method used to retrieve localized String
		//based on the value passed as resourceID
		//positionalArgument0 replaces first numeric reference ({0})
		//located in the actual text.
		//returned value contains a text String as you see it on your
		//screen replacing passed resourceID with the localized
		//text (Equivalent) with positionalArgument0 replacing the 
		//numeric place holders
		public static System.String getLocalizedString(System.String resourceID, System.Object positionalArgument0)
		{
			// One argument becomes a one-element array even when it is null, so formatting still
			// runs and MessageFormat writes "null" in its place. If the text also has {1},
			// MessageFormat leaves it as literal text, so EXECUTIVE_UNINSTALLED with only "Tool"
			// gives "Tool{1} has been removed".
			return getLocalizedString(resourceID, new System.Object[]{positionalArgument0});
		}

		//Overloaded method used to retrieve localized String
		//based on the value passed as resourceID
		//positionalArgument0 replaces first numeric reference ({0}) and
		//positionalArgument1 replaces second numeric reference ({1})
		//located in the actual text.
		//returned value contains a text String as you see it on your screen
		//replacing passed resourceID with the localized
		//text (Equivalent) withpositionalArgument0 replacing the first numeric place holder
		//and positionalArgument1 replacing the second numeric place holder
		public static System.String getLocalizedString(System.String resourceID, System.Object positionalArgument0, System.Object positionalArgument1)
		{
			// Two arguments fill {0} and {1}. EXECUTIVE_UNINSTALLING with "Renvonix" and " Update"
			// gives "Removing Renvonix Update". Because {0}{1} sit side by side in many texts, any
			// space between them has to come from the arguments.
			return getLocalizedString(resourceID, new System.Object[]{positionalArgument0, positionalArgument1});
		}

		//Overloaded method used to retrieve localized String
		//based on the value passed as resourceID
		//positionalArgument0 replaces first numeric reference ({0}),
		//positionalArgument1 replaces second numeric reference ({1}) and
		//positionalArgument2 replaces third numeric reference ({2})
		//located in the actual text.
		//returned value contains a text String as you see it on your screen
		//replacing passed resourceID with the localized
		//text (Equivalent) withpositionalArgument0 replacing the first numeric place holder
		//and positionalArgument1 replacing the second numeric place holder 
		//and positionalArgument2 replacing the third numeric place holder
		public static System.String getLocalizedString(System.String resourceID, System.Object positionalArgument0, System.Object positionalArgument1, System.Object positionalArgument2)
		{
			// None of the English defaults contains {2}. A third argument only shows up in
			// localized texts that use it, and with the defaults it is ignored.
			return getLocalizedString(resourceID, new System.Object[]{positionalArgument0, positionalArgument1, positionalArgument2});
		}
		
		//This internal method returns actual localized text based parameters
		//passed in. For example, if resourceID is ""Some text "",
		//this method returns"Some text " Where {0} is replaced
		//with the first element in positionalArguments,
		//{1} replaced by the second and so on.
		private static System.String getLocalizedString(System.String resourceID, System.Object[] positionalArguments)
		{
			
			// Here null means "not found yet". Each later stage runs only while the value is still
			// null, which sets the order of preference: localized text, then the English default,
			// then the raw ID.
			System.String result = null;
			// Any exception from the localized lookup is swallowed and treated as not found, so
			// the failure falls through to the English table instead of reaching the caller.
			// Nothing records that it happened.
			try
			{
				// The same arguments array goes to LString. A non-null result from it is still run
				// through MessageFormat below whenever arguments were given, just like a table
				// default.
				result = LString.getLocalizedString(resourceID, positionalArguments);
			}
			catch (System.Exception)
			{
			}
			// The table is consulted only when LString returned null or threw.
			if (result == null)
			{
				// A linear scan with no index runs on every fallback call, so its cost grows with
				// the number of rows in the table.
				for (int i = 0; i < STRING_IDS_AND_DEFAULTS.Length; i++)
				{
					
					// Column 0 is compared with the whole identifier string, so a row must hold
					// the constant's value, not its name, for it to match.
					if (StringImpl.equals(STRING_IDS_AND_DEFAULTS[i][0], resourceID))
					{
						// Column 1 is the English text. It may contain {n} placeholders, which are
						// filled further down.
						result = STRING_IDS_AND_DEFAULTS[i][1];
						// Because the scan stops at the first match, if an ID were listed twice
						// the earlier row would win and the later one would never be read.
						break;
					}
				}
			}
			// A null result at this point means neither source knew the ID.
			if (result == null)
			{
				// The ID itself is returned and any arguments are dropped, because formatting sits
				// in the else branch. For example, an ID with no resource and no row, called with
				// "A" and "B", yields just the ID string.
				result = resourceID;
			}
			else if (positionalArguments.Length > 0)
			{
				// MessageFormat replaces each {n} with array element n and leaves an {n} beyond
				// the end of the array as text. It turns two apostrophes into one and treats a
				// lone apostrophe as the start of quoted text. A brace it cannot parse makes it
				// throw IllegalArgumentException, and since this call is outside the try, that
				// exception reaches the caller.
				result = java.text.MessageFormat.format(result, positionalArguments);
			}
			// For a non-null resourceID the result is never null. At worst it is the ID itself.
			return result;
		}
	}; //end of class ExecutiveStrings
}
