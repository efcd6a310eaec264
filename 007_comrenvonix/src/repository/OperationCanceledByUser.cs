/*
 * Repository exception with the fixed key DOM_OPERATION_WAS_CANCELED; takes no arguments.
 */
namespace com.renvonix.repository
{

	public class OperationCanceledByUser : RepositoryException
	{

		public OperationCanceledByUser() : base("DOM_OPERATION_WAS_CANCELED", true)
		{
		}
	}
}
