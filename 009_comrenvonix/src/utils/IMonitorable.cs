/*
 * Monitored item with a string id that is initialized and updated by sequence numbers and is
 * queried into a MonitorUpdate between two sequences.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IMonitorable
	{
		string getIdentifier();

		void initialize(long sequence);

		void query(MonitorUpdate update, long lastSequence, long newSequence, MonitorExtendedQueryInfo extended);

		void update(long sequence);
	}
}
