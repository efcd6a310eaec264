/*
 * Predicate contract that inspects a bundle and returns true or false.
 */
using java;

namespace com.renvonix.executive.setup
{
	public interface IDownloadCondition
	{
		bool execute(Bundle bundle);
	}
}
