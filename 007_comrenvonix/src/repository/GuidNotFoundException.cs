/*
 * Reports that no reference matched a guid, passing a fixed message text and false to the base
 * exception.
 */
namespace com.renvonix.repository
{
    public class GuidNotFoundException : com.renvonix.repository.RepositoryException
    {

        public GuidNotFoundException()
            : base("Could not find matching reference for guid.", false)
        {
        }
    }
}
