using System;

namespace com.renvonix.design
{
   /// <summary>
   /// Used to access assembly component linear pattern operation nodes
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IComponentPatternOperation;")]
	 public interface ILinearComponentPatternOperation:IComponentPatternOperation
	 {
	 /// <summary>
	 /// Gets the column count param
	 /// </summary>
	/// <returns>IIntegerParameter</returns>
	renvonix.parametrics.IIntegerParameter getColumnCount();

	 /// <summary>
	 /// Gets the row count param
	 /// </summary>
	/// <returns>IIntegerParameter</returns>
	renvonix.parametrics.IIntegerParameter getRowCount();

	 /// <summary>
	 /// Gets the layer count param
	 /// </summary>
	/// <returns>IIntegerParameter</returns>
	renvonix.parametrics.IIntegerParameter getLayerCount();

	 /// <summary>
	 /// Gets the column spacing param
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getColumnSpacing();

	 /// <summary>
	 /// Gets the layer spacing param
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getLayerSpacing();

	 /// <summary>
	 /// Gets the row spacing param
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getRowSpacing();

	 /// <summary>
	 /// Gets the column direction DesignMember
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getColumnDirectionMember();

	 /// <summary>
	 /// Gets the layer direction DesignMember
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getLayerDirectionMember();

	 /// <summary>
	 /// Gets the row direction DesignMember
	 /// </summary>
	/// <returns>IMember</returns>
	IMember getRowDirectionMember();

	 /// <summary>
	 /// Gets the column direction target for mirror patterns
	 /// </summary>
	/// <returns>Object</returns>
	Object getColumnDirectionTarget();

	 /// <summary>
	 /// Gets the layer direction target for mirror patterns
	 /// </summary>
	/// <returns>Object</returns>
	Object getLayerDirectionTarget();

	 /// <summary>
	 /// Gets the row direction target for mirror patterns
	 /// </summary>
	/// <returns>Object</returns>
	Object getRowDirectionTarget();

	 /// <summary>
	 /// Gets the row direction reversed
	 /// </summary>
	   /// <returns>boolean</returns>
	bool getRowDirectionReversed();

	 /// <summary>
	 /// Gets the column direction reversed
	 /// </summary>
	   /// <returns>boolean</returns>
	bool getColumnDirectionReversed();

	 /// <summary>
	 /// Gets the Layer direction reversed
	 /// </summary>
	   /// <returns>boolean</returns>
	bool getLayerDirectionReversed();

   }
}
