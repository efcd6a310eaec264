/*
 * Declares an event type with no fields or state. It has only a constructor and clone and text
 * members.
 */
using com.ms.vjsharp.lang;

namespace com.renvonix.repository.client
{
	public sealed class RepositoryCacheEvent
	{
		public RepositoryCacheEvent()
		{
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public new object MemberwiseClone()
		{
			// The ObjectImpl.clone result is discarded; the shallow copy below is returned.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	}
}
