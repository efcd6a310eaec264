using com.renvonix.collaboration;
using com.renvonix.design.client;
using com.renvonix.design.ui;

namespace com.renvonix.design.app
{
	/// <summary>
	/// This interface has been created to remove the (incorrect) implicit dependency on DesignApp
	/// that would be created by passing a design scene object when an instance of DesignApp is
	/// required. Consider this to be a stopgap until a more permanent solution is put in-place.
	/// </summary>
	public interface IDesignSceneOwner
	{
		/// <summary>
		/// Lets scene code reach its owner without depending on the concrete app class.
		/// </summary>
		DesignContext     getContext();
		DesignSceneViewer getActiveSceneViewer();
		bool isOrientationDialogShowing();
		bool isRotationDialogShowing();
		void showOrientationDialog(bool show);
		void showRotationDialog(bool show);
		/// <summary>
		/// force requests the view point change even when it may match the current one.
		/// </summary>
		void setViewPoint(ViewPoint @event, bool force);
	}
}
