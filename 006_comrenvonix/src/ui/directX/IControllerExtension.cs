using System;
using com.renvonix.utils;

namespace com.renvonix.ui.directX
{
	/// <summary>
	/// Summary description for IControllerExtension.
	/// </summary>
	public interface IControllerExtension
	{
		/// <summary>
		/// Each controller is tied to a handle: initialize it with one, close it with the same one.
		/// </summary>
		void close( int handle );
		
		/// <summary>
		/// Check availability before calling initializeController.
		/// </summary>
		bool isControllerAvailable();
		
		/// <summary>
		/// Returns a success flag for the initialization.
		/// </summary>
		bool initializeController( int handle, String windowName );
		/// <summary>
		/// Returns true when the controller took the canvas window message.
		/// </summary>
		bool handleMessage( GeometryCanvas sender, com.ms.wfc.app.Message message );
	}
}
