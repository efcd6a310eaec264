/*
 * Runs the owner's recorded work, taking the previous Restorer and returning a Restorer.
 */
using com.renvonix.utils;
namespace com.renvonix.parametrics.server
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IRecordingParameterOwner
	{
		Restorer executeWithRecord(Restorer previousRestorer);
	}
}
