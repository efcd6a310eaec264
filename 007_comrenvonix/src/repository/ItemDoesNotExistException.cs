/*
 * Reports a missing item. The reference's display string fills the base message under a fixed key,
 * and the reference is kept for getReference. A null reference fails in the base constructor call.
 */
namespace com.renvonix.repository
{
    public class ItemDoesNotExistException : com.renvonix.repository.RepositoryUserException
    {
        private com.renvonix.repository.RepositoryReference reference;

        public ItemDoesNotExistException(com.renvonix.repository.RepositoryReference reference)
            : base("DOM_THE_ITEM_DOES_NOT_EXIST", reference.toDisplayString())
        {

            this.reference = reference;
        }

        public virtual com.renvonix.repository.RepositoryReference getReference()
        {

            return reference;
        }
    }
}
