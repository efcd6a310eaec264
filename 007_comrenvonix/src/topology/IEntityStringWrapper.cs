/*
 * Holds SAB data, readable as signed bytes, unsigned bytes or a string, and settable from signed
 * bytes.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.com;

namespace com.renvonix.topology
{
	[JavaInterface]
	public interface IEntityStringWrapper
	{
		sbyte[] getSABData();
		
		byte[] getSABDataAsUbyte();
		
		void setSABData(sbyte[] sabDataAsByteArray);
		
		String getSABDataAsString();
	}
}
