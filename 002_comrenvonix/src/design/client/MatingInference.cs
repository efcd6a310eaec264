/*
 * Infers and holds a mate between two mating instances and turns it into a design mate operation.
 * A MatingInstanceVisitor is built from the two instances, the current offset and the tangent
 * flag. It answers which constraint kinds are feasible and which operation variants are allowed.
 * MatingType holds the chosen kind, offset, tangent flag and alignment. newOperation reads the
 * type code and the offset or angle parameter, picks a factory method, and returns null when the
 * visitor rejects the pair. Changes to instances, offset or angle are followed by a fresh visitor
 * so later queries see the new state.
 */
using System;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;

namespace com.renvonix.design.client
{
	using Double = java.lang.Double;
	using Math = java.lang.Math;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	public class MatingInference
		: IRenvonixMatingsConstants, IMatingInference
	{
		#region Fields
		/// <summary>
		/// Constraint codes are distinct powers of two, so they can be tested as bits of the
		/// feasible-constraint mask and also compared with the single code returned by getType.
		/// </summary>
		private const int PointConstraint = 1;
		private const int AxisParallelConstraint = 2;
		private const int AxisConstraint = 4;
		private const int AngledConstraint = 8;
		private const int TangentConstraint = 16;

		public static AngleUV defaultAngle = AngleUV.ZERO;
		private DesignContext context;
		public MatingInstance first;
		public MatingInstance second;
		/// <summary>
		/// Bit mask of the codes above, copied from the visitor; it stays zero until both instances
		/// are set.
		/// </summary>
		private int feasibleConstraints;
		private int ID;
		private string name;
		private MatingType type;
		private Double offsetValue;
		private AngleUV angleValue;
		private IAngleParameter angleParameter;
		private IDoubleParameter offsetParameter;
		private IDesignMateOperation operation;
		private int currentMatingIndex;
		/// <summary>
		/// Axis for angle mates, computed once in the constructor and passed to
		/// newAngleMateOperation; null when no angle is feasible.
		/// </summary>
		private VectorXYZ angleDirection;
		private bool createdBeforeV11;
		private MatingInstanceVisitor visitor;
		/*
		* This field is set to mating's original operation if this 
		* inference is applied during instance XIM playback, i.e, the 
		* inference is used to modify a mating. This is needed when we 
		* need to change offsePam and anglePram to dimensions. 
		*/
		private IDesignMateOperation originalOperation;
		/*
		* This field is set to mating's original name if this inference is
		* applied during instance XIM playback, i.e, the inference is
		* used to modify a mating. This is needed because mate symbol name
		* can differ from operation name in getOperation.newMateOperation.
		* TruSync, however, needs the operation to keep the same name as
		* it used before regeneration.
		*/
		private string originalName;
		/*
		* This field is set to mating's original type if this inference 
		* is created from XIMPlayback, in case we need it in instance 
		* XIM playback. 
		*/
		private MatingType originalType;
		/// <summary>
		/// If true, the DCM parallel-aligned convention will be inverted---
		/// in other words parallel-aligned will be false if the distance is
		/// positive and true if the distance is negative.
		/// </summary>
		private bool lb;

		/// <summary>
		/// Shared by both constructors so the flags and the visitor start from known values.
		/// </summary>
		private void InitBlock()
		{
			feasibleConstraints = 0;
			createdBeforeV11 = false;
			visitor = null;
			lb = false;
		}
		#endregion Fields


		public MatingInference()
		{
			InitBlock();
		}
		/// <summary>
		/// When either instance is null, no visitor or type is made, the mask stays 0 and
		/// angleDirection ends up null. A passed visitor is reused as is; otherwise one is built
		/// with offset 0 and tangent flag 0. The mask must be read before computeAngleAxisDirection
		/// runs, since that method checks the angle bit.
		/// </summary>
		public MatingInference(DesignContext context, int ID, MatingInstance firstInstance, MatingInstance secondInstance, MatingInstanceVisitor visitor, int typeNum)
		{
			InitBlock();
			this.context = context;
			this.first = firstInstance;
			this.second = secondInstance;
			this.ID = ID;
			this.name = null;
			offsetValue = new Double(0);
			angleValue = defaultAngle;
			int tangentFlag = 0;

			if (first != null && second != null)
			{
				if (visitor != null)
					this.visitor = visitor;
				else
					this.visitor = new MatingInstanceVisitor(first, second, offsetValue.doubleValue(), tangentFlag);
				feasibleConstraints = this.visitor.getFeasibleConstraints();
				type = this.visitor.newMatingType(typeNum, offsetValue.doubleValue(), tangentFlag, false);
			}
			angleDirection = computeAngleAxisDirection();
		}

		/// <summary>
		/// Compares by reference and ignores order, so (A, B) and (B, A) count as the same pair.
		/// </summary>
		public virtual bool isSamePair(MatingInstance newFirst, MatingInstance newSecond)
		{
			if ((getFirstInstance() == newFirst) && (getSecondInstance() == newSecond) || (getFirstInstance() == newSecond) && (getSecondInstance() == newFirst))
				return true;
			else
				return false;
		}

		public virtual bool hasTwoLinearGeometries()
		{
			return visitor.hasTwoLinearGeometries();
		}

		public virtual bool areBothInstancesPlanar()
		{
			return visitor.areBothInstancesPlanar();
		}

		/// <summary>
		/// Starts from the visitor's answer, then withholds the offset for a tangent mate between a
		/// cone and a cylinder or between a cone and a plane.
		/// </summary>
		public virtual bool isOffsetAvailable()
		{
			bool result = true;
			result = visitor.isOffsetAvailable();

			if (result == true)
			{
				if (visitor.isAConeAndACylinder() || visitor.isAConeAndAPlane())
				{
					if (getType() == TangentConstraint)
						result = false;
				}
			}
			return result;
		}


		/// <summary>
		/// Values within 1e-06 of zero count as no offset, so 5e-07 yields a tangent mate without
		/// an offset parameter; a missing parameter also gives false.
		/// </summary>
		private bool isTangentOffset()
		{
			bool result =
				(offsetParameter != null) &&
				(Math.abs(offsetParameter.getDouble().doubleValue()) > 1e-06);
			return result;
		}

		public virtual bool useIntrinsicAxis()
		{
			return visitor.useIntrinsicAxis();
		}
		public virtual double getTangentOffset()
		{
			return visitor.getTangentOffset();
		}

		/// <summary>
		/// With recomputeMatingInstances set, both targets are looked up again from the stored
		/// operation, and the instances are replaced only when both lookups return MatingInstance
		/// objects. The visitor is rebuilt in every case so it reflects the current instances,
		/// offset and tangent flag.
		/// </summary>
		public virtual void refreshData(bool recomputeMatingInstances)
		{
			if (recomputeMatingInstances)
			{
				IDesignMateOperation op = getOperation();
				if (op != null)
				{
					Object firstTargetObject = context.findTarget(op.getFirstMember(), op.getFirstTarget(false));
					Object secondTargetObject = context.findTarget(op.getSecondMember(), op.getSecondTarget(false));
					if ((firstTargetObject is MatingInstance) && (secondTargetObject is MatingInstance))
					{
						setFirstInstance((MatingInstance)firstTargetObject);
						setSecondInstance((MatingInstance)secondTargetObject);
					}
				}
			}
			visitor = getNewVisitor();

		}
		/// <summary>
		/// Returns null when an instance is missing, when the visitor disallows the needed variant,
		/// or for a type code not handled below. The point, axis and tangent branches read
		/// offsetParameter and the angle branch reads angleParameter, so the matching parameter has
		/// to be set beforehand.
		/// </summary>
		public virtual IDesignMateOperation newOperation()
		{
			const bool swapSpecifiedAlignment = true;

			MatingInference that = this;
			MatingInstance firstInstance = this.getFirstInstance();
			MatingInstance secondInstance = this.getSecondInstance();
			if (firstInstance == null || secondInstance == null)
				return null;

			int type = getType();
			IMember firstMember = firstInstance.getMember(true);
			IMember secondMember = secondInstance.getMember(true);
			IRemote firstTarget = firstInstance.getTarget();
			IRemote secondTarget = secondInstance.getTarget();
			bool inverted = true;

			switch (type)
			{
				// A zero, removable offset asks for a coincident mate and yields null if
				// coincidence is not allowed; any other offset gives a distance mate.
				case PointConstraint:
					{
						if (offsetParameter.getDouble().doubleValue() == 0 && offsetParameter.canRemove())
						{
							if (visitor.isCoincidentOK())
							{
								return that.getFactory().newCoincidentMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, false, inverted, false, false);
							}
						}
						else
						{
							return that.getFactory().newDistanceMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, offsetParameter, false, inverted, false, visitor.useIntrinsicAxis());
						}
						break;
					}
				// With a zero removable offset the result is concentric when allowed, else
				// coincident, else null. With a nonzero offset it is a parallel-distance mate only
				// when concentric and parallel are both allowed and the inference is not flagged
				// as created before V11; otherwise it is a distance mate that receives that flag.
				case AxisConstraint:
					{
						if (offsetParameter.getDouble().doubleValue() == 0 && offsetParameter.canRemove())
						{
							if (visitor.isConcentricOK())
							{
								bool alignment = getDCMDimensionAlign();

								// swapSpecifiedAlignment is the constant true, so the flag passed
								// here is simply the negation of lb.
								return that.getFactory().newConcentricMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, alignment, inverted, !(lb && swapSpecifiedAlignment),
									visitor.useIntrinsicAxis());
							}
							else if (visitor.isCoincidentOK())
							{
								return that.getFactory().newCoincidentMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, true, inverted, false, visitor.useIntrinsicAxis());
							}
						}
						else
						{
							if (visitor.isConcentricOK() && visitor.isParallelOK() && !getCreatedBeforeV11())
							{
								bool alignment = this.getDCMDimensionAlign();

								return that.getFactory().newParallelDistanceMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, offsetParameter, alignment, inverted, !(lb && swapSpecifiedAlignment),
									visitor.useIntrinsicAxis());
							}
							else
							{
								return that.getFactory().newDistanceMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, offsetParameter, true, inverted, false, visitor.useIntrinsicAxis(),
									getCreatedBeforeV11());
							}
						}
						break;
					}
				case AxisParallelConstraint:
					{
						if (visitor.isParallelOK())
						{
							return that.getFactory().newParallelMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, true, inverted, false, visitor.useIntrinsicAxis());
						}
						break;
					}
				// With a non-negligible offset the operation gets the offset parameter and the
				// visitor's tangent offset; otherwise the overload without an offset is used. A
				// nonzero tangent flag is passed on as true.
				case TangentConstraint:
					{
						if (visitor.isTangentOK())
						{
							int tangentFlag = getTangentFlag();
							if (isTangentOffset())
							{
								return that.getFactory().newTangentMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, tangentFlag, offsetParameter, visitor.getTangentOffset(), tangentFlag != 0,
									inverted, false, visitor.useIntrinsicAxis());
							}
							else
							{
								return that.getFactory().newTangentMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, tangentFlag, true, tangentFlag != 0, false);
							}
						}
						break;
					}
				// Uses the axis cached at construction rather than a fresh computation, so it
				// reflects the instances and mask known at that time.
				case AngledConstraint:
					{
						if (visitor.isAngleFeasible())
						{
							VectorXYZ axis = getAngleDirection();

							return that.getFactory().newAngleMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, angleParameter, axis);
						}
						break;
					}
			}

			return null;
		}
		/// <summary>
		/// The current name, operation and type are copied into the original fields before being
		/// overwritten, so the earlier mating stays reachable. The visitor is rebuilt last, after
		/// the new instances and type are in place, because getNewVisitor reads the tangent flag
		/// from the type.
		/// </summary>
		public virtual void ModifyInference(MatingInference newInference)
		{
			MatingInference that = this;
			this.originalName = this.name;
			this.originalOperation = this.operation;
			this.originalType = this.type;
			this.setFirstInstance(newInference.getFirstInstance());
			this.setSecondInstance(newInference.getSecondInstance());
			that.setMatingType(newInference.getMatingType());
			this.visitor = getNewVisitor();
		}


		/// <summary>
		/// Refreshes the cached mask from the visitor on each call, so it follows any rebuilt
		/// visitor.
		/// </summary>
		public virtual int getFeasibleConstraints()
		{
			this.feasibleConstraints = visitor.getFeasibleConstraints();
			int result = this.feasibleConstraints;

			return result;
		}
		public virtual VectorXYZ getAngleDirection()
		{
			return this.angleDirection;
		}

		public virtual int getTangentFlag()
		{
			return this.type.getTangentFlag();
		}

		public virtual Double getOffsetValue()
		{
			return this.offsetValue;
		}

		public virtual AngleUV getAngleValue()
		{
			return this.angleValue;
		}

		public virtual MatingInstance getFirstInstance()
		{
			return this.first;
		}

		public virtual MatingInstance getSecondInstance()
		{
			return this.second;
		}
		public virtual int getID()
		{
			return this.ID;
		}

		public virtual string getName()
		{
			return this.name;
		}
		public virtual int getType()
		{
			return this.type.getType();
		}

		public virtual bool getDCMDimensionAlign()
		{
			return this.type.getDCMDimensionAlign();
		}

		public virtual bool getCreatedBeforeV11()
		{
			return this.createdBeforeV11;
		}

		public virtual IAngleParameter getAngleParameter()
		{
			return this.angleParameter;
		}
		public virtual IDoubleParameter getOffsetParameter()
		{
			return this.offsetParameter;
		}
		public virtual IDesignMateOperation getOperation()
		{
			return this.operation;
		}
		/// <summary>
		/// Returns null while no operation has been attached with setOperation.
		/// </summary>
		public virtual IMating getMating()
		{
			IMating result;
			if (this.operation != null)
			{
				result = ((IDesignAssemblyOperation)this.operation).getMating();
			}
			else
			{
				result = null;
			}
			return result;
		}
		public virtual int getCurrentMatingIndex()
		{
			return this.currentMatingIndex;
		}
		public virtual string getOriginalName()
		{
			return this.originalName;
		}
		public virtual MatingType getOriginalType()
		{
			return this.originalType;
		}

		/// <summary>
		/// Builds a throwaway type with offset 0 and tangent flag -1 to get the hint for a
		/// candidate code; the inference's own type is not replaced.
		/// </summary>
		public virtual string getHint(int iType)
		{
			MatingType type = visitor.newMatingType(iType, 0, -1, false);
			type.updateHint(first, second);
			return type.getHint();
		}
		public virtual bool flippable()
		{
			return this.type.flippable(this.first, this.second);
		}
		public virtual bool hasOffset()
		{
			return this.type.hasOffset();
		}
		public virtual bool hasAngle()
		{
			return this.type.hasAngle();
		}

		public virtual void setFirstInstance(MatingInstance instance)
		{
			this.first = instance;
		}
		public virtual void setSecondInstance(MatingInstance instance)
		{
			this.second = instance;
		}

		/// <summary>
		/// Keeps the offset stored in the current type and replaces the kind, tangent flag and
		/// alignment.
		/// </summary>
		public virtual void setType(int newType, int tangentFlag, bool dcmAligned)
		{
			this.type = visitor.newMatingType(newType, type.getOffset(), tangentFlag, dcmAligned);
		}

		public virtual void setOffsetParameter(IDoubleParameter inParam)
		{
			this.offsetParameter = inParam;
		}

		public virtual void setAngleParameter(IAngleParameter inParam)
		{
			this.angleParameter = inParam;
		}

		/// <summary>
		/// A null value is ignored. A parameter transaction must be open on the current session.
		/// The value is written through the session and read back into offsetValue, and the visitor
		/// is then rebuilt so it uses the new offset.
		/// </summary>
		public virtual void setOffset(Object value)
		{
			if (value != null)
			{
				IEngineeringSession session = context.getCurrentSession();
				ErrorHandling.assert(session.getCurrentParameterTransaction() != null);
				if (offsetParameter != null)
				{
					session.setParameterValue(offsetParameter, value);
				}
				offsetValue = (Double)offsetParameter.getValue();
				refreshData(false);
			}
		}

		/// <summary>
		/// Same sequence as setOffset, but for the angle parameter: angleValue is read back from
		/// the parameter after the session sets it.
		/// </summary>
		public virtual void setAngle(Object value)
		{
			if (value != null)
			{
				IEngineeringSession session = context.getCurrentSession();
				ErrorHandling.assert(session.getCurrentParameterTransaction() != null);
				if (angleParameter != null)
				{
					session.setParameterValue(angleParameter, value);
				}
				angleValue = (AngleUV)angleParameter.getValue();
				refreshData(false);
			}
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}
		public virtual void setOperation(IDesignMateOperation newOperation)
		{
			this.operation = newOperation;
		}

		public virtual void setCurrentMatingIndex(int value)
		{
			this.currentMatingIndex = value;
		}

		public virtual void setTangentFlag(int newTangentFlag)
		{
			this.type.setTangentFlag(newTangentFlag);
		}
		/// <summary>
		/// Before flipping, the type's offset is set to the current angle in radians for an angle
		/// mate, or to the offset value otherwise, so the flip works from current numbers. The
		/// flipped type is returned; this.type is not reassigned here.
		/// </summary>
		public virtual MatingType getFlip()
		{
			MatingType result = null;
			if (this.type.getType() == AngledConstraint)
			{
				type.setOffset(this.angleValue.getRadians());
			}
			else
			{
				type.setOffset(this.offsetValue.doubleValue());
			}

			if (this.type != null)
			{
				result = type.flip(this.first, this.second);
			}

			return result;
		}


		/// <summary>
		/// Returns null unless both instances exist and the angle bit is in the cached mask, and
		/// also when either normal is missing. Otherwise the axis is normal1 crossed with normal2;
		/// for normals (0,0,1) and (1,0,0) that gives (0,1,0). When the normals are parallel the
		/// cross product is shorter than 1e-09, so the axis becomes normal1 crossed with the first
		/// instance's plane U vector, or normal1.perpendicular() if no plane is found.
		/// </summary>
		public virtual VectorXYZ computeAngleAxisDirection()
		{
			MatingInstance firstInstance = this.getFirstInstance();
			MatingInstance secondInstance = this.getSecondInstance();
			VectorXYZ desiredNormal = null;

			if (firstInstance == null || secondInstance == null || (feasibleConstraints & AngledConstraint) != AngledConstraint)
				return null;

			VectorXYZ normal1 = visitor.getNormalForAngle(firstInstance);
			VectorXYZ normal2 = visitor.getNormalForAngle(secondInstance);
			if (normal1 != null && normal2 != null)
			{
				desiredNormal = normal1.crossProduct(normal2);
				if (desiredNormal.getLength() < 1e-09)
				{
					PlaneXYZ plane = getPlane(firstInstance);
					if (plane != null)
						return normal1.crossProduct(plane.getUvector());
					else
						return normal1.perpendicular();
				}
			}

			return desiredNormal;

		}
		public IDesignOperationFactory getFactory()
		{
			return context.getOperationFactory();
		}
		/// <summary>
		/// A PlaneInstance supplies its plane directly, a target implementing IGeometrySource
		/// supplies its normal plane, and anything else gives null.
		/// </summary>
		public virtual PlaneXYZ getPlane(MatingInstance instance)
		{
			PlaneInstance planeInstance;
			object type = instance.getTarget();
			IGeometrySource geomSource;
			PlaneXYZ result;
			if (instance is PlaneInstance)
			{
				planeInstance = (PlaneInstance)instance;
				result = planeInstance.getPlane();
			}
			else if (type is IGeometrySource)
			{
				geomSource = (IGeometrySource)instance.getTarget();
				result = geomSource.getNormalPlane();
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Reads the tangent flag from the current type, so the type must be set before this is
		/// called.
		/// </summary>
		public virtual MatingInstanceVisitor getNewVisitor()
		{
			return new MatingInstanceVisitor(getFirstInstance(), getSecondInstance(), offsetValue.doubleValue(), getTangentFlag());
		}

		private void setMatingType(MatingType newType)
		{
			this.type = newType;
		}
		private MatingType getMatingType()
		{
			return this.type;
		}

		/// <summary>
		/// Sets the flag described on lb; newOperation passes its negation to the concentric and
		/// parallel-distance factory calls.
		/// </summary>
		public virtual void specifyDCMAlignment(bool value)
		{
			this.lb = value;
		}

		public virtual bool getSpecifyDCMAlignment()
		{
			return this.lb;
		}
		#region java.lang.Object
		/// <summary>
		/// Returns a shallow copy made by base.MemberwiseClone, so the copy shares the instances,
		/// visitor, type, parameters and operation with this object.
		/// </summary>
		public new virtual System.Object MemberwiseClone()
		{
			System.Object tempObject;
			ObjectImpl.clone(this);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}

		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		#endregion
	}
}
