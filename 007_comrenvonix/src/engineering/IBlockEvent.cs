using com.renvonix.utils;

namespace com.renvonix.engineering
{
	/// <summary>
	/// Any changes to the block definition are sent through this interface by the block definition session.
	/// Any instance variable parameters must implement the block event interface so that a change to them
	/// can be sent to their owner for use in convergence updates.
	/// </summary>
	public interface IBlockEvent
	{
		
		/// <returns>
		/// The ObservationSummary for the block event.
		/// </returns>
		ObservationSummary getObservations();
	}
}
