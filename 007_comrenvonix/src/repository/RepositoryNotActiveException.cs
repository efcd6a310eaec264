/*
 * Signals an inactive repository by passing a fixed message key and false to the
 * RepositoryException constructor.
 */
#pragma warning disable 109  // Disable the 'no keyword' warning.
#pragma warning disable 108  // Disable the 'member hides inherited member' warning.

using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using StringBuffer = java.lang.StringBuffer;
namespace com.renvonix.repository
{
	public class RepositoryNotActiveException : RepositoryException
	{
	public RepositoryNotActiveException() : base("RepositoryNotActiveException", false)
	{
	}
	} //RepositoryNotActiveException
} //com.renvonix.repository
