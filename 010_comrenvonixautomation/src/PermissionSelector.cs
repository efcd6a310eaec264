/*
 * Holds permission choices with get_/set_ pairs for Read, Write, Delete and Administrate, all
 * starting false. The ViewOnly getter and setter always throw a custom exception from
 * ExceptionMap. The explicit ValreVo.IPermissionSelector properties at the end forward to the same
 * methods, so reading or writing ViewOnly through the interface throws as well.
 * getNETCallableWrapper creates its wrapper once and returns the cached instance afterwards.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using ValreVo;

namespace com.renvonix.automation
{
	/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class PermissionSelector : com.ms.com.IUnknown, IPermissionSelector, com.ms.vjsharp.com.ICOMAccessable 
	{
		/// <summary>
		/// Each flag starts false, so a new selector selects nothing until a setter is called.
		/// </summary>
		private bool read = false;
		private bool write = false;
		private bool delete = false;
		private bool viewOnly = false;
		private bool administrate = false;

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Administrate.get"]/*' />
		public virtual bool get_Administrate() 
		{
			return administrate;
		}
		
		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.ViewOnly.get"]/*' />
		public virtual bool get_ViewOnly() 
		{
			// This always throws before any field is read, so ViewOnly has no readable value.
			throw ExceptionMap.getSingleton().getCustomException(-2147220729);
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Delete.get"]/*' />
		public virtual bool get_Delete() 
		{
			return delete;
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Read.get"]/*' />
		public virtual bool get_Read() 
		{
			return read;
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Write.get"]/*' />
		public virtual bool get_Write() 
		{
			return write;
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Administrate.set"]/*' />
		public virtual void set_Administrate(bool administrate) 
		{
			this.administrate = administrate;
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.ViewOnly.set"]/*' />
		public virtual void set_ViewOnly(bool viewOnly) 
		{
			// This throws without storing the argument, so the ViewOnly state can never be
			// changed.
			throw ExceptionMap.getSingleton().getCustomException(-2147220729);
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Delete.set"]/*' />
		public virtual void set_Delete(bool delete) 
		{
			this.delete = delete;
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Read.set"]/*' />
		public virtual void set_Read(bool read) 
		{
			this.read = read;
		}

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.Write.set"]/*' />
		public virtual void set_Write(bool write) 
		{
			this.write = write;
		}
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32898)]
		private object _ncw_obj;

		/// <include file='doc\PermissionSelector.uex' path='docs/doc[@for="PermissionSelector.getNETCallableWrapper"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public virtual object getNETCallableWrapper() 
		{
			// The wrapper is built on the first call and reused, so all callers share one wrapper
			// for this selector.
			if (_ncw_obj == null)
				_ncw_obj = new PermissionSelector_NCW(this);
			return _ncw_obj;
		}

		public PermissionSelector() 
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() 
		{
			// ObjectImpl.clone runs first, so an exception from it stops the copy. The shallow
			// copy that follows shares the cached wrapper reference with the original.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString() 
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Each interface property forwards to its virtual get_/set_ method, so overrides of those
		/// methods also apply to interface callers.
		/// </summary>
		bool ValreVo.IPermissionSelector.Administrate { get { return get_Administrate(); } set { set_Administrate(value); } }
		bool ValreVo.IPermissionSelector.Delete { get { return get_Delete(); } set { set_Delete(value); } }
		bool ValreVo.IPermissionSelector.Read { get { return get_Read(); } set { set_Read(value); } }
		bool ValreVo.IPermissionSelector.ViewOnly { get { return get_ViewOnly(); } set { set_ViewOnly(value); } }
		bool ValreVo.IPermissionSelector.Write { get { return get_Write(); } set { set_Write(value); } }
	}
}
