using System;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	/// <summary> The user interface requires the following methods.  The interface may optionally
	///           implement other methods, if the executive takes advantage of them.
	/// 
	/// </summary>
	[JavaInterface]public interface IUserInterface
	{
		/// <summary>
		/// Progress displays take a cancel handler, which may be null when the operation can't be
		/// cancelled.
		/// </summary>
		void  displayFullProgress(String/*!!Ljava/lang/String;!!*/ message, IOnCancel onCancel);
		/// <summary>
		/// buttonIDs selects which buttons are shown. acceptButton and cancelButton map the Enter
		/// and Escape keys. closeResult is returned when the window is closed without a button.
		/// </summary>
		int/*!!I!!*/ displayMessage(String/*!!Ljava/lang/String;!!*/ message, int/*!!I!!*/ buttonIDs, int/*!!I!!*/ acceptButton, int/*!!I!!*/ cancelButton, int/*!!I!!*/ closeResult);
		int/*!!I!!*/ displayMessageWithList(String/*!!Ljava/lang/String;!!*/ message, java.util.Vector/*!!Ljava/util/Vector;!!*/ list, int/*!!I!!*/ buttonIDs, int/*!!I!!*/ acceptButton, int/*!!I!!*/ cancelButton, int/*!!I!!*/ closeResult);
		/// <summary>
		/// optionInOut is a one-element-style array used both to pass in the initial selection and
		/// to return the chosen one.
		/// </summary>
		int/*!!I!!*/ displayMessageWithListOptions(String/*!!Ljava/lang/String;!!*/ message, String/*!!Ljava/lang/String;!!*/[] options, String/*!!Ljava/lang/String;!!*/[] descriptions, int/*!!I!![]!!*/[] optionInOut, int/*!!I!!*/ buttonIDs, int/*!!I!!*/ acceptButton, int/*!!I!!*/ cancelButton, int/*!!I!!*/ closeResult);
		/// <summary>
		/// optionOut returns the state of the check box. The true and false messages go with its
		/// two states.
		/// </summary>
		int/*!!I!!*/ displayMessageWithCheckOption(String/*!!Ljava/lang/String;!!*/ message, String/*!!Ljava/lang/String;!!*/ optionText, String/*!!Ljava/lang/String;!!*/ optTrueMessage, String/*!!Ljava/lang/String;!!*/ optFalseMessage, bool/*!!Z!![]!!*/[] optionOut, int/*!!I!!*/ buttonIDs, int/*!!I!!*/ acceptButton, int/*!!I!!*/ cancelButton, int/*!!I!!*/ closeResult);
		int/*!!I!!*/ displayMessageWithRadioOptions(String/*!!Ljava/lang/String;!!*/ message, String/*!!Ljava/lang/String;!!*/[] options, String/*!!Ljava/lang/String;!!*/[] descriptions, int/*!!I!![]!!*/[] optionInOut, int/*!!I!!*/ buttonIDs, int/*!!I!!*/ acceptButton, int/*!!I!!*/ cancelButton, int/*!!I!!*/ closeResult);
		void  displaySimpleProgress(String/*!!Ljava/lang/String;!!*/ message, IOnCancel onCancel);
		void  enableCancel(bool/*!!Z!!*/ enable);
		bool/*!!Z!!*/ isCancelled();
		/// <summary>
		/// percent is a completion figure, and each of the two update methods drives its own
		/// progress bar.
		/// </summary>
		void  updateCurrentProgress(String/*!!Ljava/lang/String;!!*/ message, int/*!!I!!*/ percent);
		void  updateOverallProgress(String/*!!Ljava/lang/String;!!*/ message, int/*!!I!!*/ percent);
	}
}
