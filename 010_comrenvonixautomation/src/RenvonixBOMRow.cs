/*
 * Exposes a single BOM row through IADBOMRow, and each getter, including Value for one cell,
 * throws a ComFailException with one fixed code. The explicit interface properties at the bottom
 * forward to those getters, so every property read fails the same way. The class holds no state,
 * which is why the constructor is empty.
 */
#region Using directives

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.html;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.com;
#endregion

namespace com.renvonix.automation
{
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[JavaInterfacesAttribute("1;ValreVo/IADBOMRow;")]
	public class RenvonixBOMRow : ValreVo.IADBOMRow
	{
		public virtual ValreVo.ADObjectType get_Type()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual string get_ItemNumber()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual double get_Height()
		{
			throw new ComFailException(-2147467263);
		}

		/// <summary>
		/// columnIndex is not range-checked, so any index, valid or not, reaches the same throw.
		/// </summary>
		public virtual string Value(int columnIndex)
		{
			throw new ComFailException(-2147467263);
		}

		public virtual bool get_IsVisible()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.IADBOMTableSession get_Session()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual bool get_IsCustomDefined()
		{
			throw new ComFailException(-2147467263);
		}

		public RenvonixBOMRow()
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
		/// <summary>
		/// Each explicit property calls the matching virtual getter, so a subclass override of
		/// get_Height or the others is also seen by COM callers.
		/// </summary>
		double ValreVo.IADBOMRow.Height { get { return get_Height(); } }
		bool ValreVo.IADBOMRow.IsCustomDefined { get { return get_IsCustomDefined(); } }
		bool ValreVo.IADBOMRow.IsVisible { get { return get_IsVisible(); } }
		string ValreVo.IADBOMRow.ItemNumber { get { return get_ItemNumber(); } }
		ValreVo.IADBOMTableSession ValreVo.IADBOMRow.Session { get { return get_Session(); } }
		ValreVo.ADObjectType ValreVo.IADBOMRow.Type { get { return get_Type(); } }
	}
}
