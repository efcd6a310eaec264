using System;

namespace com.renvonix.design
{
   /// <summary>
   /// Interface to represent a state node for an External Cosmetic Thread Operation.
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IMultipleEdgeOperation;")]
	 public interface IExternalCosmeticThreadOperation:IMultipleEdgeOperation
	 {
	   /// <summary>
	   /// Gets the thread length parameter
	   /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getThreadLength();
   	 /// <summary>
	 /// Gets the thread minor diameter parameter
	   /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getMinorDiameter();
   	 /// <summary>
	 /// True if the chamfer is applied
	 /// </summary>
	/// <returns>boolean</returns>
	bool getCreateChamfer();
   	 /// <summary>
	 /// Major diameter of the thread
	 /// </summary>
	/// <returns>double</returns>
	double getMajorDiameter();
   	 /// <summary>
	 /// The thread designation string associated with the thread
	 /// </summary>
	/// <returns>String</returns>
	string getCalloutString();
   	 /// <summary>
	 /// Returns the FigureXYZ of the thread
	 /// </summary>
	/// <returns>FigureXYZ</returns>
	renvonix.geometry.FigureXYZ getDisplayFigure();
   }
}
