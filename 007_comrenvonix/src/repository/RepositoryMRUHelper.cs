/*
 * Decides whether two stored most-recently-used names point at the same repository item,
 * overriding the base helper's compare. Each name loses any prefix up to its first DELIMITOR and
 * is parsed as a RepositoryReference. Two file references match on item name, guid and relative
 * item reference. Other references match on exact path text, and any parse or compare failure
 * falls back to comparing the whole names.
 */
#pragma warning disable 109  // Disable the 'no keyword' warning.
#pragma warning disable 108  // Disable the 'member hides inherited member' warning.

using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using StringBuffer = java.lang.StringBuffer;
using Guid = com.renvonix.utils.Guid;
namespace com.renvonix.repository
{
	public class RepositoryMRUHelper : com.renvonix.utils.MRUHelper
	{
	public RepositoryMRUHelper(User user) : base(user)
	{
	}

	/// <param name="thatName">thatName is the name in storage
	/// </param>
	/// <returns> boolean indicating if this and that match
	/// </returns>

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override  bool compare(string thisName, string thatName)
	{
		// A null on either side never matches, even when both are null.
		if (thisName == null || thatName == null)
			return false;
		
        // Keeps the text after the first DELIMITOR, or the whole name if there is none; with
        // delimiter D, "xDyDz" becomes "yDz".
        string thisPath = (thisName.IndexOf(DELIMITOR) != - 1?thisName.Substring(thisName.IndexOf(DELIMITOR) + 1):thisName);
        string thatPath = (thatName.IndexOf(DELIMITOR) != - 1?thatName.Substring(thatName.IndexOf(DELIMITOR) + 1):thatName);
        
        try
        {
            RepositoryReference thisRef = new RepositoryReference(thisPath);
            RepositoryReference thatRef = new RepositoryReference(thatPath);
            
            // A mixed pair, with only one side a file reference, falls to the plain path
            // comparison below.
            if (thisRef.isFileReference() && thatRef.isFileReference())
            {
                // Compare guid and relative item reference
                string thisItemName = thisRef.getItemName();
                string thatItemName = thatRef.getItemName();
                Guid thisGuid = thisRef.getGuid();
                Guid thatGuid = thatRef.getGuid();
                string thisRelativeItemReference = thisRef.getRelativeItemReference();
                string thatRelativeItemReference = thatRef.getRelativeItemReference();
                return (thisItemName.Equals(thatItemName) && thisGuid.Equals(thatGuid)
                        && thisRelativeItemReference.Equals(thatRelativeItemReference));
            }
            else 
            {
                // Compare references
                return thisPath.Equals(thatPath);
            }
        }
        catch (System.Exception e)
        {
            // Any exception here compares the original names, prefixes included.
            return thisName.Equals(thatName);
        } // try 
	} //compare
	
	} //RepositoryMRUHelper
} //com.renvonix.repository
