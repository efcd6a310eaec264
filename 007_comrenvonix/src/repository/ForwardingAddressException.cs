/*
 * Carries a repository reference. Its item reference fills the base message under a fixed key, and
 * the whole reference is kept for getRepositoryReference. A null reference fails in the base
 * constructor call.
 */
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{
    public class ForwardingAddressException : com.renvonix.repository.RepositoryException
    {
        private com.renvonix.repository.RepositoryReference repoReference;

        public ForwardingAddressException(com.renvonix.repository.RepositoryReference repoReference)
            : base("ERR_REPO_FORWARDING_ADDRESS", repoReference.getItemReference())
        {

            this.repoReference = repoReference;
        }

        public virtual com.renvonix.repository.RepositoryReference getRepositoryReference()
        {

            return repoReference;
        }
    }
}
