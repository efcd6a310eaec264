/*
 * Gives engineering code a scene's selection filters, listener context, rollover helper, adapter
 * selector and owning editor, and lets that code set the viewpoint.
 */
using com.renvonix.collaboration;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// Summary description for ISceneProvider.
	/// </summary>
	public interface ISceneProvider
	{
		AdapterSelector getAdapterSelector();

		GeometryListenerContext getListenerContext();

		int getSelectionFilter();

		Sequence getSelectionFilters();
	
		IEngineeringWorkspaceEditor getBrowser();
	
		RolloverHelper getRolloverHelper();
	
		void setSelectionFilter(int filter);
	
		void setViewPoint(ViewPoint @event, bool force);
	
		/// <summary>
		/// Same as the two-argument form, with an added flag for animating the change.
		/// </summary>
		void setViewPoint(ViewPoint @event, bool force, bool animate);
	
		void startChangingView();
	
		/// <summary>
		/// This overload takes whether detail may be reduced while the view is changing.
		/// </summary>
		void startChangingView(bool allowDetailReduction);
	
		void stopChangingView();
	}
}
