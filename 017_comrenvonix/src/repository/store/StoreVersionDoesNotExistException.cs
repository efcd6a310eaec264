/*
 * Signals that a store version is absent; it keeps the reference and builds its message from that
 * reference's string form.
 */
namespace com.renvonix.repository.store
{
	public class StoreVersionDoesNotExistException:StoreException
	{
		public readonly StoreVersionReference versionReference;
		
		public StoreVersionDoesNotExistException(StoreVersionReference versionReference):base(new java.lang.StringBuffer().append("The following version does not exist: ").append(versionReference).ToString(), false)
		{
			
			this.versionReference = versionReference;
		}
	}
}
