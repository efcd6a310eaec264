using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.client; /* PartApplicationWindow */
using com.renvonix.client; /* IMouseMoveObserver */
using com.renvonix.client; /* IMouseDownObserver */
using com.renvonix.client; /* IMouseUpObserver */
using com.renvonix.client; /* IMouseDragFinishedObserver */
using com.renvonix.client; /* IMouseDragCancelledObserver */
using com.renvonix.client; /* MouseData */
using com.renvonix.client; /* SketchSelection */
using com.renvonix.client; /* SketchSelectionSequence */
using com.renvonix.client; /* MouseEdgeSelection */
using com.renvonix.client; /* CustomBusyBody */
using com.renvonix.utils;

namespace com.renvonix.engineering.client
{
	/// <summary>
	/// Used when a SketchConstraintSession is needed but we don't care
	/// about any of the event-handling functionality of the session.
	/// </summary>

	[JavaInterface]
	public interface ISketchConstraintContext
	{

		/// <summary>
		/// Gives access to a sketch constraint session without its mouse and selection event
		/// handling, for callers that only need the constraint data.
		/// </summary>
		ISketchConstraintSession getSketchConstraintSession ();
	}
}
