/*
 * Gives tutorial code the browser and the current Tutorial. It lets that code initialize
 * tutorials, open one, report a state change and set the adapter selector.
 */
using com.renvonix.tutorial.client;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.tutorial.ui
{
	/// <summary>
	/// Summary description for TutorialProvider.
	/// </summary>
	public interface ITutorialProvider
	{
		StandardBrowser getBrowser();
	
		Tutorial getTutorial();
	
		void initializeTutorials();
	
		void noteStateChange();
	
		void openTutorial(Tutorial tutorial);
	
		void setSelector(AdapterSelector selector);
	}
}
