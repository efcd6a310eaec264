/*
 * Abstract serializable base for client events that carries only an initialization flag fixed at
 * construction. Subclasses pass the flag to this constructor and add their own payload.
 */
namespace com.renvonix.admin
{
	using System;
	using JavaFlagsAttribute = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptionsAttribute = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	[Serializable]
	public abstract class ClientEvent
	{
		public readonly bool isInitializationEvent;

		[JavaFlags(4)]
		public ClientEvent(bool isInitializationEvent)
		{
			this.isInitializationEvent = isInitializationEvent;
		}

		/// <summary>
		/// ObjectImpl.clone's result is discarded; the caller gets the shallow copy from
		/// base.MemberwiseClone, and CloneNotSupportedException is declared as possible.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			System.Object tempObject;
			object tempObject2;
			tempObject2 = this;
			ObjectImpl.clone(tempObject2);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tempString;
			tempString = ObjectImpl.jloToString(this);
			return tempString;
		}
	}
}
