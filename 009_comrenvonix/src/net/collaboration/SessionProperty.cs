/*
 * Abstract serializable root for session property classes, holding no state of its own. Its
 * cloning and text form defer to the runtime's Java-style object behavior, so subclasses receive
 * that behavior unless they override it.
 */
namespace com.renvonix.net.collaboration {
	using System;
	
	/// <summary><p> This is the base class for all replication session property classes.
	/// It provides no functionality in itself other than the basic object
	/// semantics of base java.lang.Object, but serves as a point to attach
	/// generic methods and data intended for use by all replication
	/// properties.
	/// </p></summary>
	[Serializable]
	public abstract class SessionProperty {
		public SessionProperty() {
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <returns> A text representation of the SessionProperty
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString() {
			// Gives the default Java-style object text unless a subclass overrides it.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
