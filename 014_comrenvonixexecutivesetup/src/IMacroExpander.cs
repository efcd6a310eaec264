/*
 * Single-method contract whose expand() takes no input and returns a string.
 */
using System;
using java;

namespace com.renvonix.executive.setup
{
	
	
	public interface IMacroExpander
	{
		System.String expand();
	}
}
