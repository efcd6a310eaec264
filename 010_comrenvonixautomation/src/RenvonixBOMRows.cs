/*
 * Exposes a BOM row collection through IADBOMRows with the same shape as the column collection.
 * NewEnum, GetEnumerator, Count, Item and Enum each throw a ComFailException with one fixed code,
 * and the interface Count and Enum properties forward to the public getters.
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
	[JavaInterfacesAttribute("1;ValreVo/IADBOMRows;")]
	public class RenvonixBOMRows : ValreVo.IADBOMRows
	{
		public virtual com.ms.com.IUnknown get_NewEnum()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual IEnumerator GetEnumerator()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual int get_Count()
		{
			throw new ComFailException(-2147467263);
		}

		/// <summary>
		/// The index is typed as object, so callers may pass any type, and it is not inspected
		/// before the throw.
		/// </summary>
		public virtual ValreVo.IADBOMRow Item(object index)
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.DIEnum get_Enum()
		{
			throw new ComFailException(-2147467263);
		}

		public RenvonixBOMRows()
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
		int ValreVo.IADBOMRows.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADBOMRows.Enum { get { return get_Enum(); } }
	}
}
