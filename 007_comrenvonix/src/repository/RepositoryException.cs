/*
 * Repository error type that hands each constructor straight to LException and adds no state of
 * its own.
 */
namespace com.renvonix.repository {
using System;
using com.renvonix.executive.locale;
public class RepositoryException : LException {
    /// <summary>
    /// The flag tells LException whether the string is a resource key, as with the "ERR_REPO_..."
    /// keys ReferenceParser passes with true, or message text.
    /// </summary>
    public RepositoryException(string messageOrResourceID, bool isResourceID)
        : base(messageOrResourceID, isResourceID)
    {


    }

    /// <summary>
    /// The remaining forms take a resource key with values for its positional placeholders, or wrap
    /// another throwable.
    /// </summary>
    public RepositoryException(string resourceID, Object[] positionalArguments)
        : base(resourceID, positionalArguments)
    {
    }

    public RepositoryException(string resourceID, Object positionalArgument)
        : base(resourceID, positionalArgument)
    {

    }

    public RepositoryException(string resourceID, Object positionalArgument1, Object positionalArgument2)
        : base(resourceID, positionalArgument1, positionalArgument2)
    {
    }

    public RepositoryException(string resourceID, Object positionalArgument1, Object positionalArgument2, Object positionalArgument3)
        : base(resourceID, positionalArgument1, positionalArgument2, positionalArgument3)
    {
    }


    public RepositoryException(java.lang.Throwable innerException)
        : base(innerException)
    {
    }

}
}
