/*
 * Exposes a single getter returning an ObservationSummary.
 */
namespace com.renvonix.drawing
{
	public interface IDrawingEvent
	{
	    com.renvonix.utils.ObservationSummary getObservations();
	}
}
