/*
 * Returns a sequence of audit items for the given Auditor.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IAuditable
	{
		com.fenvovio.jgl.Sequence getAuditItems(Auditor auditor);
	}
}
