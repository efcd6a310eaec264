/*
 * Declares remote lookup of block definitions by Guid or by name, plus the full Sequence of
 * definitions.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.net;

namespace com.renvonix.engineering
{

	public interface IBlockDefinitionLibrary :IRemote
	{
		
		IBlockDefinition findDefinitionByGUID(com.renvonix.utils.Guid guid);
		
		IBlockDefinition findDefinitionByName(string name);

		Sequence getDefinitions();
	}
}
