/*
 * Base class for menu commands. A subclass must implement execute, and it can override the
 * defaults below: not in a set, not active, available, required, not stateful, no alerter and null
 * menu text.
 */
using System;
namespace com.renvonix.ui
{
	
	/// <version>  1.0
	/// </version>
	public abstract class MenuCommand
	{
		public abstract void  execute();
		public virtual bool inSet()
		{
			return false;
		}
		public virtual bool isActive()
		{
			return false;
		}
		public virtual bool isAvailable()
		{
			return true;
		}
		public virtual bool isRequired()
		{
			return true;
		}
		public virtual bool isStateful()
		{
			return false;
		}
		public virtual com.renvonix.utils.Alerter getAlerter()
		{
			return null;
		}
		public virtual System.String getMenuText()
		{
			return null;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
