/*
 * Design event that gives the observation summary it carries.
 */
namespace com.renvonix.design
{
	public interface IDesignEvent
	{
		com.renvonix.utils.ObservationSummary getObservations();
	}
}
