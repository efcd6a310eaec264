/*
 * Holds five independent yes/no choices: Write, Delete, CheckOut, CheckIn and Administrate. Each
 * one is read and written through a get_/set_ pair. The explicit ValreVo.INotificationSelector
 * properties at the end route to those same pairs, so interface callers and callers of the public
 * methods share one state. getNETCallableWrapper creates its wrapper object on first use and
 * returns that same instance afterwards.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using ValreVo;

namespace com.renvonix.automation {
	/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class NotificationSelector : com.ms.com.IUnknown, INotificationSelector, com.ms.vjsharp.com.ICOMAccessable {
		/// <summary>
		/// All five flags begin false, so a new selector selects nothing until a setter is called.
		/// </summary>
		private bool write = false;
		private bool delete = false;
		private bool checkOut = false;
		private bool checkIn = false;
		private bool administrate = false;

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.Administrate.get"]/*' />
		public virtual bool get_Administrate() {
			return administrate;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.CheckIn.get"]/*' />
		public virtual bool get_CheckIn() {
			return checkIn;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.CheckOut.get"]/*' />
		public virtual bool get_CheckOut() {
			return checkOut;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.Delete.get"]/*' />
		public virtual bool get_Delete() {
			return delete;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.Write.get"]/*' />
		public virtual bool get_Write() {
			return write;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.Administrate.set"]/*' />
		public virtual void set_Administrate(bool administrate) {
			this.administrate = administrate;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.CheckIn.set"]/*' />
		public virtual void set_CheckIn(bool checkIn) {
			this.checkIn = checkIn;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.CheckOut.set"]/*' />
		public virtual void set_CheckOut(bool checkOut) {
			this.checkOut = checkOut;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.Delete.set"]/*' />
		public virtual void set_Delete(bool delete) {
			this.delete = delete;
		}

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.Write.set"]/*' />
		public virtual void set_Write(bool write) {
			this.write = write;
		}
		/// <summary>
		/// Holds the wrapper built by getNETCallableWrapper; it is excluded from serialization.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32898)]
		private object _ncw_obj;

		/// <include file='doc\NotificationSelector.uex' path='docs/doc[@for="NotificationSelector.getNETCallableWrapper"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public virtual object getNETCallableWrapper() 
		{
			// The wrapper is built on the first call and reused afterwards, so every later call
			// returns the same wrapper around this instance.
			if (_ncw_obj == null)
				_ncw_obj = new NotificationSelector_NCW(this);
			return _ncw_obj;
		}

		public NotificationSelector() 
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() 
		{
			// ObjectImpl.clone runs before base.MemberwiseClone, so an exception from it stops the
			// copy. The copy itself is shallow, so it keeps the original's cached wrapper
			// reference.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString() 
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Each interface property forwards to the matching virtual get_/set_ method, so an
		/// override of those methods also changes what interface callers see.
		/// </summary>
		bool ValreVo.INotificationSelector.Administrate { get { return get_Administrate(); } set { set_Administrate(value); } }
		bool ValreVo.INotificationSelector.CheckIn { get { return get_CheckIn(); } set { set_CheckIn(value); } }
		bool ValreVo.INotificationSelector.CheckOut { get { return get_CheckOut(); } set { set_CheckOut(value); } }
		bool ValreVo.INotificationSelector.Delete { get { return get_Delete(); } set { set_Delete(value); } }
		bool ValreVo.INotificationSelector.Write { get { return get_Write(); } set { set_Write(value); } }
	}
}
