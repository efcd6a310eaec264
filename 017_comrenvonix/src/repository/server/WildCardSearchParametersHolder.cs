using com.renvonix.utils;

namespace com.renvonix.repository.server
{
/**
 This class is used to store state info about a wildcard search
 being carried out in a db repository.
 */
public class WildCardSearchParametersHolder
{
	// used for an accelerated wildcard search that uses 
	// java side calls to create the subsequent 
	// search query from the unwrapped wildcard string
	public com.fenvovio.jgl.Sequence subStringsForSearch = null;
	/// <summary>
	/// Set when the pattern begins with a wildcard, so the first substring need not match at the
	/// start.
	/// </summary>
	public bool searchStartsWithWildCard = false;
	public bool searchEndsWithWildCard = false;
}
}
