/*
 * Holds one block attribute read from a drawing: its tag, its value and whether it is hidden. All
 * three are fixed at construction and afterwards only read.
 */
using System;
using com.renvonix;
using com.fenvovio.jgl;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
namespace com.renvonix.dwg
{
	
	public sealed class DwgAttribute
	{
		private bool invisible;
		private String tag;
		private String attrValue;
		
		public DwgAttribute(bool invisible, String tag, String attrValue)
		{
			this.invisible = invisible;
			this.tag = tag;
			this.attrValue = attrValue;
		}
		public System.String getAttributeValue()
		{
			return attrValue;
		}
		
		public System.String getTag()
		{
			return tag;
		}
		
		public bool isInvisible()
		{
			return invisible;
		}
	}
}
