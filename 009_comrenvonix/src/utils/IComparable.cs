/*
 * Compares this object with another IComparable and returns an int. Because it is declared in
 * com.renvonix.utils, code in this namespace resolves the name to this interface rather than to
 * System.IComparable.
 */
using System;

namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IComparable
	{
		int compare(IComparable right);
	}
}
