namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to represent all loft operations.  A Loft Operation is a body that spans two or more
   /// 2D profiles in space
   /// </summary>
   /// 
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/ITopologyOperation;com/renvonix/design/IBooleanProducer;")]
	 public interface ILoftOperation:ITopologyOperation, IBooleanProducer
	 {
	 /// <summary>
	 /// Tangency codes from 0 to 2, matching the Integers held in the sequence from
	 /// getTangencyControls.
	 /// </summary>
	 public const int TANGENCY_NONE_CODE = 0;

	 /// <summary>
	 /// A take-off tangency. The take-off values and take-off angle sequences carry the parameters
	 /// for profiles that use this code.
	 /// </summary>
	 public const int TANGENCY_TAKEOFF_CODE = 1;

	 /// <summary>
	 /// Full tangency. Note the comment on useSimplified below describes anchoring at a common
	 /// start point, which its name does not state.
	 /// </summary>
	 public const int TANGENCY_TANGENCY_CODE = 2;

	 /// <summary>
	 /// Returns true if this Loft Operation was minimize twist
	 /// </summary>
	   /// <returns>boolean</returns>
	bool minimizeTwist();

	 /// <summary>
	 /// Returns true if this Loft Operation is a closed body
	 /// </summary>
	   /// <returns>boolean</returns>
	bool closedBody();

	 /// <summary>
	 /// Returns true if this Loft Operation is anchored at a common start point
	 /// </summary>
	   /// <returns>boolean</returns>
	bool useSimplified();

	 /// <summary>
	 /// Returns a boolean value to indicate whether the operation was completed using
	 /// minimize curvature
	 /// </summary>
	   /// <returns>boolean</returns>
	bool isMinimizeCurvature();

	 /// <summary>
	 /// Get the IDoubleParameters that correspond to this Loft operation's TakeOffValues
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getTakeOffValues();

	 /// <summary>
	 /// Get the IAngleParameters that correspond to this Loft operation's TakeOffAngles
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getTakeOffAngles();

	 /// <summary>
	 /// Get the Integers corresponding to Tangency controls for this Loft operation
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getTangencyControls();

	 /// <summary>
	 /// Gets the GuideCurveProducers contained in this Loft Operation
	 /// </summary>
	/// <returns>Sequence</returns>
	com.fenvovio.jgl.Sequence getLoftableGuideCurves();

	 /// <summary>
	 /// Gets the GuideCurveType as an integer
	 /// </summary>
	/// <returns>int</returns>
	int getGuideCurveType();

   }
}
