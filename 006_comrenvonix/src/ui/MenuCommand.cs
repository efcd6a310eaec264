using System;
namespace com.renvonix.ui
{
	
	/// <version>  1.0
	/// </version>
	public abstract class MenuCommand
	{
		/// <summary>
		/// The base command is not stateful, not active and not in a set, always available and
		/// required, and has no alerter or menu text; subclasses override only what differs.
		/// </summary>
		public abstract void  execute();
		public virtual bool inSet()
		{
			bool result = false;
			return result;
		}
		public virtual bool isActive()
		{
			bool result = false;
			return result;
		}
		public virtual bool isAvailable()
		{
			bool result = true;
			return result;
		}
		public virtual bool isRequired()
		{
			bool result = true;
			return result;
		}
		public virtual bool isStateful()
		{
			bool result = false;
			return result;
		}
		public virtual com.renvonix.utils.Alerter getAlerter()
		{
			com.renvonix.utils.Alerter alerter = null;
			return alerter;
		}
		public virtual System.String getMenuText()
		{
			// Null means the command supplies no text of its own.
			System.String menuText = null;
			return menuText;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String jls = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return jls;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object jlo = base.MemberwiseClone();
			return jlo;
		}
	}
}
