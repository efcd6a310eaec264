/*
 * Adapts the two-argument BinaryFunction to aggregate work. execute casts its first argument to
 * RoseAggregate, passes both arguments to the subclass's executeAggregate, and then returns the
 * second argument unchanged.
 */
using System;
using com.fenvovio.jgl;
using BinaryFunction = com.fenvovio.jgl.BinaryFunction;
using RoseAggregate = com.renvonix.rose.RoseAggregate;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.renvonix.rose
{
	
	
	[System.Serializable]
	[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
	public abstract class AggregateFunction : BinaryFunction
	{
		[JavaFlags(1028)]
		public abstract void  executeAggregate(RoseAggregate aggregate, System.Object source);
		[JavaFlags(17)]
		public System.Object execute(System.Object aggregate, System.Object source)
		{
			// A first argument that is not a RoseAggregate makes this cast throw before the
			// subclass runs.
			executeAggregate((RoseAggregate) aggregate, source);
			return source;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			System.Object tmpObject;
			ObjectImpl.clone(this);
			tmpObject = base.MemberwiseClone();
			return tmpObject;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tmpString;
			tmpString = ObjectImpl.jloToString(this);
			return tmpString;
		}
	}
}
