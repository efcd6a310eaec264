/*
 * A name/value pair whose display text is only its name.
 */
using System;
namespace com.renvonix.utils
{
	public class ComboBoxHelper:NameValuePair
	{
		public ComboBoxHelper(string name, System.Object value):base(name, value)
		{
		}
		
		public override string ToString()
		{
			return (getName());
		}
	}
}
