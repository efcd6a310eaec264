/*
 * Exposes the observation context and records one ChangeItem per call for a dimension-modify
 * session.
 */
using com.renvonix.utils;
namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IModifyDimensionSessionInternal
	{
		ObservationContext getObservationContext();

		void recordSessionChange(ChangeItem change);
	}
}
