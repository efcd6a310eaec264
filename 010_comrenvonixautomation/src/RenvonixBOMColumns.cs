/*
 * Exposes a BOM column collection through IADBOMColumns, and every member that would give the
 * count, an item or an enumerator throws a ComFailException with one fixed code. Iterating it from
 * COM or from a C# foreach fails at the first call, and the interface Count and Enum properties
 * forward to get_Count and get_Enum.
 */
#region Using directives

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.html;
using System.Collections;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.com;
#endregion

namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[JavaInterfacesAttribute("1;ValreVo/IADBOMColumns;")]
	public class RenvonixBOMColumns : ValreVo.IADBOMColumns
	{
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			throw new ComFailException(-2147467263);
		}

		/// <summary>
		/// A C# foreach over this object calls this method, so the loop throws before any element
		/// is visited.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual int get_Count()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.IADBOMColumn Item(object index)
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.DIEnum get_Enum()
		{
			throw new ComFailException(-2147467263);
		}

		public RenvonixBOMColumns()
		{
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		int ValreVo.IADBOMColumns.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADBOMColumns.Enum { get { return get_Enum(); } }
	}
}
