/*
 * Abstract java.util.Observable base whose constructor passes every new instance to
 * ApplicationContext.addTraceableObject before any subclass constructor body runs, so subclasses
 * are registered without code of their own.
 */
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.utils
{
	public abstract class TraceableObservable : Observable
	{
		public TraceableObservable() : base()
		{
			ApplicationContext.addTraceableObject(this);
		}

		[JavaFlags(0x4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
