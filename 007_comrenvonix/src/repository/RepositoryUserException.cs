/*
 * Declares a repository exception that also implements IUserException; each constructor passes its
 * arguments straight to the matching RepositoryException constructor, either a message with a flag
 * or a resource ID with one, two, three or an array of positional arguments.
 */
namespace com.renvonix.repository {
    public class RepositoryUserException : RepositoryException, com.renvonix.executive.IUserException {
        public RepositoryUserException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID) {
        }
        public RepositoryUserException(string resourceID, object[] positionalArguments) : base(resourceID, positionalArguments) { 
        }
        public RepositoryUserException(string resourceID, object positionalArgument) : base(resourceID, positionalArgument) {
        }
        public RepositoryUserException(string resourceID, object positionalArgument1, object positionalArgument2) : base(resourceID, positionalArgument1, positionalArgument2) {
        }
        public RepositoryUserException(string resourceID, object positionalArgument1, object positionalArgument2, object positionalArgument3) : base(resourceID, positionalArgument1, positionalArgument2, positionalArgument3) {
        }
    }
}
