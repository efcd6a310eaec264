/*
 * Something that can dump its diagnostic state, and may throw while doing so.
 */
using System;

namespace com.renvonix.database
{
	public interface IDiagnostics
	{
		///<throws excbase="Exception"/>
		void dump();
	}
}
