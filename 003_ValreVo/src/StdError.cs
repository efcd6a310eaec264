/*
 * Gives names to standard COM HRESULT failure codes, each with a short description, so managed
 * code can compare an error code against a named constant instead of a raw number.
 */
using System;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// IStdErrors enum
	/// </summary>
	public enum StdError
	{
		/// <summary>
		/// Each value has its top bit set, which marks a failure HRESULT and puts it above
		/// int.MaxValue. The literal therefore needs unchecked((int)...) to wrap into a negative
		/// int; for example, 0x80004005 becomes -2147467259.
		/// </summary>
		[Description("Unexpected failure")]
		STD_E_UNEXPECTED = unchecked((int)0x8000FFFF),

		[Description("Not implemented")]
		STD_E_NOTIMPL = unchecked((int)0x80004001),

		[Description("Ran out of memory")]
		STD_E_OUTOFMEMORY = unchecked((int)0x8007000E),

		[Description("One or more arguments are invalid")]
		STD_E_INVALIDARG = unchecked((int)0x80070057),

		[Description("Operation aborted")]
		STD_E_ABORT = unchecked((int)0x80004004),

		[Description("Unspecified error")]
		STD_E_FAIL = unchecked((int)0x80004005),

		[Description("General access denied error")]
		STD_E_ACCESSDENIED = unchecked((int)0x80070005),

		[Description("Type mismatch")]
		STD_DISP_E_TYPEMISMATCH = unchecked((int)0x80020005),

		[Description("Unknown name")]
		STD_DISP_E_UNKNOWNNAME = unchecked((int)0x80020006),

		[Description("Exception occurred")]
		STD_DISP_E_EXCEPTION = unchecked((int)0x80020009),

		[Description("Out of present range")]
		STD_DISP_E_OVERFLOW = unchecked((int)0x8002000A),

		[Description("Invalid index")]
		STD_DISP_E_BADINDEX = unchecked((int)0x8002000B),

		[Description("Invalid number of parameters")]
		STD_DISP_E_BADPARAMCOUNT = unchecked((int)0x8002000E),

		[Description("Parameter not optional")]
		STD_DISP_E_PARAMNOTOPTIONAL = unchecked((int)0x8002000F),

		[Description("Invalid Pointer")]
		STD_E_POINTER = unchecked((int)0x80004003)
	};
}
