using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface represents a state node for a Fillet Operation
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IMultipleEdgeOperation;")]
	 public interface IFilletOperation:IMultipleEdgeOperation
	 {
	 /// <summary>
	 /// Gets the IDoubleParameter associated with this Fillet node
	 /// <returns>IDoubleParameter</returns>
	 /// </summary>
	renvonix.parametrics.IDoubleParameter getRadius();

	 /// <summary>
	 /// Gets the start radiuses for this Fillet node
	 /// </summary>
	/// <returns>Sequence of Double</returns>
	com.fenvovio.jgl.Sequence getStartRadiuses();

	 /// <summary>
	 /// Gets the end radiuses for this Fillet node
	 /// </summary>
	/// <returns>Sequence of Double</returns>
	com.fenvovio.jgl.Sequence getEndRadiuses();

	 /// <summary>
	 /// Returns whether this Fillet was propagated along tangent edges
	 /// </summary>
	/// <returns>boolean</returns>
	bool getTangentPropagate();
   }
}
