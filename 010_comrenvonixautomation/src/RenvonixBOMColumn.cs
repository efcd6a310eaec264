/*
 * Exposes a BOM table column to COM through the IADBOMColumn interface, but every getter here
 * throws a ComFailException with one fixed code instead of returning data. The explicit interface
 * properties at the end send each COM property read to the matching virtual get_ method, so
 * reading any of them fails the same way. Only construction, cloning and ToString complete without
 * throwing.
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
	[JavaInterfacesAttribute("1;ValreVo/IADBOMColumn;")]
	public class RenvonixBOMColumn : ValreVo.IADBOMColumn
	{
		public RenvonixBOMColumn()
		{
		}

		public virtual ValreVo.ADObjectType get_Type()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual string get_Name()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.ADBOMTextAlignment get_DataAlignment()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.ADBOMTextAlignment get_HeaderAlignment()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual ValreVo.ADBOMDataType get_DataType()
		{
			throw new ComFailException(-2147467263);
		}

		public virtual double get_Width()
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

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// Runs ObjectImpl.clone on this instance before base.MemberwiseClone makes the shallow
			// field copy; if the first call throws, no copy is returned.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Each explicit property forwards to a virtual getter, so overriding that getter in a
		/// derived class changes what COM callers see.
		/// </summary>
		ValreVo.ADBOMTextAlignment ValreVo.IADBOMColumn.DataAlignment { get { return get_DataAlignment(); } }
		ValreVo.ADBOMDataType ValreVo.IADBOMColumn.DataType { get { return get_DataType(); } }
		ValreVo.ADBOMTextAlignment ValreVo.IADBOMColumn.HeaderAlignment { get { return get_HeaderAlignment(); } }
		bool ValreVo.IADBOMColumn.IsVisible { get { return get_IsVisible(); } }
		string ValreVo.IADBOMColumn.Name { get { return get_Name(); } }
		ValreVo.IADBOMTableSession ValreVo.IADBOMColumn.Session { get { return get_Session(); } }
		ValreVo.ADObjectType ValreVo.IADBOMColumn.Type { get { return get_Type(); } }
		double ValreVo.IADBOMColumn.Width { get { return get_Width(); } }
	}
}
