/*
 * Classifies a pair of mating instances as planes, lines, points, circles, cylinders, cones,
 * spheres, toroids or irregular faces, and works out which assembly constraints can join them. The
 * four-argument constructor stores the pair, the offset and the tangent flag, then initConstants
 * caches shape flags for either side and both sides, axis coplanarity and unit conversion factors.
 * Every feasibility predicate reads those cached flags, so they go stale if first or second
 * changes without another initConstants call. getFeasibleConstraints packs the results into a
 * bitmask, and getDefaultType must come after it because it reads the stored mask. newMatingType
 * turns one bit into a nested MatingType whose flip, flippable and updateHint query the visitor
 * again about the instances passed to them.
 */
namespace com.renvonix.design.client
{
	using System;
	using System.ComponentModel;
	using Microsoft.Win32;
	using com.ms.vjsharp.cor;


	using com.renvonix;
	using com.renvonix.topology;
	using com.renvonix.geometry;
	using com.renvonix.engineering;

	using com.renvonix.design;

	using com.renvonix.design;

	using com.renvonix.design;
	using com.renvonix.design.server;

	using com.renvonix.design.client;

	using com.renvonix.design.client;	
	

	using com.renvonix.executive.locale;


	[JavaInterfaces("1;com/renvonix/design/IRenvonixMatingsConstants;")]
	public class MatingInstanceVisitor : IRenvonixMatingsConstants
	{
		/// <summary>
		/// The two instances under comparison. Every shape predicate and cached flag is computed
		/// from them, and initConstants reads through first to reach the assembly's unit factor.
		/// </summary>
		[JavaFlags(4)]
		public MatingInstance first;
		[JavaFlags(4)]
		public MatingInstance second;
		/// <summary>
		/// Cached by initConstants from areAxesCoPlanar. isOffsetAvailable returns this value for
		/// the pairings that have two axes.
		/// </summary>
		private bool areAxesCoplanar;
		/// <summary>
		/// Each is-A flag is true when first or second, or both, is of that kind. They are filled
		/// only in initConstants, so all of them stay false after the no-argument constructor.
		/// </summary>
		[JavaFlags(4)]
		public bool isACircular;
		[JavaFlags(4)]
		public bool isACone;
		[JavaFlags(4)]
		public bool isACylindrical;
		[JavaFlags(4)]
		public bool isASpherical;
		[JavaFlags(4)]
		public bool isAnIrregularSurface;
		[JavaFlags(4)]
		public bool isALine;
		[JavaFlags(4)]
		public bool isAPlane;
		[JavaFlags(4)]
		public bool isAPoint;
		[JavaFlags(4)]
		public bool isAToroid;
		/// <summary>
		/// Each has-Two flag is true only when first and second are both of that kind, whereas the
		/// is-A flags need just one side.
		/// </summary>
		private bool hasTwoCylinders;
		private bool hasTwoCones;
		private bool hasTwoLines;
		/// <summary>
		/// In getTangentOffset, 0 selects the sum of radii plus offset and any other value selects
		/// the difference. DefaultTangent.flip toggles between 0 and 1.
		/// </summary>
		[JavaFlags(4)]
		public int tangentFlag;
		[JavaFlags(4)]
		public double offset;
		/// <summary>
		/// These scale each side's radius into assembly units as side factor divided by assembly
		/// factor. A side with no member falls back to the assembly factor, giving a ratio of 1.
		/// </summary>
		private double firstUnitConversionFactor;
		private double secondUnitConversionFactor;
		private double assemblyUnitConversionFactor;
		/// <summary>
		/// A bitmask written by getFeasibleConstraints with bits mate 1, orient 2, align 4, angle 8
		/// and tangent 16, then read by getDefaultType.
		/// </summary>
		[JavaFlags(4)]
		public int feasibleConstraints;

		
		/// <summary>
		/// Leaves every field at its default value and does not run initConstants, so the instances
		/// and flags must be set before any predicate is meaningful.
		/// </summary>
		public MatingInstanceVisitor()
		{
			
		}

		
		public MatingInstanceVisitor(MatingInstance firstInstance, MatingInstance secondInstacne, double offset, int tangentFlag) : base()
		{
			this.first = firstInstance;
			this.second = secondInstacne;
			this.offset = offset;
			this.tangentFlag = tangentFlag;
			// Must run last because it derives every cached flag and factor from the fields
			// assigned just above.
			this.initConstants();
		}

		private int getTangentFlag()
		{
			return this.tangentFlag;
		}

		/// <summary>
		/// Computes the centre distance for a tangent constraint from each side's radius in
		/// assembly units. Cylinders and spheres use the major radius, a toroid uses major plus
		/// minor, and any other shape contributes 0. For example, a cylinder of radius 10 and a
		/// sphere of radius 5 with all factors 1 and offset 2 give 17 when the flag is 0 and 3
		/// otherwise.
		/// </summary>
		public virtual double getTangentOffset()
		{
			double firstRadius = 0.0;
			double secondRadius = 0.0;
			if (this.isCylindrical(this.first))
			{
				IGeometrySource topologyItem = (IGeometrySource) this.first.getTarget();
				// The ratio converts part units into assembly units: a part factor of 2 over an
				// assembly factor of 1 doubles the radius.
				firstRadius = this.firstUnitConversionFactor / this.assemblyUnitConversionFactor * topologyItem.getMajorRadius();
			}
			if (this.isSpherical(this.first))
			{
				IGeometrySource topologyItem = (IGeometrySource) this.first.getTarget();
				firstRadius = this.firstUnitConversionFactor / this.assemblyUnitConversionFactor * topologyItem.getMajorRadius();
			}
			// Runs after the cylinder and sphere checks, so if it also matches, the toroid radius
			// replaces the earlier value.
			if (this.isToroid(this.first))
			{
				IGeometrySource topologyItem = (IGeometrySource) this.first.getTarget();
				ToroidXYZ toroid = topologyItem.getToroid();
				firstRadius = this.firstUnitConversionFactor / this.assemblyUnitConversionFactor * (toroid.getMinorRadius() + toroid.getMajorRadius());
			}
			if (this.isCylindrical(this.second))
			{
				IGeometrySource topologyItem = (IGeometrySource) this.second.getTarget();
				secondRadius = this.secondUnitConversionFactor / this.assemblyUnitConversionFactor * topologyItem.getMajorRadius();
			}
			if (this.isSpherical(this.second))
			{
				IGeometrySource topologyItem = (IGeometrySource) this.second.getTarget();
				secondRadius = this.secondUnitConversionFactor / this.assemblyUnitConversionFactor * topologyItem.getMajorRadius();
			}
			if (this.isToroid(this.second))
			{
				IGeometrySource topologyItem = (IGeometrySource) this.second.getTarget();
				ToroidXYZ toroid = topologyItem.getToroid();
				secondRadius = this.secondUnitConversionFactor / this.assemblyUnitConversionFactor * (toroid.getMinorRadius() + toroid.getMajorRadius());
			}
			double result;
			if (this.getTangentFlag() == 0)
			{
				result = firstRadius + secondRadius + this.getOffset();
			}
			else
			{
				result = firstRadius - secondRadius - this.getOffset();
			}
			return result;
		}

		/// <summary>
		/// Align is allowed unless an irregular face is involved, provided either the concentric
		/// rule (no plane) or the coincident rule holds.
		/// </summary>
		public virtual bool isAlignFeasible()
		{
			bool result;
			if (!this.isAnIrregularSurface && (this.isConcentricOK() || this.isCoincidentOK()))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual bool isAngleFeasible()
		{
			return this.isAngleOK();
		}

		/// <summary>
		/// Angle needs a direction on both sides, so points, irregular faces, spheres, toroids and
		/// cones each rule it out.
		/// </summary>
		public virtual bool isAngleOK()
		{
			return !(this.isAPoint || this.isAnIrregularSurface || this.isASpherical || this.isAToroid || this.isACone);
		}

		/// <summary>
		/// True for any point, for a line paired with something other than a circle or toroid, for
		/// a plane with no cylinder, cone or toroid, and also for a plane paired with a cylinder or
		/// cone.
		/// </summary>
		public virtual bool isCoincidentOK()
		{
			return this.isAPoint || (this.isALine && !this.isACircular && !this.isAToroid) || (this.isAPlane && !this.isACylindrical && !this.isACone && !this.isAToroid) || (this.isACylindrical && this.isAPlane) || (this.isACone && this.isAPlane);
		}

		/// <summary>
		/// Concentric only needs both sides to have an axis, which this test approximates as
		/// neither side being a plane.
		/// </summary>
		public virtual bool isConcentricOK()
		{
			return !this.isAPlane;
		}

		public virtual bool isMateFeasible()
		{
			bool result;
			// The first term reduces to a sphere present without a point. The remaining terms
			// reject irregular faces, two cylinders, plane with cylinder or cone, cone with
			// cylinder, plane with line, and cylinder with line. A pair that fails isCoincidentOK
			// still passes only when it has no line, has a cylinder, and has an offset above
			// 1E-06.
			if ((this.isASpherical && (!this.isASpherical || !this.isAPoint)) || (this.isAnIrregularSurface || this.hasTwoCylinders || (this.isACylindrical && this.isAPlane) || (this.isACone && this.isAPlane) || (this.isACone && this.isACylindrical) || (!this.isCoincidentOK() && (this.isALine || !this.isACylindrical || !this.hasNonZeroOffset())) || (this.isAPlane && this.isALine) || (this.isACylindrical && this.isALine)))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// For a cylinder or cone paired with a line, or for two cylinders, two cones or two lines,
		/// an offset makes sense only if the axes are coplanar. Every other pairing always allows
		/// one.
		/// </summary>
		public virtual bool isOffsetAvailable()
		{
			bool applyIfAreAxesCoplanar = this.isACylindrical || this.isACone;
			bool result;
			if ((applyIfAreAxesCoplanar && this.isALine) || this.hasTwoCylinders || this.hasTwoCones || this.hasTwoLines)
			{
				result = this.areAxesCoplanar;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public virtual bool isAConeAndACylinder()
		{
			return this.isACone && this.isACylindrical;
		}

		public virtual bool isAConeAndAPlane()
		{
			return this.isACone && this.isAPlane;
		}

		/// <summary>
		/// Picks a direction for measuring angles, which may be null. A plane's normal is taken
		/// first, and a geometry target then overrides it with its normal plane or, failing that,
		/// its symmetry axis. Targets that are not geometry fall back to a straight edge's
		/// direction or an axis's direction.
		/// </summary>
		[JavaFlags(4)]
		public virtual VectorXYZ getNormalForAngle(MatingInstance instance)
		{
			VectorXYZ direction = null;
			if (instance is PlaneInstance)
			{
				PlaneInstance planeInstance = (PlaneInstance) instance;
				direction = planeInstance.getPlane().normal;
			}
			Object target = instance.getTarget();
			if (target is IGeometrySource)
			{
				IGeometrySource tsf = (IGeometrySource) target;
				if (tsf.hasNormalPlane())
				{
					direction = tsf.getNormalPlane().normal;
				}
				else
				{
					if (tsf.hasSymmetryAxis())
					{
						direction = tsf.getSymmetryAxis().direction;
					}
				}
			}
			else
			{
				if (instance is EdgeInstance)
				{
					EdgeInstance edgeInstance = (EdgeInstance) instance;
					if (edgeInstance.getEdge().isStraight())
					{
						direction = edgeInstance.getEdge().getDirection();
					}
				}
				else if (instance is AxisInstance)
				{
					direction = ((AxisInstance) instance).getAxis().direction;
				}
			}
			// The direction is in the member's local frame, so it is mapped through the member
			// transform. Without a member, or with no direction found, it is returned unchanged.
			IDesignMember member = instance.getMember();
			VectorXYZ transformedDirection = null;
			if (member != null && direction != null)
			{
				transformedDirection = member.getTransform().transform(direction);
			}
			else
			{
				transformedDirection = direction;
			}
			return transformedDirection;
		}

		public virtual bool hasTwoLinearGeometries()
		{
			return this.hasTwoCylinders || this.hasTwoCones || this.hasTwoLines;
		}

		public virtual bool areBothInstancesPlanar()
		{
			return this.isPlane(this.first) && this.isPlane(this.second);
		}

		public virtual bool isOrientFeasible()
		{
			bool result;
			// Orient only needs a direction on each side, so the parallel rule, no point and no
			// sphere, decides it.
			if (this.isAnIrregularSurface || !this.isParallelOK())
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public virtual bool isTangentFeasible()
		{
			bool result;
			if (this.isAnIrregularSurface || !this.isTangentOK())
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public virtual bool isParallelOK()
		{
			return !(this.isAPoint || this.isASpherical);
		}

		public virtual bool isTangentOK()
		{
			// Tangent needs a curved surface on at least one side, and any edge, axis or point
			// involvement rules it out even when such a surface is present.
			bool isAppliesToEdge = this.isALine || this.isACircular || this.isAPoint;
			bool result;
			if ((!this.isACylindrical && !this.isASpherical && !this.isACone && !this.isAToroid) || isAppliesToEdge)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public virtual void setOffset(double newOffset)
		{
			this.offset = newOffset;
		}

		public virtual void setTangentFlag(int newTangentFlag)
		{
			this.tangentFlag = newTangentFlag;
		}

		/// <summary>
		/// True for a line with a circle or a toroid, for a circle without a plane, for a sphere,
		/// or whenever either instance fails isPlane. It can therefore be false only when both
		/// instances pass isPlane.
		/// </summary>
		public virtual bool useIntrinsicAxis()
		{
			bool result = false;
			if (this.isALine && this.isACircular || (this.isALine && this.isAToroid))
			{
				result = true;
			}
			else if (this.isACircular && !this.isAPlane || (!this.isPlane(this.first) || !this.isPlane(this.second)) || this.isASpherical)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the mask from scratch on each call. For two planes, angle, mate, align and
		/// orient pass but tangent does not, giving 8 + 1 + 4 + 2 = 15.
		/// </summary>
		public virtual int getFeasibleConstraints()
		{
			this.feasibleConstraints = 0;
			if (this.isAngleFeasible())
			{
				this.feasibleConstraints += 8;
			}
			if (this.isMateFeasible())
			{
				this.feasibleConstraints += 1;
			}
			if (this.isAlignFeasible())
			{
				this.feasibleConstraints += 4;
			}
			if (this.isOrientFeasible())
			{
				this.feasibleConstraints += 2;
			}
			if (this.isTangentFeasible())
			{
				this.feasibleConstraints += 16;
			}
			return this.feasibleConstraints;
		}

		/// <summary>
		/// Chooses one constraint by fixed priority: mate, then align, orient, tangent and finally
		/// angle. A mask of 15 yields 1, a mask of 24 yields 16, and a mask of 0 yields 0, which
		/// newMatingType maps to UndefinedType.
		/// </summary>
		public virtual int getDefaultType()
		{
			int type = 0;
			if ((this.feasibleConstraints & 1) == 1)
			{
				type = 1;
			}
			else if ((this.feasibleConstraints & 4) == 4)
			{
				type = 4;
			}
			else if ((this.feasibleConstraints & 2) == 2)
			{
				type = 2;
			}
			else if ((this.feasibleConstraints & 16) == 16)
			{
				type = 16;
			}
			else if ((this.feasibleConstraints & 8) == 8)
			{
				type = 8;
			}
			return type;
		}

		/// <summary>
		/// Only types 1, 2, 4, 8 and 16 get a concrete mating. Every other value, including 0,
		/// gets UndefinedType.
		/// </summary>
		public virtual MatingType newMatingType(int type, double value, int tangentFlag, bool DCMAligned)
		{
			MatingType defaultMating = null;
			int num = type;
			switch (num)
			{
				// For mate, orient, align and tangent, value is passed on as an offset. For angle,
				// it is passed as the angle.
				case 1:
					defaultMating = new MatingInstanceVisitor.DefaultMate(this, value);
					break;
				case 2:
					defaultMating = new MatingInstanceVisitor.DefaultOrient(this, value);
					break;
				case 4:
					defaultMating = new MatingInstanceVisitor.DefaultAlign(this, value, DCMAligned);
					break;
				case 8:
					defaultMating = new MatingInstanceVisitor.DefaultAngle(this, value, DCMAligned);
					break;
				case 16:
					defaultMating = new MatingInstanceVisitor.DefaultTangent(this, value, tangentFlag);
					break;
				default:
					defaultMating = new MatingInstanceVisitor.UndefinedType(this);
					break;
			}
			return defaultMating;
		}

		/// <summary>
		/// Returns false immediately if a geometry target has no symmetry axis. A target that is
		/// neither geometry nor an axis instance leaves its axis null, which also gives false.
		/// </summary>
		private bool areAxesCoPlanar(MatingInstance first, MatingInstance second)
		{
			AxisXYZ firstAxis = null;
			AxisXYZ secondAxis = null;
			if (first.getTarget() is IGeometrySource)
			{
				IGeometrySource tsf = (IGeometrySource) first.getTarget();
				if (tsf.hasSymmetryAxis())
				{
					firstAxis = tsf.getSymmetryAxis();
				}
				else
				{
					return false;
				}
			}
			else if (first is AxisInstance)
			{
				AxisInstance aInstance = (AxisInstance) first;
				firstAxis = aInstance.getAxis();
			}
			if (first.getMember() != null && firstAxis != null)
			{
				// Axes are moved into assembly space through each member's transform so the two
				// can be compared in one frame.
				firstAxis = first.getMember().getTransform().transform(firstAxis);
			}
			if (second.getTarget() is IGeometrySource)
			{
				IGeometrySource tsf = (IGeometrySource) second.getTarget();
				if (tsf.hasSymmetryAxis())
				{
					secondAxis = tsf.getSymmetryAxis();
				}
				else
				{
					return false;
				}
			}
			else if (second is AxisInstance)
			{
				AxisInstance aInstance = (AxisInstance) second;
				secondAxis = aInstance.getAxis();
			}
			if (second.getMember() != null && secondAxis != null)
			{
				secondAxis = second.getMember().getTransform().transform(secondAxis);
			}
			bool result;
			if (firstAxis != null && secondAxis != null)
			{
				result = firstAxis.isPlanarWith(secondAxis);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Uses a tolerance of 1E-06, so an offset of 5E-07 counts as zero.
		/// </summary>
		private bool hasNonZeroOffset()
		{
			return java.lang.Math.abs(this.getOffset()) > 1E-06;
		}

		private double getOffset()
		{
			return this.offset;
		}

		public virtual void initConstants()
		{
			this.areAxesCoplanar = this.areAxesCoPlanar(this.first, this.second);
			this.isACircular = this.isCircular(this.first) || this.isCircular(this.second);
			this.isACone = this.isConical(this.first) || this.isConical(this.second);
			this.isACylindrical = this.isCylindrical(this.first) || this.isCylindrical(this.second);
			this.isASpherical = this.isSpherical(this.first) || this.isSpherical(this.second);
			this.hasTwoCylinders = this.isCylindrical(this.first) && this.isCylindrical(this.second);
			this.hasTwoCones = this.isConical(this.first) && this.isConical(this.second);
			this.hasTwoLines = this.isLine(this.first) && this.isLine(this.second);
			this.isALine = this.isLine(this.first) || this.isLine(this.second);
			this.isAPlane = this.isPlane(this.first) || this.isPlane(this.second);
			this.isAPoint = this.isPoint(this.first) || this.isPoint(this.second);
			this.isAToroid = this.isToroid(this.first) || this.isToroid(this.second);
			this.isAnIrregularSurface = this.isIrregularSurface(this.first) || this.isIrregularSurface(this.second);
			// Requires first to have an owner whose design has an owner. The assembly factor must
			// be set before the two lines below, which fall back to it.
			this.assemblyUnitConversionFactor = this.first.getOwner().getDesign().getOwner().getDefaultUnitConversionFactor();
			this.firstUnitConversionFactor = ((this.first.getMember() != null) ? this.first.getMember().getPart().getOwner().getDefaultUnitConversionFactor() : this.assemblyUnitConversionFactor);
			this.secondUnitConversionFactor = ((this.second.getMember() != null) ? this.second.getMember().getPart().getOwner().getDefaultUnitConversionFactor() : this.assemblyUnitConversionFactor);
		}

		[JavaFlags(4)]
		public virtual bool isIrregularSurface(MatingInstance instance)
		{
			bool result;
			// Any face that matches none of the five recognised surface kinds counts as irregular.
			// Non-face instances never do.
			if (instance is FaceInstance && !this.isCylindrical(instance) && !this.isPlane(instance) && !this.isSpherical(instance) && !this.isConical(instance) && !this.isToroid(instance))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual bool isCircular(MatingInstance instance)
		{
			bool result;
			// Only edges can be circular here. A circular face is handled by isCylindrical or
			// isConical instead.
			if (instance is EdgeInstance && instance.getTarget() is IGeometrySource)
			{
				result = ((IGeometrySource) instance.getTarget()).isCircular();
			}
			else
			{
				result = false;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual bool isCylindrical(MatingInstance instance)
		{
			bool result;
			if (instance is FaceInstance)
			{
				IFace face = ((FaceInstance) instance).getFace();
				// For faces, the face's own cylinder test decides the result.
				result = face.isCylindrical();
			}
			else if (instance.getTarget() is IGeometrySource)
			{
				IGeometrySource topologyItem = (IGeometrySource) instance.getTarget();
				// For non-face targets, any circular geometry that is not spherical counts, so a
				// circular edge is both circular and cylindrical.
				result = topologyItem.isCircular() && !topologyItem.isSpherical();
			}
			else
			{
				result = false;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual bool isConical(MatingInstance instance)
		{
			bool result;
			if (instance is FaceInstance)
			{
				IFace face = ((FaceInstance) instance).getFace();
				// A cone is inferred as a circular face that is not a cylinder, sphere or torus.
				// Non-face instances are never conical.
				if (face.isCircular() && !face.isCylindrical() && !face.isSpherical() && !face.isToroidal())
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual bool isSpherical(MatingInstance instance)
		{
			bool result;
			if (instance.getTarget() is IGeometrySource)
			{
				IGeometrySource topologyItem = (IGeometrySource) instance.getTarget();
				result = topologyItem.isSpherical();
			}
			else
			{
				result = false;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual bool isLine(MatingInstance instance)
		{
			// A line is either a straight edge or an axis instance. A curved edge is not a line.
			bool isAnEdge = instance is EdgeInstance && ((EdgeInstance) instance).getEdge().isStraight();
			bool isAnAxis = instance is AxisInstance;
			return isAnEdge || isAnAxis;
		}

		[JavaFlags(4)]
		public virtual bool isPerpendicularOK(AngleUV angle)
		{
			// Treats the angle as perpendicular when its cosine is below 1E-09 in magnitude.
			return java.lang.Math.abs(angle.getCosine()) < 1E-09;
		}

		[JavaFlags(4)]
		public virtual bool isPlane(MatingInstance instance)
		{
			bool result;
			if (instance is PlaneInstance)
			{
				result = true;
			}
			else
			{
				Object target = instance.getTarget();
				if (target is IGeometrySource)
				{
					IGeometrySource tsf = (IGeometrySource) instance.getTarget();
					// A circular geometry with a normal plane, such as a circle, is excluded so
					// that it does not count as a plane.
					if (tsf.hasNormalPlane() && !tsf.isCircular())
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual bool isPoint(MatingInstance instance)
		{
			// Both vertices and standalone points count as points.
			return instance is VertexInstance || instance is PointInstance;
		}

		[JavaFlags(4)]
		public virtual bool isToroid(MatingInstance instance)
		{
			Object edgeTarget = instance.getTarget();
			bool result;
			if (edgeTarget is IGeometrySource)
			{
				IGeometrySource tsf = (IGeometrySource) edgeTarget;
				result = tsf.isToroidal();
			}
			else
			{
				result = false;
			}
			return result;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"),JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			// Calls ObjectImpl.clone first and then returns the shallow copy made by the base
			// MemberwiseClone.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			// Builds the string through the vjsharp ObjectImpl helper.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		[InnerAttribute, JavaFlags(34)]
		private class UndefinedType: MatingType
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private MatingInstanceVisitor visitor;

			public UndefinedType(MatingInstanceVisitor visitor) : base(0, 0.0)
			{
				this.visitor = visitor;
				if (visitor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(visitor);
				}
			}

			public override MatingType flip(Object first, Object second)
			{
				return null;
			}

			public override bool flippable(Object first, Object second)
			{
				return false;
			}

			public override void updateHint(Object first, Object second)
			{
				this.setHint("");
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute, JavaFlags(34)]
		private class DefaultMate: MatingType
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private MatingInstanceVisitor visitor;

			public DefaultMate(MatingInstanceVisitor visitor, double offset) : base(1, offset)
			{
				this.visitor = visitor;
				if (visitor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(visitor);
				}
			}

			public override MatingType flip(Object first, Object second)
			{
				MatingType result;
				if (this.visitor.isPlane((MatingInstance) first) && this.visitor.isPlane((MatingInstance) second))
				{
					// The new align starts with DCM alignment set to false, whatever the caller
					// passed earlier.
					result = new MatingInstanceVisitor.DefaultAlign(this.visitor, this.getOffset(), false);
				}
				else
				{
					result = null;
				}
				return result;
			}

			public override bool flippable(Object first, Object second)
			{
				bool result;
				if (this.visitor.isPlane((MatingInstance) first) && this.visitor.isPlane((MatingInstance) second))
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}

			public override void updateHint(Object first, Object second)
			{
				// The generic hint stays unless first and second are both planes, or first is a
				// line and second is a cone. The order of the instances matters here.
				string hint = com.renvonix.executive.locale.LString.getLocalizedString("HINT_MATE");
				if (this.visitor.isPlane((MatingInstance) first))
				{
					if (this.visitor.isPlane((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTMATEPLANEPLANE");
					}
				}
				else if (this.visitor.isLine((MatingInstance) first) && this.visitor.isConical((MatingInstance) second))
				{
					hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTMATELINECONE");
				}
				this.setHint(hint);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute, JavaFlags(34)]
		private class DefaultAlign: MatingType
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private MatingInstanceVisitor visitor;

			public DefaultAlign(MatingInstanceVisitor visitor, double offset, bool DCMAligned) : base(4, offset, DCMAligned)
			{
				this.visitor = visitor;
				if (visitor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(visitor);
				}
			}

			public override MatingType flip(Object first, Object second)
			{
				bool toggle = true;
				MatingType result;
				// Two planes turn into a mate. Any other pair without a plane toggles
				// DCMDimensionAlign on this object and returns the same object rather than a copy.
				if (this.visitor.isPlane((MatingInstance) first) && this.visitor.isPlane((MatingInstance) second))
				{
					result = new MatingInstanceVisitor.DefaultMate(this.visitor, this.getOffset());
				}
				else if (this.visitor.isConcentricOK())
				{
					this.DCMDimensionAlign = (this.DCMDimensionAlign == toggle ? false : true);
					result = this;
				}
				else
				{
					result = null;
				}
				return result;
			}

			public override bool flippable(Object first, Object second)
			{
				bool result;
				// Mirrors flip: a pair with no plane, or two planes, can flip. A plane paired with
				// a non-plane cannot, and flip returns null for it.
				if (this.visitor.isConcentricOK())
				{
					result = true;
				}
				else if (this.visitor.isPlane((MatingInstance) first) && this.visitor.isPlane((MatingInstance) second))
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}

			public override void updateHint(Object first, Object second)
			{
				string hint = com.renvonix.executive.locale.LString.getLocalizedString("HINT_ALIGN");
				// The branch is chosen by the kind of first, and the partner is then read from the
				// either-side flags. Those flags also cover first itself, so the checks run in
				// order and the first match wins.
				if (this.visitor.isPlane((MatingInstance) first))
				{
					if (this.visitor.isACylindrical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNPLANECYLINDER");
					}
					else if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNPLANECONE");
					}
					else if (this.visitor.isALine)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNPLANELINE");
					}
					else if (this.visitor.isASpherical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNPLANESPHERE");
					}
					else if (this.visitor.isACircular)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNPLANECIRCLE");
					}
				}
				else if (this.visitor.isCircular((MatingInstance) first))
				{
					if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNCIRCLECONE");
					}
					else if (this.visitor.isCircular((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNCIRCLECIRCLE");
					}
				}
				else if (this.visitor.isCylindrical((MatingInstance) first))
				{
					if (this.visitor.isCylindrical((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNCYLINDERCYLINDER");
					}
					else if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNCYLINDERCONE");
					}
					else if (this.visitor.isALine)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNCYLINDERLINE");
					}
					else if (this.visitor.isASpherical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNCYLINDERSPHERE");
					}
					else if (this.visitor.isACircular)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNCYLINDERCIRCLE");
					}
				}
				else if (this.visitor.isLine((MatingInstance) first))
				{
					if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNLINECONE");
					}
					else if (this.visitor.isLine((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNLINELINE");
					}
					else if (this.visitor.isASpherical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNLINESPHERE");
					}
					else if (this.visitor.isACircular)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNLINECIRCLE");
					}
				}
				else if (this.visitor.isSpherical((MatingInstance) first))
				{
					if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNSPHERECONE");
					}
					else if (this.visitor.isSpherical((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNSPHERESPHERE");
					}
					else if (this.visitor.isACircular)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTALIGNSPHERECIRCLE");
					}
				}
				this.setHint(hint);
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute, JavaFlags(34)]
		private class DefaultOrient: MatingType
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private MatingInstanceVisitor visitor;

			public DefaultOrient(MatingInstanceVisitor visitor, double offset) : base(2, offset)
			{
				this.visitor = visitor;
				if (visitor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(visitor);
				}
			}

			public override MatingType flip(Object first, Object second)
			{
				return null;
			}

			public override bool flippable(Object first, Object second)
			{
				return false;
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute, JavaFlags(34)]
		private class DefaultAngle: MatingType
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private MatingInstanceVisitor visitor;

			public DefaultAngle(MatingInstanceVisitor visitor, double angle, bool dcmAligned) : base(8, angle, dcmAligned)
			{
				this.visitor = visitor;
				if (visitor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(visitor);
				}
			}

			public override MatingType flip(Object first, Object second)
			{
				// Flipping adds π radians, so 0.5 becomes about 3.6416. No wrap into a fixed range
				// is applied.
				double newAngle = AngleUV.PI.getRadians() + this.getAngle();
				return new MatingInstanceVisitor.DefaultAngle(this.visitor, newAngle, this.getDCMDimensionAlign());
			}

			public override bool flippable(Object first, Object second)
			{
				return true;
			}

			public override void updateHint(Object first, Object second)
			{
				string hint = com.renvonix.executive.locale.LString.getLocalizedString("HINT_ANGLE");
				// As in align, first's kind picks the branch and the either-side flags pick the
				// partner, with the first match winning.
				if (this.visitor.isPlane((MatingInstance) first))
				{
					if (this.visitor.isPlane((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLEPLANEPLANE");
					}
					else if (this.visitor.isACylindrical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLEPLANECYLINDER");
					}
					else if (this.visitor.isALine)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLEPLANELINE");
					}
					else if (this.visitor.isACircular)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLEPLANECIRCLE");
					}
				}
				else if (this.visitor.isCircular((MatingInstance) first))
				{
					if (this.visitor.isCircular((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLECIRCLECIRCLE");
					}
				}
				else if (this.visitor.isCylindrical((MatingInstance) first))
				{
					if (this.visitor.isCylindrical((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLECYLINDERCYLINDER");
					}
					else if (this.visitor.isALine)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLECYLINDERLINE");
					}
					else if (this.visitor.isACircular)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLECYLINDERCIRCLE");
					}
				}
				else if (this.visitor.isLine((MatingInstance) first))
				{
					if (this.visitor.isLine((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLELINELINE");
					}
					else if (this.visitor.isACircular)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTANGLELINECIRCLE");
					}
				}
				this.setHint(hint);
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute, JavaFlags(34)]
		private class DefaultTangent: MatingType
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private MatingInstanceVisitor visitor;

			public DefaultTangent(MatingInstanceVisitor visitor, double offset, int tangentFlag) : base(16, offset, tangentFlag, false)
			{
				this.visitor = visitor;
				if (visitor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(visitor);
				}
			}

			public override MatingType flip(Object first, Object second)
			{
				// Swaps 0 and 1. Any other flag value becomes -1 on the new tangent, which keeps
				// the same offset.
				int newtangentFlag = -1;
				if (this.tangentFlag == 1)
				{
					newtangentFlag = 0;
				}
				else if (this.tangentFlag == 0)
				{
					newtangentFlag = 1;
				}
				return new MatingInstanceVisitor.DefaultTangent(this.visitor, this.getOffset(), newtangentFlag);
			}

			public override bool flippable(Object first, Object second)
			{
				return true;
			}

			public override void updateHint(Object first, Object second)
			{
				string hint = com.renvonix.executive.locale.LString.getLocalizedString("HINT_TANGENT");
				// Only planes, cylinders and spheres as first get specific hints. Any other first
				// keeps the generic tangent hint.
				if (this.visitor.isPlane((MatingInstance) first))
				{
					if (this.visitor.isACylindrical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTPLANECYLINDER");
					}
					else if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTPLANECONE");
					}
					else if (this.visitor.isASpherical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTPLANESPHERE");
					}
				}
				else if (this.visitor.isCylindrical((MatingInstance) first))
				{
					if (this.visitor.isCylindrical((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTCYLINDERCYLINDER");
					}
					else if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTCYLINDERCONE");
					}
					else if (this.visitor.isASpherical)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTCYLINDERSPHERE");
					}
				}
				else if (this.visitor.isSpherical((MatingInstance) first))
				{
					if (this.visitor.isACone)
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTSPHERECONE");
					}
					else if (this.visitor.isSpherical((MatingInstance) second))
					{
						hint = com.renvonix.executive.locale.LString.getLocalizedString("HINTTANGENTSPHERESPHERE");
					}
				}
				this.setHint(hint);
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
