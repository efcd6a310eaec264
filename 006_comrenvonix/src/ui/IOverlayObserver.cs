/*
 * For a StandardOverlay, pairs a can-enable query with a handler for each of OK, Cancel, Apply,
 * cancel-and-stay, auto apply and Refresh.
 */
namespace com.renvonix.ui
{
	public interface IOverlayObserver
	{
		bool canEnableOk(StandardOverlay overlay);

		bool processOk(StandardOverlay overlay);

		bool canEnableCancel(StandardOverlay overlay);

		void processCancel(StandardOverlay overlay);

		bool canEnableApply(StandardOverlay overlay);

		bool processApply(StandardOverlay overlay);

		bool canEnableCancelStay(StandardOverlay overlay);

		void processCancelStay(StandardOverlay overlay);

		bool canEnableAutoApply(StandardOverlay overlay);

		/// <summary>
		/// Unlike the other handlers, this one takes the auto-apply flag instead of the overlay.
		/// </summary>
		void processAutoApply(bool autoapply);

		bool canEnableRefresh(StandardOverlay overlay);

		void processRefresh(StandardOverlay overlay);
	}
}
