using System;
using com.renvonix.utils;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for PropertyAdapter.
	/// </summary>
	public interface IPropertyAdapter : IAdapter
	{
		/// <summary>
		/// Errors for the adapted object, alongside its property names.
		/// </summary>
		ErrorState[] getErrors();

		String[] getProperties();
	}
}
