using System;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for IOptionsPage.
	/// </summary>
	public interface IOptionsPage
	{
		/// <summary>
		/// Change-tracking contract for the page, checked through canCommit before committing.
		/// </summary>
		bool    hasChanged();
		void    cancelChanges();
		void    commitChanges();
		
		String getHelpID();
		bool    canCommit();
	}
}
