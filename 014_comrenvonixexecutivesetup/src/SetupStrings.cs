/*
 * Turns a resource ID and up to three positional arguments into display text. Every public
 * overload packs its arguments into an array and calls the private worker. The worker first asks a
 * localization class for the text through reflection, then falls back to a built-in table of IDs
 * and default texts, and finally to the ID itself. Text that was found goes through
 * java.text.MessageFormat only when arguments were given. The public constants hold the IDs, each
 * spelled exactly like its own name.
 */
using System;

namespace com.renvonix.executive.setup
{
	public class SetupStrings
	{
		/// <summary>
		/// Passes an empty array, so the looked-up text comes back unformatted; texts with
		/// apostrophes, such as the SETUP_DONT_SHOW_NOTICE default, keep them only on this path,
		/// since MessageFormat treats a single quote as a quote mark.
		/// </summary>
		public static string getLocalizedString(string resourceID)
		{
			return SetupStrings.getLocalizedString(resourceID, new object[0]);
		}

		/// <summary>
		/// Fills {0}; for example SETUP_KILABYTES with 512 yields 512 kB from the default table.
		/// </summary>
		public static string getLocalizedString(string resourceID, object positionalArgument0)
		{
			string localizedString=SetupStrings.getLocalizedString(resourceID, new object[1]
			{
				positionalArgument0
			});
			return localizedString;
		}

		/// <summary>
		/// Fills {0} and {1}, the two placeholders that SETUP_COULD_NOT_OVERWRITE_FILE,
		/// SETUP_ERROR_RESTART and SETUP_NEED_TO_REBOOT use.
		/// </summary>
		public static string getLocalizedString(string resourceID, object positionalArgument0, object positionalArgument1)
		{
			object[] arguments=new object[2];
			arguments[0]=positionalArgument0;
			arguments[1]=positionalArgument1;
			return SetupStrings.getLocalizedString(resourceID, arguments);
		}

		/// <summary>
		/// Fills {0} through {2}; SETUP_DOWNLOADING with a.cab, 3 and 10 yields a.cab :  [3/10]
		/// from the default text.
		/// </summary>
		public static string getLocalizedString(string resourceID, object positionalArgument0, object positionalArgument1, object positionalArgument2)
		{
			object[] arguments=new object[3];
			arguments[0]=positionalArgument0;
			arguments[1]=positionalArgument1;
			arguments[2]=positionalArgument2;
			return SetupStrings.getLocalizedString(resourceID, arguments);
		}

		/// <summary>
		/// Resolves the text in three steps, each tried only when the one before left it null: the
		/// reflective lookup, the default table, then the ID itself.
		/// </summary>
		private static string getLocalizedString(string resourceID, object[] positionalArguments)
		{
			string localizedString=null;
			try
			{
				// The class is loaded by name at run time, so this code needs no compile-time
				// reference to it; if the class is absent, forName throws and the catch moves on
				// to the table.
				java.lang.Class stringClass=java.lang.Class.forName("com.renvonix.executive.locale.LString");
				string methodName="getLocalizedString";
				java.lang.Class[] parameterTypes=new java.lang.Class[2];
				parameterTypes[0]=java.lang.Class.FromType(typeof(string));
				parameterTypes[1]=java.lang.Class.FromType(typeof(object[]));
				// invoke is given no target object, so only a public static method with a string
				// and an object array parameter can succeed.
				java.lang.reflect.Method method=stringClass.getMethod(methodName, parameterTypes);
				object[] invokeArguments=new object[2];
				invokeArguments[0]=resourceID;
				invokeArguments[1]=positionalArguments;
				// A result that is not a string makes this cast throw, which the catch treats like
				// any other lookup failure.
				localizedString=(string)method.invoke(null, invokeArguments);
			}
			catch (System.Exception ex)
			{
				// Every failure of the reflective lookup ends here; the exception is wrapped but
				// not rethrown, and localizedString stays null so the table is used.
				java.lang.Throwable ex2=com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			}
			if (localizedString == null)
			{
				// Scans the rows in order, comparing IDs exactly with case significant; the first
				// matching row wins.
				for (int i=0; i<SetupStrings.STRING_IDS_AND_DEFAULTS.Length; i++)
				{
					if (com.ms.vjsharp.lang.StringImpl.equals(SetupStrings.STRING_IDS_AND_DEFAULTS[i][0], resourceID))
					{
						localizedString=SetupStrings.STRING_IDS_AND_DEFAULTS[i][1];
						break;
					}
				}
			}
			if (localizedString == null)
			{
				// An ID found nowhere comes back as the ID text itself and is never formatted,
				// even when arguments were passed.
				localizedString=resourceID;
			}
			else
			{
				// With no arguments, braces and apostrophes in the text are returned exactly as
				// written.
				if (positionalArguments.Length != 0)
				{
					// MessageFormat replaces each {n} with the n-th argument and formats numbers
					// for the default locale, so a large number may gain grouping separators;
					// single quotes in the text act as quoting here.
					localizedString=java.text.MessageFormat.format(localizedString, positionalArguments);
				}
			}
			return localizedString;
		}

		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		public SetupStrings()
		{
		}

		/// <summary>
		/// The EXECUTIVE_ IDs cover the application name, common dialog buttons and startup
		/// progress text; none of their defaults contains a placeholder.
		/// </summary>
		public const string EXECUTIVE_APP_NAME="EXECUTIVE_APP_NAME";

		public const string EXECUTIVE_BUTTON_TEXT_OK="EXECUTIVE_BUTTON_TEXT_OK";

		public const string EXECUTIVE_BUTTON_TEXT_CANCEL="EXECUTIVE_BUTTON_TEXT_CANCEL";

		public const string EXECUTIVE_BUTTON_TEXT_RETRY="EXECUTIVE_BUTTON_TEXT_RETRY";

		public const string EXECUTIVE_BUTTON_TEXT_CONTINUE="EXECUTIVE_BUTTON_TEXT_CONTINUE";

		public const string EXECUTIVE_BUTTON_TEXT_EXIT="EXECUTIVE_BUTTON_TEXT_EXIT";

		public const string EXECUTIVE_STARTING="EXECUTIVE_STARTING";

		public const string EXECUTIVE_CHECKING_FOR_UPDATES="EXECUTIVE_CHECKING_FOR_UPDATES";

		public const string SETUP_INVALID_LICENSE_KEY="SETUP_INVALID_LICENSE_KEY";

		public const string SETUP_FAILED_TO_INSTALL_APP="SETUP_FAILED_TO_INSTALL_APP";

		/// <summary>
		/// Takes one argument, the file name placed at {0}.
		/// </summary>
		public const string SETUP_COULD_NOT_CREATE_FILE="SETUP_COULD_NOT_CREATE_FILE";

		/// <summary>
		/// Takes two arguments: {0} is the file that could not be replaced and {1} is where its
		/// replacement lies.
		/// </summary>
		public const string SETUP_COULD_NOT_OVERWRITE_FILE="SETUP_COULD_NOT_OVERWRITE_FILE";

		/// <summary>
		/// Each IS_ADMIN and NOT_ADMIN pair shares its placeholders and differs only in the advice
		/// text. The download pair places an error text at {0} and the download source at {1}. The
		/// extract pair takes only a file at {0}.
		/// </summary>
		public const string SETUP_ERROR_DOWNLOAD_IS_ADMIN="SETUP_ERROR_DOWNLOAD_IS_ADMIN";

		public const string SETUP_ERROR_DOWNLOAD_NOT_ADMIN="SETUP_ERROR_DOWNLOAD_NOT_ADMIN";

		public const string SETUP_ERROR_EXTRACT_IS_ADMIN="SETUP_ERROR_EXTRACT_IS_ADMIN";

		public const string SETUP_ERROR_EXTRACT_NOT_ADMIN="SETUP_ERROR_EXTRACT_NOT_ADMIN";

		/// <summary>
		/// {0} fills the whole first line and {1} follows Please restart.
		/// </summary>
		public const string SETUP_ERROR_RESTART="SETUP_ERROR_RESTART";

		public const string SETUP_REMOVING="SETUP_REMOVING";

		public const string SETUP_DONT_SHOW_NOTICE="SETUP_DONT_SHOW_NOTICE";

		/// <summary>
		/// The server prefix ends in a colon and a space, and the denied suffix starts with a
		/// space, so both are fragments meant to surround or follow other text.
		/// </summary>
		public const string SETUP_UPDATE_DENIED_SERVER_PREFIX="SETUP_UPDATE_DENIED_SERVER_PREFIX";

		public const string SETUP_UPDATE_DENIED_LICENSE_MISSING_OR_EXPIRED="SETUP_UPDATE_DENIED_LICENSE_MISSING_OR_EXPIRED";

		public const string SETUP_UPDATE_DENIED_LICENSE_RESTRICTION="SETUP_UPDATE_DENIED_LICENSE_RESTRICTION";

		public const string SETUP_CLIENT_SERVER_INCOMPATIBLE="SETUP_CLIENT_SERVER_INCOMPATIBLE";

		public const string SETUP_UPDATE_DENIED_SUFFIX="SETUP_UPDATE_DENIED_SUFFIX";

		public const string SETUP_ERROR_CONNECTING="SETUP_ERROR_CONNECTING";

		public const string SETUP_NEED_TO_REBOOT="SETUP_NEED_TO_REBOOT";

		public const string SETUP_REBOOT_FAILED="SETUP_REBOOT_FAILED";

		/// <summary>
		/// The prefix ends in a space and the suffix is a lone period, so a version string placed
		/// between them completes the sentence.
		/// </summary>
		public const string SETUP_NEW_VERSION_AVAILABLE_PREFIX="SETUP_NEW_VERSION_AVAILABLE_PREFIX";

		public const string SETUP_NEW_VERSION_AVAILABLE_SUFFIX="SETUP_NEW_VERSION_AVAILABLE_SUFFIX";

		/// <summary>
		/// The table also holds SETUP_ZAP_PROMPT and SETUP_ZAP_FOLDER rows that have no constant
		/// here; they can be requested only by their literal IDs.
		/// </summary>
		public const string SETUP_REMOVE_ZAPS="SETUP_REMOVE_ZAPS";

		public const string SETUP_RUNNING="SETUP_RUNNING";

		public const string SETUP_SETUP="SETUP_SETUP";

		public const string SETUP_REGISTERING="SETUP_REGISTERING";

		public const string SETUP_UNINSTALL="SETUP_UNINSTALL";

		public const string SETUP_UNINSTALLING="SETUP_UNINSTALLING";

		public const string SETUP_DOWNLOADING="SETUP_DOWNLOADING";

		public const string SETUP_EXTRACTING="SETUP_EXTRACTING";

		/// <summary>
		/// Both wrap a single number at {0}.
		/// </summary>
		public const string SETUP_KILABYTES="SETUP_KILABYTES";

		public const string SETUP_MEGABYTES="SETUP_MEGABYTES";

		public const string SETUP_LOW_SPACE="SETUP_LOW_SPACE";

		public const string SETUP_NEW_LANGUAGE_AVAILABLE="SETUP_NEW_LANGUAGE_AVAILABLE";

		/// <summary>
		/// No placeholders; like the OS messages below, it is meant for the zero-argument overload.
		/// </summary>
		public const string SETUP_VALREVO_IN_USE="SETUP_VALREVO_IN_USE";

		/// <summary>
		/// Several of these defaults quote button names in single quotes, such as 'OK', which
		/// survive only when the text is requested without arguments.
		/// </summary>
		public const string SETUP_INVALID_OS_NT="SETUP_INVALID_OS_NT";

		public const string SETUP_INVALID_OS_WIN98="SETUP_INVALID_OS_WIN98";

		public const string SETUP_INVALID_OS_WINME="SETUP_INVALID_OS_WINME";

		public const string SETUP_INVALID_DIRECTX="SETUP_INVALID_DIRECTX";

		/// <summary>
		/// The two unable-to-determine defaults end with available at and no link, and the two
		/// TO_GET_ defaults start in lower case, so each reads as a continuation of text placed
		/// after one of them.
		/// </summary>
		public const string SETUP_PDFCREATOR_NOTEXISTS="SETUP_PDFCREATOR_NOTEXISTS";

		public const string SETUP_INVALID_DIRECTX_CD="SETUP_INVALID_DIRECTX_CD";

		public const string SETUP_TO_GET_DIRECTX_MSG="SETUP_TO_GET_DIRECTX_MSG";

		public const string SETUP_TO_GET_PDFCREATOR_MSG="SETUP_TO_GET_PDFCREATOR_MSG";

		public const string SETUP_INVALID_OS_NT_CD="SETUP_INVALID_OS_NT_CD";

		public const string SETUP_INVALID_OS_WIN98_CD="SETUP_INVALID_OS_WIN98_CD";

		public const string SETUP_INVALID_OS_WINME_CD="SETUP_INVALID_OS_WINME_CD";

		/// <summary>
		/// Both language-update defaults tell the user to select Continue, which matches the
		/// default text of EXECUTIVE_BUTTON_TEXT_CONTINUE.
		/// </summary>
		public const string SETUP_PENDING_LANGUAGES="SETUP_PENDING_LANGUAGES";

		public const string SETUP_NEW_LANGUAGE_UPDATE_NOT_ADMIN="SETUP_NEW_LANGUAGE_UPDATE_NOT_ADMIN";

		/// <summary>
		/// Rows of ID and default text, used only when the reflective lookup yields nothing;
		/// because rows are searched in order, a repeated ID would be shadowed by its earlier row.
		/// </summary>
		private static string[][] STRING_IDS_AND_DEFAULTS=new string[][]
		{
			new string[]
			{
				"EXECUTIVE_APP_NAME",
				"Renvonix eXecutive"
			},
			new string[]
			{
				"EXECUTIVE_STARTING",
				"Starting..."
			},
			new string[]
			{
				"EXECUTIVE_CHECKING_FOR_UPDATES",
				"Checking for updates..."
			},
			new string[]
			{
				"EXECUTIVE_BUTTON_TEXT_OK",
				"OK"
			},
			new string[]
			{
				"EXECUTIVE_BUTTON_TEXT_CANCEL",
				"Cancel"
			},
			new string[]
			{
				"EXECUTIVE_BUTTON_TEXT_RETRY",
				"Retry"
			},
			new string[]
			{
				"EXECUTIVE_BUTTON_TEXT_CONTINUE",
				"Continue"
			},
			new string[]
			{
				"EXECUTIVE_BUTTON_TEXT_EXIT",
				"Exit"
			},
			new string[]
			{
				"SETUP_INVALID_LICENSE_KEY",
				"Invalid license key."
			},
			new string[]
			{
				"SETUP_FAILED_TO_INSTALL_APP",
				"Could not install the application"
			},
			new string[]
			{
				"SETUP_COULD_NOT_CREATE_FILE",
				"Could not create file {0}"
			},
			new string[]
			{
				"SETUP_COULD_NOT_OVERWRITE_FILE",
				"Could not overwrite file {0} because it is being used by the system. You must manually replace this file and restart. The replacement file is at {1}"
			},
			new string[]
			{
				"SETUP_ERROR_DOWNLOAD_IS_ADMIN",
				"{0}\r\nPlease check your firewall or proxy server configuration.\r\n\r\nThe error occurred while downloading a file from {1}."
			},
			new string[]
			{
				"SETUP_ERROR_DOWNLOAD_NOT_ADMIN",
				"{0}\r\nPlease check your firewall or proxy server configuration or contact your company network administrator.\r\n\r\nThe error occurred while downloading a file from {1}."
			},
			new string[]
			{
				"SETUP_ERROR_EXTRACT_IS_ADMIN",
				"Extraction of file {0} failed."
			},
			new string[]
			{
				"SETUP_ERROR_EXTRACT_NOT_ADMIN",
				"Extraction of file {0} failed. Please contact your company network administrator for help on this error."
			},
			new string[]
			{
				"SETUP_NEW_VERSION_AVAILABLE_PREFIX",
				"A new version of Renvonix Design is available. Your current version is "
			},
			new string[]
			{
				"SETUP_NEW_VERSION_AVAILABLE_SUFFIX",
				"."
			},
			new string[]
			{
				"SETUP_ERROR_RESTART",
				"{0}\r\nPlease restart {1}."
			},
			new string[]
			{
				"SETUP_REMOVING",
				"Removing..."
			},
			new string[]
			{
				"SETUP_DONT_SHOW_NOTICE",
				"Don't notify me of new versions again"
			},
			new string[]
			{
				"SETUP_UPDATE_DENIED_SERVER_PREFIX",
				"Renvonix eXecutive Server Error: "
			},
			new string[]
			{
				"SETUP_UPDATE_DENIED_LICENSE_MISSING_OR_EXPIRED",
				"An error occurred while checking for updates. Maintenance is missing or expired on your eXecutive license."
			},
			new string[]
			{
				"SETUP_UPDATE_DENIED_LICENSE_RESTRICTION",
				"An error occurred while checking for updates because of a restriction on your eXecutive license."
			},
			new string[]
			{
				"SETUP_CLIENT_SERVER_INCOMPATIBLE",
				"The eXecutive update server is incompatible with this client."
			},
			new string[]
			{
				"SETUP_UPDATE_DENIED_SUFFIX",
				" Contact your reseller for help."
			},
			new string[]
			{
				"SETUP_ERROR_CONNECTING",
				"An error occurred while connecting to the eXecutive server. Please try again later or contact your reseller"
			},
			new string[]
			{
				"SETUP_NEED_TO_REBOOT",
				"You need to restart Windows to complete the installation of {0}.\r\nPlease save your work and restart {1} after the system restarts."
			},
			new string[]
			{
				"SETUP_REBOOT_FAILED",
				"Could not initialize system for restart. Please restart the system."
			},
			new string[]
			{
				"SETUP_SETUP",
				"Setup"
			},
			new string[]
			{
				"SETUP_REGISTERING",
				"Registering ..."
			},
			new string[]
			{
				"SETUP_RUNNING",
				"Running ..."
			},
			new string[]
			{
				"SETUP_UNINSTALL",
				"Uninstall"
			},
			new string[]
			{
				"SETUP_UNINSTALLING",
				"Uninstalling ..."
			},
			new string[]
			{
				"SETUP_DOWNLOADING",
				"Downloading {0} :  [{1}/{2}]"
			},
			new string[]
			{
				"SETUP_EXTRACTING",
				"Extracting files ..."
			},
			new string[]
			{
				"SETUP_KILABYTES",
				"{0} kB"
			},
			new string[]
			{
				"SETUP_MEGABYTES",
				"{0} MB"
			},
			new string[]
			{
				"SETUP_LOW_SPACE",
				"Destination drive does not have sufficient disk space. Please remove or move some files or select a different destination drive."
			},
			new string[]
			{
				"SETUP_ZAP_PROMPT",
				"Remaining possible Renvonix eXecutive registration files:"
			},
			new string[]
			{
				"SETUP_ZAP_FOLDER",
				"Renvonix registration folder:"
			},
			new string[]
			{
				"SETUP_REMOVE_ZAPS",
				"Remove"
			},
			new string[]
			{
				"SETUP_NEW_LANGUAGE_AVAILABLE",
				"New language pack(s) available. Update now? "
			},
			new string[]
			{
				"SETUP_VALREVO_IN_USE",
				"Renvonix eXecutive did not shutdown cleanly the last time it was run. Please wait ten minutes and try connecting again."
			},
			new string[]
			{
				"SETUP_INVALID_OS_NT",
				"Renvonix eXecutive requires Windows NT / 2000 / XP to work properly. To continue with this installation anyway, click 'OK' to continue or 'Cancel' to Exit."
			},
			new string[]
			{
				"SETUP_INVALID_OS_WIN98",
				"Renvonix eXecutive works best under Windows 98. To continue with this installation anyway, click 'OK' to continue or 'Cancel' to Exit."
			},
			new string[]
			{
				"SETUP_INVALID_OS_WINME",
				"Renvonix eXecutive works best under Windows ME. To continue with this installation anyway, click 'OK' to continue or 'Cancel' to Exit."
			},
			new string[]
			{
				"SETUP_INVALID_DIRECTX",
				"Setup was unable to determine if your system currently has DirectX installed.\r\n\r\nDirectX is not required for this update to run, but we strongly recommend you install the lastest version of DirectX available at"
			},
			new string[]
			{
				"SETUP_PDFCREATOR_NOTEXISTS",
				"Setup was unable to determine if you are a PDFCreator user.\r\n\r\nPDFCreator is not required for this update to run, but we strongly recommend you install the lastest version of PDFCreator available at "
			},
			new string[]
			{
				"SETUP_INVALID_DIRECTX_CD",
				"You do not have DirectX installed on your system.\r\n\r\nDirectX is required for this update to run.\r\nPlease Install the latest version of DirectX available on the CD-ROM provided in this package.\r\n\r\nSelect \"Exit\" to install DirectX now."
			},
			new string[]
			{
				"SETUP_TO_GET_DIRECTX_MSG",
				"to download the latest version."
			},
			new string[]
			{
				"SETUP_TO_GET_PDFCREATOR_MSG",
				"and click \"OK\" to continue."
			},
			new string[]
			{
				"SETUP_INVALID_OS_NT_CD",
				"Renvonix eXecutive requires Windows NT / 2000 to work properly. Please insert your Renvonix eXecutive CD to automatically run the eXecutive Setup program.\r\n\r\nSelect \"Exit\" to quit this launch."
			},
			new string[]
			{
				"SETUP_INVALID_OS_WIN98_CD",
				"Renvonix eXecutive works best under Windows 98. Please insert your Renvonix eXecutive CD to automatically run the eXecutive Setup program.\r\n\r\nSelect \"Exit\" to quit this launch."
			},
			new string[]
			{
				"SETUP_INVALID_OS_WINME_CD",
				"Renvonix eXecutive works best under Windows ME. Please insert your Renvonix eXecutive CD to automatically run the eXecutive Setup program.\r\n\r\nSelect \"Exit\" to quit this launch."
			},
			new string[]
			{
				"SETUP_PENDING_LANGUAGES",
				"A new language update is waiting to be installed. You must install the eXecutive update now by selecting \"Continue\" before you can proceed."
			},
			new string[]
			{
				"SETUP_NEW_LANGUAGE_UPDATE_NOT_ADMIN",
				"A new language update is waiting to be installed. You must install the eXecutive update now by selecting \"Continue\" before you can proceed. If you are unsure of who to select, please contact your company network administrator."
			}
		};
	}
}
