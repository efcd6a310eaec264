using System;
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.os;
using com.renvonix.executive;
namespace com.renvonix.rose
{
	
	public class ExternalFile:ExternalReference
	{
		public ExternalFile(System.String fileName, ExternalReferenceBroker broker):base(fileName, broker)
		{
		}
	}
}
