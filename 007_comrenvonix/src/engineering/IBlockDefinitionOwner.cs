using System;

namespace com.renvonix.engineering
{

	/// <summary>
	/// Entity which can own a block definition.  Template owners as examples.
	/// </summary>
	public interface IBlockDefinitionOwner
	{
		/// <returns>
		/// An owner's name for designating the block definition for user purposes.
		/// </returns>
		String getName();
	}
}
