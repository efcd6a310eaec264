using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to represent a state node for a Helix Operation
   /// </summary>
   
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("3;com/renvonix/design/ITopologyOperation;com/renvonix/design/IDesignSketchProducer;com/renvonix/design/IBooleanProducer;")]
	 public interface IHelixOperation:ITopologyOperation, IDesignSketchProducer, IBooleanProducer
	 {
	 /// <summary>
	 /// Helix input type codes run from 0 to 3. Each names the pair of quantities that define the
	 /// helix, except the spiral, which stands alone. These are plain ints, so nothing ties them to
	 /// the method that reports them.
	 /// </summary>
	 public const int HELIX_INPUTTYPE_HEIGHT_REVOLUTIONS = 0;

	 public const int HELIX_INPUTTYPE_HEIGHT_PITCH = 1;

	 public const int HELIX_INPUTTYPE_REVOLUTIONS_PITCH = 2;

	 public const int HELIX_INPUTTYPE_SPIRAL = 3;

	 /// <summary>
	 /// Pitch type codes restart at 0, so a constant pitch shares its number with
	 /// HELIX_INPUTTYPE_HEIGHT_REVOLUTIONS. Compare an int only against the group for the method
	 /// that returned it.
	 /// </summary>
	 public const int HELIX_PITCHTYPE_CONSTANT = 0;

	 /// <summary>
	 /// Variable pitch given as a ratio. Pairs naturally with the pitch ratio parameter below.
	 /// </summary>
	 public const int HELIX_PITCHTYPE_VARIABLE_RATIO = 1;

	 /// <summary>
	 /// Variable pitch given by an end value. Pairs naturally with the end pitch parameter below.
	 /// </summary>
	 public const int HELIX_PITCHTYPE_VARIABLE_END = 2;

	 /// <summary>
	 /// Terminate condition codes also restart at 0 and overlap the other helix groups numerically.
	 /// These are candidates for the start and end condition types.
	 /// </summary>
	 public const int HELIX_TERMINATE_CONDITION_NATURAL = 0;

	 /// <summary>
	 /// Flat termination. The start and end flat angle parameters relate to this option.
	 /// </summary>
	 public const int HELIX_TERMINATE_CONDITION_FLAT = 1;

	 /// <summary>
	 /// Returns the axis producer in this state node
	 /// </summary>
	/// <returns>IRemoteAxisProducerXYZ</returns>
	renvonix.geometry.IRemoteAxisProducerXYZ getAxisProducer();

	 /// <summary>
	 /// returns true if this Helix Operation is Clockwise
	 /// </summary>
	/// <returns>boolean</returns>
	bool getClockwise();

	 /// <summary>
	 /// Gets the EndConditionType as an int
	 /// </summary>
	/// <returns>int</returns>
	int getEndConditionType();

	 /// <summary>
	 /// Gets the EndFlatAngle Parameter
	 /// </summary>
	/// <returns>IAngleParameter</returns>
	renvonix.parametrics.IAngleParameter getEndFlatAngle();

	 /// <summary>
	 /// Gets the EndTransitionAngle Parameter
	 /// </summary>
	/// <returns>IAngleParameter</returns>
	renvonix.parametrics.IAngleParameter getEndTransitionAngle();

	 /// <summary>
	 /// Gets the Height IDoubleParameter
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getHeight();

	 /// <summary>
	 /// Gets the Helix Type as an int
	 /// </summary>
	/// <returns>int</returns>
	int getHelixType();

	 /// <summary>
	 /// True if this is a Parallel orientation
	 /// </summary>
	/// <returns>boolean</returns>
	bool getParallelOrientation();

	 /// <summary>
	 /// Gets the Pitch IDoubleParameter
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getPitch();

	 /// <summary>
	 /// Gets the End pitch IDoubleParameter
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getPitchEnd();

	 /// <summary>
	 /// Gets the Pitch Ratio IDoubleParameter
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getPitchRatio();

	 /// <summary>
	 /// Gets the Pitch Type as an int
	 /// </summary>
	/// <returns>int</returns>
	int getPitchType();

	 /// <summary>
	 /// true if this is a reverse Helix Operation
	 /// </summary>
	/// <returns>boolean</returns>
	bool getReverse();

	 /// <summary>
	 /// Gets the Revolutions Parameter for this Helix Operation.
	 /// </summary>
	/// <returns>IDoubleParameter</returns>
	renvonix.parametrics.IDoubleParameter getRevolutions();

	 /// <summary>
	 /// Gets the Start Condition Type as an int
	 /// </summary>
	/// <returns>int</returns>
	int getStartConditionType();

	 /// <summary>
	 /// Gets the StartFlatAngle IAngleParameter
	 /// </summary>
	/// <returns>IAngleParameter</returns>
	renvonix.parametrics.IAngleParameter getStartFlatAngle();

	 /// <summary>
	 /// Gets the StartTransitionAngle IAngleParameter
	 /// </summary>
	/// <returns>IAngleParameter</returns>
	renvonix.parametrics.IAngleParameter getStartTransitionAngle();

	 /// <summary>
	 /// Gets the Taper IAngleParameter
	 /// </summary>
	/// <returns>IAngleParameter</returns>
	renvonix.parametrics.IAngleParameter getTaper();

   }
}
