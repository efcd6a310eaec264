/*
 * Plain holder with one slot per value kind. fieldType tells which slot is current;
 * DoubleInfo.get, for example, sets Double.TYPE next to doubleValue.
 */
using System;
using com.ms.lang;
using com.ms.wfc.core;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
using java.lang;
using java.lang.reflect;

namespace com.renvonix.ui.grid
{
	public class FieldValue
	{
	    public java.lang.Class fieldType;
	    public int intValue;
	    public System.String stringValue;
	    public double doubleValue;
	    public bool booleanValue;
	    public System.Object value;
	}
}
