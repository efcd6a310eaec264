using System;
using java;

namespace com.renvonix.executive.setup
{
	
	/// <summary> ISetupInternal provides a set of features available to newer extensions,
	/// features that are not in the ISetup interface defined in earlier
	/// releases.
	/// </summary>
	public interface ISetupInternal
	{
		/// <summary> Constant which indicates which version of Renvonix Executive is 
		/// required by the lates version of the setup.
		/// </summary>
		public const int REQURIED_EXECUTIVE_VERSION = 14;
		
		/// <summary> Language setting. Used to persist. Must not contain _. </summary>
		public const System.String LANGUAGE_TAG = "lang_name_";
		
		/// <summary> The resources file extension .</summary>
		public const System.String RESOURCES_EXTENSION = ".resources";
		
		/// <summary> The string resources file base name .</summary>
		public const System.String STRING_RESOURCES_BASE_NAME = "ObnoFen";
		
		/// <summary> Setup notes update key .</summary>
		public const System.String PROPERTY_SETUP_UPDATE_NOTES = "SetupUpdateNotes";
		
		/// <summary> Constant which refers to the "pending language list" key.
		/// (i.e. the list of languages that will be applied after shutdown)
		/// </summary>
		public const System.String PROPERTY_LANGUAGE_PENDING_LIST = "LanguagePendingList";
		
		/// <summary>
		/// Button values are distinct bits so several can be ORed into the buttons mask; accept,
		/// cancel and close each name one button.
		/// </summary>
		public const int BUTTON_RETRY = 1;
		public const int BUTTON_CANCEL = 2;
		public const int BUTTON_CONTINUE = 4;
		public const int BUTTON_YES = 8;
		public const int BUTTON_NO = 16;
		public const int BUTTON_OK = 32;
		public const int BUTTON_EXIT = 64;
		
		
		void  addToRunOnce(System.String name, System.String value);
		void  displayFullProgress(System.String message, IOnCancel onCancel);
		/// <summary>
		/// Returns the button the user picked, one of the BUTTON_ flags.
		/// </summary>
		int displayMessage(System.String message, int buttons, int acceptButton, int cancelButton, int closeButton);
		int displayMessageWithList(System.String message, java.util.Vector list, int buttons, int acceptButton, int cancelButton, int closeButton);
		void  displaySimpleProgress(System.String message, IOnCancel onCancel);
		void  enableCancel(bool enable);
		Executive getExecutive();
		ExecutiveDatabase getDatabase();
		System.String getResourceDirPath();
		bool haveAdministrativePrivileges();
		bool is9x();
		bool isPatchingFromCD();
		/// <summary>
		/// Only records that a reboot is needed; the flag marks whether it applies just to Windows
		/// 9x.
		/// </summary>
		void  noteRebootNeeded(bool is9xSpecific);
		void  noteUserDeclinedUpdate();
		void  updateOverallProgress(System.String message, int percent);
	}
}
