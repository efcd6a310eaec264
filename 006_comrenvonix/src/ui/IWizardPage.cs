using System;
using java.util;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for WizardPage.
	/// </summary>
	public interface IWizardPage
	{
		/// <summary>
		/// giveUserFeedback controls whether validation failures are reported to the user.
		/// </summary>
		bool validateData(bool giveUserFeedback);
		// Commit the user supplied data back to our object model
		void    saveData();
	
		// Name for this page
		String  getName();
	
		// Description for this page
		String  getDescription();
	
		// This is called when the page becomes the current page.
		void    activate();
	
		// Called when the next or back button is invoked from the
		// wizard or when Finish is invoked. 
		void    deactivate();
	
		/// <summary>
		/// Observers registered here receive notifyObservers calls.
		/// </summary>
		void addObserver(Observer observer);
	
		void deleteObserver(Observer observer);
	
		void notifyObservers();
	}
}
