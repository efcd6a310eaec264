/*
 * Extends the general user interface with setup-specific progress displays and prompts. Each
 * prompt takes a default response and returns a boolean.
 */
using System;
using com.renvonix.executive;
using java;

namespace com.renvonix.executive.setup
{
	
	public interface ISetupUserInterface:IUserInterface
	{
		void  displayFullProgress(System.String message, bool enableCancel);
		void  enableCancel(bool enableCancel);
		void  displaySimpleProgress(System.String message);
		bool promptUserForYesNo(System.String question, bool defaultResponse);
		/// <summary>
		/// File names arrive as a plain object array, passed with a separate header and question.
		/// </summary>
		bool promptUserForDeletingZapFiles(System.Object[] zapFileNames, System.String messageHeader, System.String question, bool defaultResponse);
		bool promptUserForClosingRenvonix(System.String message, bool defaultResponse);
		bool promptUserForReboot(System.String message, bool defaultResponse);
	}
}
