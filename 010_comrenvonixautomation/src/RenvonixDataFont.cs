/*
 * Implements the COM data-font interface with no working members: every getter throws a
 * COMException carrying the same message and HRESULT. The explicit interface properties forward to
 * these getters, so reading any property through the interface raises that error. Only
 * construction succeeds.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.topology;
using ValreVo;

namespace com.renvonix.automation
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A817B52C-F20F-4D3A-AAA9-8F8511468965")]
	public class RenvonixDataFont : IADDataFont
	{
		/// <summary>
		/// All six getters throw this same exception. Callers that probe font properties must
		/// expect it rather than a default value.
		/// </summary>
		public virtual ADObjectType get_Type()
		{
			throw new System.Runtime.InteropServices.COMException("API is not supported by this version of Renvonix Design", -2147467263);
		}

		public virtual string get_Name()
		{
			throw new System.Runtime.InteropServices.COMException("API is not supported by this version of Renvonix Design", -2147467263);
		}

		public virtual double get_Size()
		{
			throw new System.Runtime.InteropServices.COMException("API is not supported by this version of Renvonix Design", -2147467263);
		}

		public virtual bool get_IsItalic()
		{
			throw new System.Runtime.InteropServices.COMException("API is not supported by this version of Renvonix Design", -2147467263);
		}

		public virtual bool get_IsUnderline()
		{
			throw new System.Runtime.InteropServices.COMException("API is not supported by this version of Renvonix Design", -2147467263);
		}

		public virtual bool get_IsStrikeThrough()
		{
			throw new System.Runtime.InteropServices.COMException("API is not supported by this version of Renvonix Design", -2147467263);
		}

		public RenvonixDataFont()
		{
		}
		/// <summary>
		/// Each property calls its get_ method, so none of them ever returns a value.
		/// </summary>
		bool ValreVo.IADDataFont.IsItalic { get { return get_IsItalic(); } }
		bool ValreVo.IADDataFont.IsStrikeThrough { get { return get_IsStrikeThrough(); } }
		bool ValreVo.IADDataFont.IsUnderline { get { return get_IsUnderline(); } }
		string ValreVo.IADDataFont.Name { get { return get_Name(); } }
		double ValreVo.IADDataFont.Size { get { return get_Size(); } }
		ValreVo.ADObjectType ValreVo.IADDataFont.Type { get { return get_Type(); } }
	}
}
