namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to get information about doc object linear patterns
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IPatternOperation;")]
	 public interface ILinearPatternOperation:IPatternOperation
	 {
	 /// <summary>
	 /// Gets the first axis producer
	 /// </summary>
	/// <returns>IRemoteAxisProducerXYZ</returns>
	renvonix.geometry.IRemoteAxisProducerXYZ getAxis1();

	 /// <summary>
	 /// Gets the first axis DesignMember
	 /// </summary>
	/// <returns>IDesignMember</returns>
	IDesignMember getAxis1Member();

	 /// <summary>
	 /// Gets the second axis producer
	 /// </summary>
	/// <returns>IRemoteAxisProducerXYZ</returns>
	renvonix.geometry.IRemoteAxisProducerXYZ getAxis2();

	 /// <summary>
	 /// Gets the second axis DesignMember
	 /// </summary>
	/// <returns>IDesignMember</returns>
	IDesignMember getAxis2Member();

	 /// <summary>
	 /// Gets the pattern number 1 param
	 /// </summary>
	/// <returns>IIntegerParameter</returns>
	renvonix.parametrics.IIntegerParameter getPatternNo1();

	 /// <summary>
	 /// Gets the pattern number 2 param
	 /// </summary>
	/// <returns>IIntegerParameter</returns>
	renvonix.parametrics.IIntegerParameter getPatternNo2();

	 /// <summary>
	 /// Gets the spacing 1 param
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getSpacing1();

	 /// <summary>
	 /// Gets the spacing 2 param
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getSpacing2();

	 /// <summary>
	 /// Gets whether this is reversed in axis 1 direction
	 /// </summary>
	   /// <returns>boolean</returns>
	bool isReverse1();

	 /// <summary>
	 /// Gets whether this is reversed in axis 2 direction
	 /// </summary>
	   /// <returns>boolean</returns>
	bool isReverse2();

   }
}
