/*
 * Runs an interactive move-face command. It collects picked faces and a reference (an axis, edge,
 * plane or face, or a plane plus two points) from the current selection, keeps distance
 * parameters, and builds a move-face operation for one of four numbered move types. Selection
 * events arrive through observeSelection, which routes them by the current interest area to
 * autoCommit, processPocketSelection or processSelectedObjects. highlightCurrentFocus then writes
 * the chosen entities back to the selection, with updatingSelection set so that this echo is
 * ignored. newOperation turns the picked instances into targets and records the hooked fields
 * (faces, proxies, axis, plane and offsets), so later rebuilds, previews and getTopologyInstances
 * keep following the same faces. getMoveTransform derives the preview translation from the move
 * type and these fields.
 */
using com.renvonix.acis;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.lang;
using IRemote = com.renvonix.net.IRemote;

namespace com.renvonix.design.client
{
	/// <summary>
	/// Picks, hooked data and parameters are all instance fields. They persist across selection
	/// events until resetOperations or onResetParameters clears them.
	/// </summary>
	public class MoveFaceMediator : DesignStateMediator
	{
		/// <summary>
		/// Interest areas are compared by reference (==) everywhere in this class, so only these
		/// shared instances route selections.
		/// </summary>
		public static readonly InterestArea SELECT_MOVE_FACES = new InterestArea("SELECT_MOVE_FACES");

		/// <summary>
		/// In this area only edges and axes are accepted as the reference, and each must pass
		/// isReferenceValid.
		/// </summary>
		public static readonly InterestArea SELECT_AXIS = new InterestArea("SELECT_AXIS");

		public static readonly InterestArea SELECT_PLANAR_GEOM = new InterestArea("SELECT_PLANAR_GEOM");

		public static readonly InterestArea SELECT_PLANAR_FROM_POINT = new InterestArea("SELECT_PLANAR_FROM_POINT");

		public static readonly InterestArea SELECT_PLANAR_TO_POINT = new InterestArea("SELECT_PLANAR_TO_POINT");

		/// <summary>
		/// Like SELECT_AXIS, but faces and planes are also accepted, and the movement made so far
		/// is folded into directMoveTransform before the reference changes.
		/// </summary>
		public static readonly InterestArea SELECT_MOVE_REFERENCE = new InterestArea("SELECT_MOVE_REFERENCE");

		public static double DEFAULT_OFFSET;

		/// <summary>
		/// Set true around every selection change this class makes itself, so that observeSelection
		/// returns early instead of reprocessing its own echo.
		/// </summary>
		private bool updatingSelection = false;

		/// <summary>
		/// When true and the area is SELECT_MOVE_FACES, selection changes go through
		/// processPocketSelection, which toggles a whole pocket instead of single faces.
		/// </summary>
		private bool pocketRecognition = false;

		/// <summary>
		/// In onSetParameters this turns move type 1 into type 3. In newOperation, type 3 with an
		/// axis producer and an identity directMoveTransform then builds an axis-and-offset
		/// operation.
		/// </summary>
		private bool overlayControl = false;

		/// <summary>
		/// Returned by IsObserving. It is set true only in onActivate and false in onDeactivate.
		/// </summary>
		private bool isObservingCurrentSelection = false;

		/// <summary>
		/// Selects the branch in nearly every method: 1 uses a reference axis and offset, 2 a plane
		/// and two points, 3 the X/Y/Z parameters, and 4 the first face's normal and offset.
		/// onSetParameters overwrites it from the operation.
		/// </summary>
		private int moveType = 4;

		/// <summary>
		/// FaceInstance entries picked by the user. The front entry is the push-pull face used for
		/// direction and center.
		/// </summary>
		private Sequence moveFaces = new Array();

		/// <summary>
		/// Holds whatever reference was picked (an edge, axis, face or plane), not only axes. The
		/// type checks in isMovingOnAxis and isMovingOnPlane tell them apart.
		/// </summary>
		private MatingInstance axis;

		private IDoubleParameter offset;

		private MatingInstance planarGeometryInstance;

		private MatingInstance fromPoint;

		private MatingInstance toPoint;

		private IDoubleParameter moveX;

		private IDoubleParameter moveY;

		private IDoubleParameter moveZ;

		/// <summary>
		/// For type 3, getMoveTransform concatenates directMoveTransform with a translation by this
		/// vector. Setting the offset along an axis fills this vector, and setting X/Y/Z zeroes it.
		/// </summary>
		private VectorXYZ directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);

		private TransformXYZ directMoveTransform = TransformXYZ.IDENTITY_TRANSFORM;

		/// <summary>
		/// IFace objects, not instances, copied from the targets on the first newOperation. A
		/// non-empty list means an operation has already been built and the faces are being
		/// followed.
		/// </summary>
		private Sequence hookedMoveFaces = new Array();

		/// <summary>
		/// Proxies taken from the first built operation. While non-empty, newOperation resolves
		/// targets through them instead of reading moveFaces.
		/// </summary>
		private Sequence hookedTargetProxies = new Array();

		private OperationTargetProxy hookedAxisProxy;

		/// <summary>
		/// Center of the first target face at the first build. updateHotSpotCenter restores it
		/// during a shaded preview.
		/// </summary>
		private PointXYZ hookedMoveCenter;

		/// <summary>
		/// Transform computed by the last updatePreviewOperation. getPreviewTransform only returns
		/// it when the push-pull face is among the hooked faces.
		/// </summary>
		private TransformXYZ hookedMoveTransform;

		/// <summary>
		/// Snapshots of parameter values taken in newOperation. onSetParameters uses them, when
		/// non-null, to seed new parameters so that values carry over between rebuilds.
		/// </summary>
		private Double hookedMoveOffset;

		private Double hookedMoveX;

		private Double hookedMoveY;

		private Double hookedMoveZ;

		/// <summary>
		/// Normal of the first target face at the first type 4 build. getMoveDirection prefers it
		/// over the current face normal, so the direction stays fixed once an operation exists.
		/// </summary>
		private VectorXYZ hookedPushPullDirection;

		/// <summary>
		/// Stored axis and plane, recorded when an operation is built. They serve as the reference
		/// whenever axis is null. newOperation sets at most one of them per build.
		/// </summary>
		private AxisXYZ hookedAxis;

		private PlaneXYZ hookedPlane;

		private string lastOperationName;

		private bool isNewPushPull = false;

		/// <summary>
		/// onActivate overwrites this from the unit options. snapToFace uses it as its distance
		/// limit.
		/// </summary>
		public double depthIncrement = 0.1;

		private int lastMoveType = 1;

		/// <summary>
		/// Center point used as the snapping origin. updateHotSpotCenter, and
		/// updateCurrentOperation before the first build, assign it.
		/// </summary>
		private PointXYZ originalFaceCenter;

		/// <summary>
		/// Part faces whose planar normal is parallel to the move direction, rebuilt by
		/// updateSnappedFaces. These are the candidates for both snapping methods.
		/// </summary>
		private Sequence snappedFaces = new Array();

		/// <summary>
		/// Seed values in display units. onSetParameters converts them to model units when it
		/// creates new parameters, and onResetParameters zeroes them.
		/// </summary>
		private double lastMoveX = 0.0;

		private double lastMoveY = 0.0;

		private double lastMoveZ = 0.0;

		private double lastOffset = 0.0;

		/// <summary>
		/// Raw screen coordinates of the last click, stored by updateClickPosition.
		/// </summary>
		private int currentX;

		private int currentY;

		/// <summary>
		/// Registered with the context in onActivate and removed in onDeactivate. It limits
		/// rollover to entities of the current design.
		/// </summary>
		private UnaryPredicate rolloverCallback;

		/// <summary>
		/// Accepts IMoveFaceOperation as the operation class. The second constructor lets a caller
		/// pass a different class.
		/// </summary>
		public MoveFaceMediator(DesignContext context)
			: base(context, Class.FromType(typeof(IMoveFaceOperation)))
		{
			rolloverCallback = new RolloverFilter(this);
		}

		public MoveFaceMediator(DesignContext context, Class validClass)
			: base(context, validClass)
		{
			rolloverCallback = new RolloverFilter(this);
		}

		public virtual MatingInstance getReferenceInstance()
		{
			return axis;
		}

		/// <summary>
		/// A picked reference decides on its own. The hooked axis is only consulted when axis is
		/// null, so a picked face or plane returns false even when hookedAxis is set.
		/// </summary>
		public virtual bool isMovingOnAxis()
		{
			if (axis is AxisInstance || axis is EdgeInstance)
			{
				return true;
			}
			if (axis != null)
			{
				return false;
			}
			if (hookedAxis != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mirrors isMovingOnAxis: a picked edge or axis returns false even when hookedPlane is
		/// set.
		/// </summary>
		public virtual bool isMovingOnPlane()
		{
			if (axis is FaceInstance || axis is PlaneInstance)
			{
				return true;
			}
			if (axis != null)
			{
				return false;
			}
			if (hookedPlane != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Falls back to hookedPlane whenever the picked reference is missing or does not produce a
		/// plane. A picked edge therefore still returns a hooked plane if one was stored.
		/// </summary>
		public virtual PlaneXYZ getReferencePlane()
		{
			PlaneXYZ result = null;
			if (axis != null && axis.getTarget() is IRemotePlaneProducerXYZ)
			{
				IRemotePlaneProducerXYZ remotePlaneProducerXYZ = (IRemotePlaneProducerXYZ)axis.getTarget();
				result = remotePlaneProducerXYZ.getPlane();
			}
			else
			{
				result = hookedPlane;
			}
			return result;
		}

		public virtual MatingInstance getPlanarGeometryInstance()
		{
			return planarGeometryInstance;
		}

		public virtual MatingInstance getFromPointEntity()
		{
			return fromPoint;
		}

		public virtual MatingInstance getToPointEntity()
		{
			return toPoint;
		}

		public virtual Sequence getMoveFaces()
		{
			return moveFaces;
		}

		public virtual int getMoveType()
		{
			return moveType;
		}

		/// <summary>
		/// setParameters runs before the field is read, in each of the four parameter getters and
		/// setters here.
		/// </summary>
		public virtual IDoubleParameter getMoveX()
		{
			setParameters();
			return moveX;
		}

		public virtual IDoubleParameter getMoveY()
		{
			setParameters();
			return moveY;
		}

		public virtual IDoubleParameter getMoveZ()
		{
			setParameters();
			return moveZ;
		}

		public virtual IDoubleParameter getOffset()
		{
			setParameters();
			return offset;
		}

		/// <summary>
		/// The source of the direction depends on the move type and which reference is set. Types 2
		/// and others never set a direction and return null. A vector of length up to 1E-09 is also
		/// returned as null, so callers treat "no usable direction" and "zero move" alike.
		/// </summary>
		public virtual VectorXYZ getMoveDirection()
		{
			MoveFaceMediator moveFaceMediator = this;
			VectorXYZ vectorXYZ = null;
			if (moveType == 1 || moveType == 3)
			{
				// With no picked reference, hookedAxis gives the direction. A hooked plane
				// overrides it with the translation of getMoveTransform.
				if (axis == null)
				{
					if (hookedAxis != null)
					{
						vectorXYZ = hookedAxis.direction;
					}
					if (hookedPlane != null)
					{
						vectorXYZ = getMoveTransform()
							.translationComponent();
					}
				}
				else if (axis != null && axis.getTarget() is IRemoteAxisProducerXYZ)
				{
					IRemoteAxisProducerXYZ remoteAxisProducerXYZ = (IRemoteAxisProducerXYZ)axis.getTarget();
					AxisXYZ referenceAxis = remoteAxisProducerXYZ.getAxis();
					// An edge without an analytic axis falls back to the edge's own direction.
					// Other producers without an axis use the current translation.
					if (referenceAxis != null)
					{
						vectorXYZ = referenceAxis.direction;
					}
					else if (this.axis is EdgeInstance)
					{
						IEdge edge = ((EdgeInstance)this.axis).getEdge();
						vectorXYZ = edge.getDirection();
					}
					else
					{
						vectorXYZ = getMoveTransform()
							.translationComponent();
					}
				}
				else if (this.axis is PlaneInstance)
				{
					vectorXYZ = getMoveTransform()
						.translationComponent();
				}
			}
			else if (moveType == 4)
			{
				// For push-pull, the hooked normal from the first build wins over the current face
				// normal. A face without a normal plane gives null.
				IFace pushPullFace = moveFaceMediator.getPushPullFace();
				if (hookedPushPullDirection != null)
				{
					vectorXYZ = hookedPushPullDirection;
				}
				else if (pushPullFace != null && pushPullFace.hasNormalPlane())
				{
					vectorXYZ = pushPullFace.getNormal();
				}
			}
			// For example, with type 1, a plane reference and no axis, getMoveTransform returns
			// identity, whose translation (0,0,0) has length 0, so null is returned.
			if (vectorXYZ != null && vectorXYZ.getLength() <= 1E-09)
			{
				vectorXYZ = null;
			}
			return vectorXYZ;
		}

		public virtual PointXYZ getMoveFaceCenter()
		{
			return originalFaceCenter;
		}

		/// <summary>
		/// When no operation is hooked, or the first picked face is not one of the hooked faces,
		/// the result is identity and no stale preview is shown.
		/// </summary>
		public virtual TransformXYZ getPreviewTransform()
		{
			MoveFaceMediator moveFaceMediator = this;
			TransformXYZ result = TransformXYZ.IDENTITY_TRANSFORM;
			if (!hookedMoveFaces.isEmpty() && hookedMoveFaces.contains(moveFaceMediator.getPushPullFace()) && hookedMoveTransform != null)
			{
				result = hookedMoveTransform;
			}
			else
			{
				result = TransformXYZ.IDENTITY_TRANSFORM;
			}
			return result;
		}

		/// <summary>
		/// Only type 3 exposes the accumulated direct transform. Other types report identity.
		/// </summary>
		public virtual TransformXYZ getDirectMoveTransform()
		{
			TransformXYZ result;
			if (moveType == 3)
			{
				result = directMoveTransform;
			}
			else
			{
				result = TransformXYZ.IDENTITY_TRANSFORM;
			}
			return result;
		}

		public virtual VectorXYZ getDirectMoveVector()
		{
			return directMoveVector;
		}

		/// <summary>
		/// Builds the translation that previews and commits use. Types other than 1 to 4, and type
		/// 2 with any of plane, from or to missing, give identity. The type 1 branch also stores
		/// its vector in directMoveVector, so calling it has a side effect.
		/// </summary>
		public virtual TransformXYZ getMoveTransform()
		{
			TransformXYZ result = TransformXYZ.IDENTITY_TRANSFORM;
			if (moveType == 3)
			{
				// Type 3: the accumulated transform combined with the direction-based vector. Both
				// are translations, so their components add.
				TransformXYZ lhs = TransformXYZ.newTranslation(directMoveVector);
				TransformXYZ[] operands = new TransformXYZ[2]
				{
					directMoveTransform,
					lhs
				};
				result = TransformXYZ.newConcatenation(operands);
			}
			else if (moveType == 1)
			{
				if (axis != null)
				{
					// Example: direction (0,0,2) and offset 5 normalize to (0,0,1) and scale to
					// (0,0,5). A null direction yields a zero move.
					if (axis is EdgeInstance || axis is AxisInstance)
					{
						VectorXYZ moveDirection = getMoveDirection();
						directMoveVector = ((moveDirection == null) ? new VectorXYZ(0.0, 0.0, 0.0) : moveDirection.normalize()
							.scale(offset.getDoubleValue()));
						result = TransformXYZ.newTranslation(directMoveVector);
					}
				}
			}
			else if (moveType == 4)
			{
				// Push-pull needs either a picked face or a hooked one. The offset is applied
				// along the normal exactly as in the type 1 example.
				if (!moveFaces.isEmpty() || !hookedMoveFaces.isEmpty())
				{
					VectorXYZ moveDirection2 = getMoveDirection();
					VectorXYZ vectorXYZ = ((moveDirection2 == null) ? new VectorXYZ(0.0, 0.0, 0.0) : moveDirection2.normalize()
						.scale(offset.getDoubleValue()));
					result = TransformXYZ.newTranslation(vectorXYZ);
				}
			}
			else if (moveType == 2 && planarGeometryInstance != null && fromPoint != null && toPoint != null)
			{
				object target = planarGeometryInstance.getTarget();
				if (target is IRemotePlaneProducerXYZ)
				{
					PlaneXYZ plane = ((IRemotePlaneProducerXYZ)target).getPlane();
					// A point reference that is neither a vertex nor a point instance counts as
					// the origin.
					PointXYZ pointXYZ = ((!(fromPoint is VertexInstance)) ? ((!(fromPoint is PointInstance)) ? PointXYZ.ORIGIN_XYZ : ((PointInstance)fromPoint).getPoint()) : ((VertexInstance)fromPoint).getPoint());
					PointXYZ pointXYZ2 = ((!(toPoint is VertexInstance)) ? ((!(toPoint is PointInstance)) ? PointXYZ.ORIGIN_XYZ : ((PointInstance)toPoint).getPoint()) : ((VertexInstance)toPoint).getPoint());
					// Equal endpoints return identity before any projection happens.
					if (pointXYZ.Equals(pointXYZ2))
					{
						return TransformXYZ.IDENTITY_TRANSFORM;
					}
					// Both points are projected onto the plane first, so only the in-plane
					// difference moves the faces. Example: plane z=0, from (1,1,3) and to (4,5,7)
					// project to (1,1,0) and (4,5,0), giving translation (3,4,0).
					pointXYZ = plane.project(pointXYZ);
					pointXYZ2 = plane.project(pointXYZ2);
					VectorXYZ translation = pointXYZ2.subtract(pointXYZ).asVector();
					result = TransformXYZ.newTranslation(translation);
				}
			}
			return result;
		}

		/// <summary>
		/// Only the type changes here. Parameters keep their current objects until onSetParameters
		/// reassigns them from the operation.
		/// </summary>
		public virtual void setMoveType(int type)
		{
			moveType = type;
			noteChanges();
		}

		/// <summary>
		/// Clears the reference and the direct move, then zeroes all four parameters through
		/// modifyParameterValue. The interest area is only re-highlighted if it actually changes.
		/// </summary>
		public virtual void resetMoveOption()
		{
			axis = null;
			directMoveTransform = TransformXYZ.IDENTITY_TRANSFORM;
			directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);
			setCurrentInterestArea(SELECT_MOVE_FACES);
			modifyParameterValue(offset, new Double(0.0));
			modifyParameterValue(moveX, new Double(0.0));
			modifyParameterValue(moveY, new Double(0.0));
			modifyParameterValue(moveZ, new Double(0.0));
		}

		/// <summary>
		/// All or nothing: one non-face entry leaves moveFaces unchanged. An empty container clears
		/// moveFaces.
		/// </summary>
		public virtual void setMoveFaces(Container topology)
		{
			ForwardIterator forwardIterator = topology.start();
			while (!forwardIterator.atEnd())
			{
				object current = forwardIterator.nextElement();
				if (!(current is FaceInstance))
				{
					return;
				}
			}
			moveFaces.clear();
			Copying.copy(topology, moveFaces);
		}

		/// <summary>
		/// Any argument that is not a FaceInstance is ignored, and the current faces are kept.
		/// </summary>
		public virtual void setMoveFaces(object topology)
		{
			if (topology is FaceInstance)
			{
				moveFaces.clear();
				moveFaces.add(topology);
			}
		}

		/// <summary>
		/// Writing any of X, Y or Z rebuilds directMoveTransform from all three and zeroes the
		/// offset through internalUpdateDirectMove.
		/// </summary>
		public virtual void setMoveX(object moveX)
		{
			MoveFaceMediator moveFaceMediator = this;
			setParameters();
			moveFaceMediator.modifyParameterValue(this.moveX, moveX);
			moveFaceMediator.internalUpdateDirectMove();
		}

		public virtual void setMoveY(object moveY)
		{
			MoveFaceMediator moveFaceMediator = this;
			setParameters();
			moveFaceMediator.modifyParameterValue(this.moveY, moveY);
			moveFaceMediator.internalUpdateDirectMove();
		}

		public virtual void setMoveZ(object moveZ)
		{
			MoveFaceMediator moveFaceMediator = this;
			setParameters();
			moveFaceMediator.modifyParameterValue(this.moveZ, moveZ);
			moveFaceMediator.internalUpdateDirectMove();
		}

		/// <summary>
		/// Offset writes flow the other way. internalUpdateMoveXYZ recomputes the vector along the
		/// reference and, for type 3, writes the combined translation back into X/Y/Z.
		/// </summary>
		public virtual void setOffset(object offset)
		{
			MoveFaceMediator moveFaceMediator = this;
			setParameters();
			moveFaceMediator.modifyParameterValue(this.offset, offset);
			moveFaceMediator.internalUpdateMoveXYZ();
		}

		/// <summary>
		/// internalUpdateMoveXYZ can replace the given vector right away when moving on an axis.
		/// </summary>
		public virtual void setDirectMoveVector(VectorXYZ moveVector)
		{
			MoveFaceMediator moveFaceMediator = this;
			directMoveVector = moveVector;
			moveFaceMediator.internalUpdateMoveXYZ();
			noteChanges();
		}

		public virtual void updateClickPosition(int currentX, int currentY)
		{
			this.currentX = currentX;
			this.currentY = currentY;
		}

		/// <summary>
		/// Returns the screen coordinates as x and y, with z fixed at 0.
		/// </summary>
		public virtual PointXYZ getClickPosition()
		{
			return new PointXYZ(currentX, currentY, 0.0);
		}

		/// <summary>
		/// Beyond the base check and the validity checks, an identity move also blocks commit. For
		/// example, type 4 with offset 0 cannot commit.
		/// </summary>
		public override bool canCommit()
		{
			int result;
			if (!base.canCommit() || !isTopologyValid() || !isMoveValid() || getMoveTransform()
				.isIdentity())
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return (byte)result != 0;
		}

		/// <summary>
		/// Unlike canCommit, this skips the base check and the identity test, so a zero offset
		/// still passes.
		/// </summary>
		public override bool canPushPull()
		{
			IMoveFaceOperation moveFaceOperation = (IMoveFaceOperation)getCurrentOperation();
			int result;
			if (!isTopologyValid() || !isMoveValid())
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return (byte)result != 0;
		}

		/// <summary>
		/// Any non-face entry fails every type. The per-type checks then require that type's
		/// references to be present. Move types outside 1 to 4 pass.
		/// </summary>
		public virtual bool isTopologyValid()
		{
			MoveFaceMediator moveFaceMediator = this;
			Sequence moveFaces = getMoveFaces();
			ForwardIterator forwardIterator = moveFaces.start();
			bool result;
			while (!forwardIterator.atEnd())
			{
				object current = forwardIterator.nextElement();
				if (!(current is FaceInstance))
				{
					return false;
				}
			}
			if (moveType == 1)
			{
				int result2;
				if (moveFaces.isEmpty() || axis == null)
				{
					result2 = 0;
				}
				else
				{
					result2 = 1;
				}
				result = (byte)result2 != 0;
			}
			else if (moveType == 2)
			{
				int result3;
				if (moveFaces.isEmpty() || planarGeometryInstance == null || fromPoint == null || toPoint == null)
				{
					result3 = 0;
				}
				else
				{
					result3 = 1;
				}
				result = (byte)result3 != 0;
			}
			else if (moveType == 3)
			{
				int result4;
				if (moveFaces.isEmpty() && hookedMoveFaces.isEmpty())
				{
					result4 = 0;
				}
				else
				{
					result4 = 1;
				}
				result = (byte)result4 != 0;
			}
			else if (moveType == 4)
			{
				int result5;
				// Type 4 passes with exactly one picked face that has a normal plane, or with
				// exactly one hooked face. The size check runs first, so getPushPullFace is only
				// read when moveFaces is non-empty.
				if ((moveFaces.size() != 1 || !moveFaceMediator.getPushPullFace()
                    .hasNormalPlane()) && hookedMoveFaces.size() != 1)
				{
					result5 = 0;
				}
				else
				{
					result5 = 1;
				}
				result = (byte)result5 != 0;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Checks only that the parameters and direct-move fields exist. Type 1 does not test
		/// offset validity, and type 2 and other types always pass.
		/// </summary>
		public virtual bool isMoveValid()
		{
			bool result;
			if (moveType == 3)
			{
				int result2;
				if (moveX == null || !moveX.isValid() || moveY == null || !moveY.isValid() || moveZ == null || !moveZ.isValid())
				{
					result2 = 0;
				}
				else
				{
					result2 = 1;
				}
				result = (byte)result2 != 0;
			}
			else if (moveType == 1)
			{
				int result3;
				if (offset == null || directMoveTransform == null || directMoveVector == null)
				{
					result3 = 0;
				}
				else
				{
					result3 = 1;
				}
				result = (byte)result3 != 0;
			}
			else if (moveType == 4)
			{
				int result4;
				if (offset == null)
				{
					result4 = 0;
				}
				else
				{
					result4 = 1;
				}
				result = (byte)result4 != 0;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public override void noteChanges(object argument)
		{
			base.noteChanges(argument);
		}

		/// <summary>
		/// Setting the area that is already current does nothing: no highlight and no change
		/// notice.
		/// </summary>
		public override void setCurrentInterestArea(InterestArea targetInterestArea)
		{
			if (targetInterestArea != getCurrentInterestArea())
			{
				base.setCurrentInterestArea(targetInterestArea);
				highlightCurrentFocus();
				noteChanges();
			}
		}

		/// <summary>
		/// Only the picked faces are cleared. The reference, the point picks and the hooked state
		/// remain.
		/// </summary>
		public override void removeAll()
		{
			moveFaces.clear();
			updateHotSpotCenter();
			updateSnappedFaces();
			highlightCurrentFocus();
			noteChanges();
		}

		public virtual double getDepthIncrement()
		{
			return depthIncrement;
		}

		public virtual void setDepthIncrement(double depthIncrement)
		{
			this.depthIncrement = depthIncrement;
		}

		public override void setIsShadedPreview(bool isShadedPreview)
		{
			base.setIsShadedPreview(isShadedPreview);
		}

		public virtual bool isOverlayControl()
		{
			return overlayControl;
		}

		public virtual void setIsOverlayControl(bool flag)
		{
			overlayControl = flag;
		}

		public virtual bool isPocketRecognition()
		{
			return pocketRecognition;
		}

		public virtual void setIsPocketRecognition(bool isPocketRecognition)
		{
			pocketRecognition = isPocketRecognition;
		}

		[JavaFlags(4)]
		public override string getPrefixName()
		{
			return LString.getLocalizedString("LopMoveFace");
		}

		/// <summary>
		/// The selection is cleared while updatingSelection is true, so observeSelection does not
		/// react. Observation then stops before the rollover filter is removed.
		/// </summary>
		[JavaFlags(4)]
		public override void onDeactivate()
		{
			resetOperations();
			updatingSelection = true;
			getContext().clearSelection();
			updatingSelection = false;
			overlayControl = false;
			setIsShadedPreview(false);
			pocketRecognition = false;
			isObservingCurrentSelection = false;
			getContext().removeSelectionFilterCallback(rolloverCallback);
			base.onDeactivate();
		}

		/// <summary>
		/// Clears picks, hooked data and the direct move. moveType, the parameters,
		/// originalFaceCenter and snappedFaces keep their values.
		/// </summary>
		[JavaFlags(4)]
		public virtual void resetOperations()
		{
			moveFaces.clear();
			axis = null;
			planarGeometryInstance = null;
			fromPoint = null;
			toPoint = null;
			hookedMoveFaces.clear();
			hookedTargetProxies.clear();
			hookedAxisProxy = null;
			hookedPushPullDirection = null;
			hookedAxis = null;
			hookedPlane = null;
			hookedMoveOffset = null;
			hookedMoveX = null;
			hookedMoveY = null;
			hookedMoveZ = null;
			directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);
			directMoveTransform = TransformXYZ.IDENTITY_TRANSFORM;
		}

		/// <summary>
		/// Observation starts here, and the depth increment is reloaded from the unit options each
		/// time.
		/// </summary>
		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			isObservingCurrentSelection = true;
			getContext().addSelectionFilterCallback(rolloverCallback);
			depthIncrement = getContext().getUnitOptions().getDefaultDistanceIncrement();
		}

		[JavaFlags(4)]
		public virtual void onResetParametersInternal()
		{
			base.onResetParameters();
		}

		/// <summary>
		/// Drops the parameter references and zeroes their seed values, so the next onSetParameters
		/// creates new parameters starting from zero.
		/// </summary>
		[JavaFlags(4)]
		public override void onResetParameters()
		{
			base.onResetParameters();
			if (moveX != null)
			{
				lastMoveX = 0.0;
				moveX = null;
			}
			if (moveY != null)
			{
				lastMoveY = 0.0;
				moveY = null;
			}
			if (moveZ != null)
			{
				lastMoveZ = 0.0;
				moveZ = null;
			}
			if (offset != null)
			{
				lastOffset = 0.0;
				offset = null;
			}
		}

		[JavaFlags(4)]
		public virtual void onSetParametersInternal()
		{
			base.onSetParameters();
		}

		/// <summary>
		/// Takes the move type from the current operation. The operation supplies the parameters it
		/// owns, and the others are created from hooked snapshots or seed values. With no
		/// operation, all four are created from the seed values.
		/// </summary>
		[JavaFlags(4)]
		public override void onSetParameters()
		{
			base.onSetParameters();
			IDesignOperation currentOperation = getCurrentOperation();
			IMoveFaceOperation moveFaceOperation = (IMoveFaceOperation)currentOperation;
			if (moveFaceOperation != null)
			{
				moveType = moveFaceOperation.getMoveType();
				switch (moveType)
				{
				case 1:
					offset = moveFaceOperation.getOffset();
					// The offset is taken before the switch to type 3. moveX/Y/Z still come from
					// the type 1 branch, seeded from hooked values once an operation has been
					// built.
					if (overlayControl)
					{
						moveType = 3;
					}
					if (hookedMoveX != null && hookedMoveY != null && hookedMoveZ != null)
					{
						moveX = newDoubleParameter(hookedMoveX.doubleValue());
						moveY = newDoubleParameter(hookedMoveY.doubleValue());
						moveZ = newDoubleParameter(hookedMoveZ.doubleValue());
					}
					else
					{
						moveX = newDoubleParameter(displayToModelDistanceUnits(lastMoveX));
						moveY = newDoubleParameter(displayToModelDistanceUnits(lastMoveY));
						moveZ = newDoubleParameter(displayToModelDistanceUnits(lastMoveZ));
					}
					break;
				case 3:
					moveX = moveFaceOperation.getMoveX();
					moveY = moveFaceOperation.getMoveY();
					moveZ = moveFaceOperation.getMoveZ();
					if (hookedMoveOffset != null)
					{
						offset = newDoubleParameter(hookedMoveOffset.doubleValue());
					}
					else
					{
						offset = newDoubleParameter(displayToModelDistanceUnits(lastOffset));
					}
					break;
				case 4:
					moveX = newDoubleParameter(displayToModelDistanceUnits(lastMoveX));
					moveY = newDoubleParameter(displayToModelDistanceUnits(lastMoveY));
					moveZ = newDoubleParameter(displayToModelDistanceUnits(lastMoveZ));
					offset = moveFaceOperation.getOffset();
					break;
				default:
					moveX = newDoubleParameter(displayToModelDistanceUnits(lastMoveX));
					moveY = newDoubleParameter(displayToModelDistanceUnits(lastMoveY));
					moveZ = newDoubleParameter(displayToModelDistanceUnits(lastMoveZ));
					offset = newDoubleParameter(displayToModelDistanceUnits(lastOffset));
					break;
				}
			}
			else
			{
				moveX = newDoubleParameter(displayToModelDistanceUnits(lastMoveX));
				moveY = newDoubleParameter(displayToModelDistanceUnits(lastMoveY));
				moveZ = newDoubleParameter(displayToModelDistanceUnits(lastMoveZ));
				offset = newDoubleParameter(displayToModelDistanceUnits(lastOffset));
			}
		}

		/// <summary>
		/// State is reset and the selection is cleared silently before base.onPostCommitReset.
		/// Afterwards the user is back in face picking.
		/// </summary>
		[JavaFlags(4)]
		public override void onPostCommitReset()
		{
			resetOperations();
			updatingSelection = true;
			getContext().clearSelection();
			updatingSelection = false;
			base.onPostCommitReset();
			setCurrentInterestArea(SELECT_MOVE_FACES);
			noteChanges();
		}

		/// <summary>
		/// Acts only in face picking after an operation has been built. When both sets are
		/// non-empty, the added element wins over the removed one. Both branches return true, so
		/// once hooked, the normal selection processing is skipped.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool autoCommit(Selection selection)
		{
			bool result = false;
			if (getCurrentInterestArea() == SELECT_MOVE_FACES && !hookedMoveFaces.isEmpty())
			{
				Sequence selectedElements = selection.getSelectedElements();
				Set removedElements = selection.getRemovedElements();
				Set addedElements = selection.getAddedElements();
				object changedElement = null;
				if (!removedElements.isEmpty())
				{
					changedElement = removedElements.start().nextElement();
				}
				if (!addedElements.isEmpty())
				{
					changedElement = addedElements.start().nextElement();
				}
				// A face not already among moveFaces triggers an immediate preview apply. Any
				// other change just restores the highlight.
				if (!hookedMoveFaces.isEmpty() && changedElement is FaceInstance && !moveFaces.contains(changedElement))
				{
					setIsUpdatingAutoCommit(true);
					applyPreviewOperation();
					result = true;
				}
				else
				{
					highlightCurrentFocus();
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// On the first build, targets come from moveFaces and are remembered in hookedMoveFaces
		/// together with the first face's center. Later builds resolve the same targets from
		/// hookedTargetProxies through the current operation. moveFaces is cleared either way.
		/// Parameters the new operation does not use are removed from the parameter transaction.
		/// </summary>
		[JavaFlags(4)]
		public override ITopologyOperation newOperation()
		{
			ITopologyOperation result = null;
			ParameterTransaction parameterTransaction = (ParameterTransaction)getSession().getCurrentParameterTransaction();
			Sequence targetFaces = new Array();
			if (hookedTargetProxies.isEmpty())
			{
				ForwardIterator forwardIterator = moveFaces.start();
				while (!forwardIterator.atEnd())
				{
					FaceInstance faceInstance = (FaceInstance)forwardIterator.nextElement();
					targetFaces.add(faceInstance.getFace());
				}
				Copying.copy(targetFaces, hookedMoveFaces);
				if (!targetFaces.isEmpty())
				{
					hookedMoveCenter = ((IFace)targetFaces.front()).getCenter();
				}
			}
			else
			{
				MoveFaceOperation moveFaceOperation = (MoveFaceOperation)getCurrentOperation();
				if (moveFaceOperation != null)
				{
					targetFaces = moveFaceOperation.getTargetsFromExternalProxies(hookedTargetProxies);
				}
			}
			moveFaces.clear();
			switch (moveType)
			{
			case 3:
			{
				IRemotePlaneProducerXYZ remotePlaneProducerXYZ = null;
				IRemoteAxisProducerXYZ remoteAxisProducerXYZ = null;
				// The offset is captured before the branch, so a later rebuild can seed its offset
				// parameter from this value.
				hookedMoveOffset = new Double(offset.getDoubleValue());
				if (axis is FaceInstance || axis is PlaneInstance)
				{
					remotePlaneProducerXYZ = ((axis == null) ? null : ((IRemotePlaneProducerXYZ)axis.getTarget()));
					hookedPlane = remotePlaneProducerXYZ.getPlane();
					hookedAxis = null;
				}
				else if (axis is EdgeInstance || axis is AxisInstance)
				{
					remoteAxisProducerXYZ = ((axis == null) ? null : ((IRemoteAxisProducerXYZ)axis.getTarget()));
					// The stored axis passes through the origin along the current move direction,
					// so only its direction matters.
					hookedAxis = new AxisXYZ(new PointXYZ(0.0, 0.0, 0.0), getMoveDirection());
					hookedPlane = null;
				}
				else if (axis == null && hookedAxisProxy != null)
				{
					MoveFaceOperation moveFaceOperation2 = (MoveFaceOperation)getCurrentOperation();
					if (moveFaceOperation2 != null)
					{
						Sequence seededTargets = new Array();
						seededTargets.add(hookedAxisProxy);
						Sequence targetsFromExternalProxies = moveFaceOperation2.getTargetsFromExternalProxies(seededTargets);
						if (!targetsFromExternalProxies.isEmpty())
						{
							remoteAxisProducerXYZ = (IRemoteAxisProducerXYZ)targetsFromExternalProxies.front();
						}
					}
				}
				// With overlay control, an axis and no accumulated direct transform, the command
				// becomes an axis-and-offset move. X/Y/Z are snapshotted first and then removed
				// from the transaction.
				if (remoteAxisProducerXYZ != null && directMoveTransform.isIdentity() && overlayControl)
				{
					hookedMoveX = new Double(moveX.getDoubleValue());
					hookedMoveY = new Double(moveY.getDoubleValue());
					hookedMoveZ = new Double(moveZ.getDoubleValue());
					result = getFactory().newMoveFaceOperation(targetFaces, 1, remoteAxisProducerXYZ, offset);
					parameterTransaction.removeParameter((Parameter)moveX);
					parameterTransaction.removeParameter((Parameter)moveY);
					parameterTransaction.removeParameter((Parameter)moveZ);
				}
				else
				{
					result = getFactory().newMoveFaceOperation(targetFaces, moveType, moveX, moveY, moveZ);
					parameterTransaction.removeParameter((Parameter)offset);
				}
				break;
			}
			case 2:
			{
				IRemotePlaneProducerXYZ planarGeometry = ((planarGeometryInstance == null) ? null : ((IRemotePlaneProducerXYZ)planarGeometryInstance.getTarget()));
				IRemotePointProducerXYZ fromPoint = null;
				if (this.fromPoint is PointInstance)
				{
					fromPoint = (IRemotePointProducerXYZ)((PointInstance)this.fromPoint).getTarget();
				}
				else if (this.fromPoint is VertexInstance)
				{
					fromPoint = (IRemotePointProducerXYZ)((VertexInstance)this.fromPoint).getTarget();
				}
				IRemotePointProducerXYZ toPoint = null;
				if (this.toPoint is PointInstance)
				{
					toPoint = (IRemotePointProducerXYZ)((PointInstance)this.toPoint).getTarget();
				}
				else if (this.toPoint is VertexInstance)
				{
					toPoint = (IRemotePointProducerXYZ)((VertexInstance)this.toPoint).getTarget();
				}
				result = getFactory().newMoveFaceOperation(targetFaces, moveType, planarGeometry, fromPoint, toPoint);
				parameterTransaction.removeParameter((Parameter)offset);
				parameterTransaction.removeParameter((Parameter)moveX);
				parameterTransaction.removeParameter((Parameter)moveY);
				parameterTransaction.removeParameter((Parameter)moveZ);
				break;
			}
			case 1:
				// If the reference is not an edge or axis, result stays null.
				if (axis is EdgeInstance || axis is AxisInstance)
				{
					IRemoteAxisProducerXYZ remoteAxisProducerXYZ2 = ((axis == null) ? null : ((IRemoteAxisProducerXYZ)axis.getTarget()));
					result = getFactory().newMoveFaceOperation(targetFaces, moveType, remoteAxisProducerXYZ2, offset);
					hookedAxis = remoteAxisProducerXYZ2.getAxis();
					hookedPlane = null;
					hookedMoveOffset = new Double(offset.getDoubleValue());
				}
				parameterTransaction.removeParameter((Parameter)moveX);
				parameterTransaction.removeParameter((Parameter)moveY);
				parameterTransaction.removeParameter((Parameter)moveZ);
				break;
			case 4:
				result = getFactory().newMoveFaceOperation(targetFaces, moveType, offset);
				// The push-pull normal is recorded only once, from the first target face, so later
				// rebuilds keep the original direction.
				if (hookedPushPullDirection == null && !targetFaces.isEmpty())
				{
					IFace face = (IFace)targetFaces.front();
					if (face.hasNormalPlane())
					{
						hookedPushPullDirection = face.getNormal();
					}
				}
				hookedMoveOffset = new Double(offset.getDoubleValue());
				parameterTransaction.removeParameter((Parameter)moveX);
				parameterTransaction.removeParameter((Parameter)moveY);
				parameterTransaction.removeParameter((Parameter)moveZ);
				break;
			}
			// Proxies and the axis proxy are captured from the first built operation only. Later
			// calls reuse them.
			if (hookedTargetProxies.isEmpty())
			{
				Copying.copy(((MoveFaceOperation)result).getMoveFaceProxies(), hookedTargetProxies);
				hookedAxisProxy = ((MoveFaceOperation)result).getAxisProxy();
			}
			return result;
		}

		/// <summary>
		/// Syncs the picks back from the current operation. Faces are mapped to instances, which
		/// after the first build keeps only hooked faces. The references are looked up according to
		/// the move type.
		/// </summary>
		[JavaFlags(4)]
		public override void updateCurrentOperation()
		{
			MoveFaceMediator moveFaceMediator = this;
			IMoveFaceOperation moveFaceOperation = (IMoveFaceOperation)moveFaceMediator.getCurrentOperation();
			moveFaceMediator.setMoveFaces(moveFaceMediator.getTopologyInstances(moveFaceOperation.getFaces()));
			if (moveType == 3)
			{
				if (moveFaceOperation.getAxis() != null)
				{
					axis = moveFaceMediator.findTargetInstance(moveFaceOperation.getAxis());
				}
				// Without overlay control, the X/Y/Z values become the whole direct transform and
				// the extra vector is zeroed.
				if (!isOverlayControl() && moveX != null && moveY != null && moveZ != null)
				{
					directMoveTransform = TransformXYZ.newTranslation(moveX.getDoubleValue(), moveY.getDoubleValue(), moveZ.getDoubleValue());
					directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);
				}
			}
			else if (moveType == 1)
			{
				if (moveFaceOperation.getAxis() != null)
				{
					axis = moveFaceMediator.findTargetInstance(moveFaceOperation.getAxis());
				}
			}
			else if (moveType == 2)
			{
				planarGeometryInstance = moveFaceMediator.findTargetInstance(moveFaceOperation.getPlane());
				fromPoint = moveFaceMediator.findVertexOrPointInstance(moveFaceOperation.getFromPoint());
				toPoint = moveFaceMediator.findVertexOrPointInstance(moveFaceOperation.getToPoint());
			}
			// The center is taken from the operation's faces only before any build. After that,
			// updateHotSpotCenter supplies it.
			if (hookedMoveFaces.isEmpty())
			{
				originalFaceCenter = moveFaceMediator.getPushPullFace().getCenter();
			}
		}

		/// <summary>
		/// Order matters: parameters are set, the picks are synced from the operation, and only
		/// then is the transform computed and stored as the preview transform.
		/// </summary>
		[JavaFlags(4)]
		public override void updatePreviewOperation()
		{
			setParameters();
			updateCurrentOperation();
			IMoveFaceOperation moveFaceOperation = (IMoveFaceOperation)getCurrentOperation();
			if (moveType == 4)
			{
				updateSnappedFaces();
			}
			else
			{
				if (directMoveTransform == null)
				{
					directMoveTransform = TransformXYZ.IDENTITY_TRANSFORM;
				}
				if (directMoveVector == null)
				{
					directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);
				}
				// Outside type 4, the picked reference is cleared after the sync. Later direction
				// queries then fall back to hookedAxis or hookedPlane, per isMovingOnAxis and
				// getMoveDirection.
				axis = null;
			}
			hookedMoveTransform = getMoveTransform();
			noteChanges();
		}

		/// <summary>
		/// The list stays empty when the design is not a part or there is no usable move direction,
		/// and then nothing can snap.
		/// </summary>
		public virtual void updateSnappedFaces()
		{
			snappedFaces.clear();
			DesignInstance currentDesign = getContext().getCurrentDesign();
			VectorXYZ moveDirection = getMoveDirection();
			if (currentDesign.isPart() && moveDirection != null)
			{
				Sequence faces = ((PartInstance)currentDesign).getFaces();
				FaceInstance faceInstance = null;
				ForwardIterator forwardIterator = faces.start();
				while (!forwardIterator.atEnd())
				{
					faceInstance = (FaceInstance)forwardIterator.nextElement();
					if (faceInstance.getFace().hasNormalPlane() && faceInstance.getFace().getNormal()
						.isParallel(moveDirection))
					{
						snappedFaces.add(faceInstance);
					}
				}
			}
		}

		/// <summary>
		/// Picks the snapped face closest to the point within snapTolerance and selects it
		/// silently. The offset is then set to the face's distance from the move face center,
		/// signed like depth. Example: center at z=0, nearest face plane z=3, depth -2.5 gives
		/// offset -3. Without a hit, the offset becomes depth itself.
		/// </summary>
		public virtual bool highlightSnappedFace(PointXYZ point, double depth, double snapTolerance)
		{
			bool result = false;
			double closestDistance = snapTolerance;
			double num2 = 0.0;
			FaceInstance faceInstance = null;
			ForwardIterator forwardIterator = snappedFaces.start();
			while (!forwardIterator.atEnd())
			{
				FaceInstance faceInstance2 = (FaceInstance)forwardIterator.nextElement();
				PlaneXYZ plane = faceInstance2.getFace().getPlane();
				double distance = Math.abs(plane.distance(point));
				if (distance < snapTolerance && distance < closestDistance)
				{
					closestDistance = distance;
					faceInstance = faceInstance2;
				}
			}
			updatingSelection = true;
			getContext().select(faceInstance, true);
			updatingSelection = false;
			if (faceInstance != null)
			{
				result = true;
				PlaneXYZ plane2 = faceInstance.getFace().getPlane();
				double d = Math.abs(plane2.distance(getMoveFaceCenter()));
				if (depth >= 0.0)
				{
					setOffset(new Double(d));
				}
				else
				{
					setOffset(new Double(-d));
				}
			}
			else
			{
				setOffset(new Double(depth));
			}
			return result;
		}

		/// <summary>
		/// Unlike highlightSnappedFace, this chooses the farthest face that is still within
		/// depthIncrement, and selects it without changing the offset.
		/// </summary>
		public virtual IFace snapToFace(PointXYZ point)
		{
			double farthestDistance = 0.0;
			FaceInstance faceInstance = null;
			ForwardIterator forwardIterator = snappedFaces.start();
			while (!forwardIterator.atEnd())
			{
				FaceInstance faceInstance2 = (FaceInstance)forwardIterator.nextElement();
				PlaneXYZ plane = faceInstance2.getFace().getPlane();
				double distance = Math.abs(plane.distance(point));
				if (distance < getDepthIncrement() && distance > farthestDistance)
				{
					farthestDistance = distance;
					faceInstance = faceInstance2;
				}
			}
			updatingSelection = true;
			getContext().select(faceInstance, true);
			updatingSelection = false;
			return null;
		}

		[JavaFlags(4)]
		public virtual Sequence getHookedFaces()
		{
			return hookedMoveFaces;
		}

		/// <summary>
		/// Maps topology objects to face instances of the current part. A null or empty input, or a
		/// design that is not a part, gives an empty result. After a build, only faces in
		/// hookedMoveFaces are kept.
		/// </summary>
		[JavaFlags(4)]
		public virtual Container getTopologyInstances(Container targets)
		{
			Sequence result = new Array();
			Container result2;
			if (targets == null || targets.isEmpty())
			{
				result2 = result;
			}
			else
			{
				DesignInstance currentDesign = getContext().getCurrentDesign();
				if (currentDesign.isPart())
				{
					PartInstance partInstance = (PartInstance)currentDesign;
					Sequence hookedFaces = getHookedFaces();
					if (hookedFaces.isEmpty())
					{
						ForwardIterator forwardIterator = targets.start();
						while (!forwardIterator.atEnd())
						{
							ITopologyObject topologyObject = (ITopologyObject)forwardIterator.nextElement();
							TopologyInstance topologyInstance = partInstance.findTopologyInstance(topologyObject);
							if (topologyInstance != null && topologyInstance is FaceInstance)
							{
								result.add(topologyInstance);
							}
						}
					}
					else
					{
						ForwardIterator forwardIterator2 = targets.start();
						while (!forwardIterator2.atEnd())
						{
							ITopologyObject topologyObject2 = (ITopologyObject)forwardIterator2.nextElement();
							TopologyInstance topologyInstance2 = partInstance.findTopologyInstance(topologyObject2);
							if (topologyInstance2 != null && topologyInstance2 is FaceInstance)
							{
								IFace face = ((FaceInstance)topologyInstance2).getFace();
								if (hookedFaces.contains(face))
								{
									result.add(topologyInstance2);
								}
							}
						}
					}
				}
				result2 = result;
			}
			return result2;
		}

		/// <summary>
		/// With no current operation, the change always commits as new. Push-pull follows
		/// isNewPushPull, and every other type edits the existing operation.
		/// </summary>
		[JavaFlags(4)]
		public override bool commitChangesAsNew()
		{
			IDesignOperation currentOperation = getCurrentOperation();
			bool result;
			if (currentOperation == null)
			{
				result = true;
			}
			else if (moveType == 4)
			{
				result = isNewPushPull;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the direct move from the three parameters. Example: X/Y/Z = 1,2,3 gives
		/// translation (1,2,3) with a zero vector and offset 0. Nothing happens until all three
		/// exist.
		/// </summary>
		private void internalUpdateDirectMove()
		{
			if (moveX == null || moveY == null || moveZ == null)
			{
				return;
			}
			directMoveTransform = TransformXYZ.newTranslation(moveX.getDoubleValue(), moveY.getDoubleValue(), moveZ.getDoubleValue());
			directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);
			modifyParameterValue(offset, new Double(0.0));
			noteChanges();
		}

		/// <summary>
		/// Does nothing with no reference at all. Otherwise, when moving on an axis, the vector
		/// becomes the normalized direction times the offset. For type 3, the combined translation
		/// is written back to X/Y/Z. Example: direct translation (1,0,0), axis along z, offset 2
		/// give X/Y/Z = 1,0,2.
		/// </summary>
		private void internalUpdateMoveXYZ()
		{
			if (axis == null && hookedAxis == null && hookedPlane == null)
			{
				return;
			}
			if (isMovingOnAxis())
			{
				VectorXYZ moveDirection = getMoveDirection();
				VectorXYZ vectorXYZ = ((moveDirection == null) ? new VectorXYZ(0.0, 0.0, 0.0) : moveDirection.normalize()
					.scale(offset.getDoubleValue()));
				directMoveVector = vectorXYZ;
			}
			if (moveType == 3)
			{
				TransformXYZ lhs = TransformXYZ.newTranslation(directMoveVector);
				TransformXYZ[] operands = new TransformXYZ[2]
				{
					directMoveTransform,
					lhs
				};
				TransformXYZ transformXYZ = TransformXYZ.newConcatenation(operands);
				double x = transformXYZ.translationComponent().x;
				double y = transformXYZ.translationComponent().y;
				double z = transformXYZ.translationComponent().z;
				modifyParameterValue(moveX, new Double(x));
				modifyParameterValue(moveY, new Double(y));
				modifyParameterValue(moveZ, new Double(z));
			}
		}

		/// <summary>
		/// The first picked face, or null when none is picked. Callers that dereference it must
		/// make sure moveFaces is non-empty.
		/// </summary>
		private IFace getPushPullFace()
		{
			return (moveFaces.isEmpty() ? null : ((FaceInstance)moveFaces.front()).getFace());
		}

		/// <summary>
		/// Axes and planes are always accepted. An edge needs an analytic axis or a direction
		/// longer than 1E-09, and a face needs a normal plane. Everything else is rejected.
		/// </summary>
		public virtual bool isReferenceValid(MatingInstance reference)
		{
			bool result;
			if (reference is AxisInstance || reference is PlaneInstance)
			{
				result = true;
			}
			else
			{
				if (reference is EdgeInstance)
				{
					IEdge edge = ((EdgeInstance)reference).getEdge();
					if (edge.getAxis() != null)
					{
						result = true;
					}
					else
					{
						VectorXYZ direction = edge.getDirection();
						if (direction.getLength() > 1E-09)
						{
							result = true;
						}
						else
						{
							result = false;
						}
					}
				}
				else if (reference is FaceInstance)
				{
					IFace face = ((FaceInstance)reference).getFace();
					if (face.hasNormalPlane())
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

		/// <summary>
		/// When a producer is both a topology object and a design plane, the plane lookup runs
		/// second and its result wins.
		/// </summary>
		private MatingInstance findTargetInstance(IRemotePlaneProducerXYZ planeProducer)
		{
			MatingInstance matingInstance = null;
			if (planeProducer != null)
			{
				DesignInstance currentDesign = getContext().getCurrentDesign();
				if (currentDesign.isPart())
				{
					PartInstance partInstance = (PartInstance)currentDesign;
					if (planeProducer is ITopologyObject)
					{
						matingInstance = partInstance.findTopologyInstance((ITopologyObject)planeProducer);
					}
					if (planeProducer is IDesignPlane)
					{
						matingInstance = partInstance.findPlaneInstance((IDesignPlane)planeProducer);
					}
				}
			}
			return matingInstance;
		}

		/// <summary>
		/// As with planes, a design point lookup overrides the topology lookup when both types
		/// apply.
		/// </summary>
		private MatingInstance findVertexOrPointInstance(IRemotePointProducerXYZ pointProducer)
		{
			MatingInstance result = null;
			if (pointProducer != null)
			{
				DesignInstance currentDesign = getContext().getCurrentDesign();
				if (currentDesign.isPart())
				{
					PartInstance partInstance = (PartInstance)currentDesign;
					if (pointProducer is ITopologyObject)
					{
						result = partInstance.findTopologyInstance((ITopologyObject)pointProducer);
					}
					if (pointProducer is IDesignPoint)
					{
						result = partInstance.findPointInstance((IDesignPoint)pointProducer);
					}
				}
			}
			return result;
		}

		private MatingInstance findTargetInstance(IRemoteAxisProducerXYZ axisProducer)
		{
			MatingInstance matingInstance = null;
			if (axisProducer != null)
			{
				DesignInstance currentDesign = getContext().getCurrentDesign();
				if (currentDesign.isPart())
				{
					PartInstance partInstance = (PartInstance)currentDesign;
					if (axisProducer is ITopologyObject)
					{
						matingInstance = partInstance.findTopologyInstance((ITopologyObject)axisProducer);
					}
					if (axisProducer is IDesignAxis)
					{
						matingInstance = partInstance.findAxisInstance((IDesignAxis)axisProducer);
					}
				}
			}
			return matingInstance;
		}

		/// <summary>
		/// For each seed face, collects the faces returned by getPatternBump as instances of the
		/// current part, without duplicates. Seeds whose source is not a face are skipped.
		/// </summary>
		private Sequence recognizePocket(Sequence seedFaceInstances)
		{
			DesignInstance currentDesign = getContext().getCurrentDesign();
			Sequence sequence = new Array();
			if (currentDesign.isPart())
			{
				PartInstance partInstance = (PartInstance)currentDesign;
				ForwardIterator forwardIterator = seedFaceInstances.start();
				while (!forwardIterator.atEnd())
				{
					FaceInstance faceInstance = (FaceInstance)forwardIterator.nextElement();
					IFace face = (IFace)faceInstance.getSource();
					if (face != null)
					{
						Sequence noCrossFaces = new Array();
						Sequence patternBump = face.getPatternBump(noCrossFaces);
						ForwardIterator forwardIterator2 = patternBump.start();
						while (!forwardIterator2.atEnd())
						{
							ITopologyObject topologyObject = (ITopologyObject)forwardIterator2.nextElement();
							TopologyInstance topologyInstance = partInstance.findTopologyInstance(topologyObject);
							if (!sequence.contains(topologyInstance))
							{
								sequence.add(topologyInstance);
							}
						}
					}
				}
			}
			return sequence;
		}

		/// <summary>
		/// Accepts only a single-element set whose element is a face. Selecting a face not yet
		/// picked adds its whole pocket, and selecting a picked one removes the whole pocket.
		/// observeSelection calls it separately for the removed set and then the added set.
		/// </summary>
		private void processPocketSelection(Set elements, InterestArea currentArea)
		{
			MoveFaceMediator moveFaceMediator = this;
			if (elements == null || elements.isEmpty() || elements.size() > 1)
			{
				java.lang.System.@out.println("process pocket selection, input selection is invalid");
				return;
			}
			object picked = elements.start().nextElement();
			if (!(picked is FaceInstance))
			{
				return;
			}
			FaceInstance faceInstance = (FaceInstance)elements.start().nextElement();
			if (!moveFaces.contains(faceInstance))
			{
				Sequence sequence = new Array();
				sequence.add(faceInstance);
				Sequence sequence2 = moveFaceMediator.recognizePocket(sequence);
				ForwardIterator forwardIterator = sequence2.start();
				while (!forwardIterator.atEnd())
				{
					object pocketFace = forwardIterator.nextElement();
					if (!moveFaces.contains(pocketFace))
					{
						moveFaces.add(pocketFace);
					}
				}
			}
			else
			{
				Sequence sequence3 = new Array();
				sequence3.add(faceInstance);
				Sequence sequence4 = moveFaceMediator.recognizePocket(sequence3);
				ForwardIterator forwardIterator2 = sequence4.start();
				while (!forwardIterator2.atEnd())
				{
					object pocketFace = forwardIterator2.nextElement();
					if (moveFaces.contains(pocketFace))
					{
						moveFaces.remove(pocketFace);
					}
				}
			}
			updateHotSpotCenter();
			highlightCurrentFocus();
		}

		/// <summary>
		/// Applies the current selection to the field for the interest area. The console lines are
		/// diagnostics only and do not change control flow.
		/// </summary>
		[JavaFlags(4)]
		public virtual void processSelectedObjects(Sequence elements, InterestArea currentArea)
		{
			MoveFaceMediator moveFaceMediator = this;
			if (elements == null)
			{
				return;
			}
			if (elements.isEmpty())
			{
				java.lang.System.@out.println(" (1) move face mediator: processlelectedobjects = empty selection ");
			}
			else
			{
				if (elements.front() is IDesignSketch)
				{
					java.lang.System.@out.println(" (2) move face mediator: processlelectedobjects = sketch selection ");
				}
				if (elements.front() is DesignPartState)
				{
					java.lang.System.@out.println(" (3) move face mediator: processlelectedobjects = designpartstate selection ");
				}
			}
			if (currentArea == SELECT_MOVE_FACES)
			{
				object firstElement = ((!elements.isEmpty()) ? elements.front() : null);
				// Push-pull rejects a non-planar face: the selection is restored from the current
				// picks and nothing changes.
				if (firstElement is FaceInstance && moveType == 4 && !((FaceInstance)firstElement).getFace().hasNormalPlane())
				{
					highlightCurrentFocus();
					return;
				}
				// An empty selection or a face selection replaces the picked faces instead of
				// adding to them.
				if (firstElement == null || firstElement is FaceInstance)
				{
					moveFaces.clear();
				}
			}
			ForwardIterator forwardIterator = elements.start();
			while (!forwardIterator.atEnd())
			{
				object element = forwardIterator.nextElement();
				if (currentArea == SELECT_MOVE_FACES && element is FaceInstance)
				{
					// Only face instances without a surface are kept. The others are taken back
					// out of the current selection.
					if (((FaceInstance)element).getSurface() == null)
					{
						moveFaces.add(element);
					}
					else
					{
						moveFaceMediator.getContext().getCurrentSelection().remove(element);
					}
					continue;
				}
				if (currentArea == SELECT_PLANAR_GEOM)
				{
					if (element is FaceInstance || element is PlaneInstance)
					{
						planarGeometryInstance = (MatingInstance)element;
						continue;
					}
				}
				if (currentArea == SELECT_PLANAR_FROM_POINT)
				{
					if (element is VertexInstance || element is PointInstance)
					{
						fromPoint = (MatingInstance)element;
						continue;
					}
				}
				if (currentArea == SELECT_PLANAR_TO_POINT)
				{
					if (element is VertexInstance || element is PointInstance)
					{
						toPoint = (MatingInstance)element;
						continue;
					}
				}
				if (currentArea == SELECT_AXIS)
				{
					if (element is EdgeInstance || element is AxisInstance)
					{
						if (isReferenceValid((MatingInstance)element))
						{
							// Switching to a different axis while a commit is possible starts from
							// zero: the direct move is cleared and the offset reset.
							if (!element.Equals(axis) && canCommit())
							{
								directMoveTransform = TransformXYZ.IDENTITY_TRANSFORM;
								directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);
								setOffset(new Double(0.0));
							}
							axis = (MatingInstance)element;
						}
						continue;
					}
				}
				if (currentArea == SELECT_MOVE_REFERENCE && (element is EdgeInstance || element is AxisInstance || element is FaceInstance || element is PlaneInstance) && isReferenceValid((MatingInstance)element))
				{
					// Switching references here keeps the movement made so far. The current
					// transform is folded into directMoveTransform before the offset is zeroed,
					// and internalUpdateMoveXYZ then applies the new reference.
					if (!element.Equals(axis) && canCommit())
					{
						directMoveTransform = getMoveTransform();
						directMoveVector = new VectorXYZ(0.0, 0.0, 0.0);
						setOffset(new Double(0.0));
					}
					axis = (MatingInstance)element;
					moveFaceMediator.internalUpdateMoveXYZ();
				}
			}
			updateHotSpotCenter();
			highlightCurrentFocus();
		}

		/// <summary>
		/// Only active during face picking. During a shaded preview of a hooked face, the stored
		/// center and offset are restored. Otherwise the center is the face point at the middle of
		/// its u/v parameter range, and push-pull restarts at offset 0.
		/// </summary>
		[JavaFlags(4)]
		public virtual void updateHotSpotCenter()
		{
			MoveFaceMediator _this = this;
			if (getCurrentInterestArea() != SELECT_MOVE_FACES)
			{
				return;
			}
			if (isShadedPreview() && !hookedMoveFaces.isEmpty() && hookedMoveFaces.contains(_this.getPushPullFace()))
			{
				originalFaceCenter = hookedMoveCenter;
				if (moveType == 4)
				{
					_this.modifyParameterValue(offset, hookedMoveOffset);
					updateSnappedFaces();
				}
			}
			else
			{
				if (moveFaces.isEmpty())
				{
					return;
				}
				double[] uMinSlot = new double[1];
				double[] uMaxSlot = new double[1];
				double[] vMinSlot = new double[1];
				double[] vMaxSlot = new double[1];
				ACISFaceAdapter aCISFaceAdapter = (ACISFaceAdapter)_this.getPushPullFace();
				aCISFaceAdapter.getParameterExtents(true, uMinSlot, uMaxSlot, vMinSlot, vMaxSlot);
				// Example: u in [0,4] and v in [-1,1] evaluate the face at parameters (2,0).
				originalFaceCenter = aCISFaceAdapter.getPointAtParameter((uMinSlot[0] + uMaxSlot[0]) / 2.0, (vMinSlot[0] + vMaxSlot[0]) / 2.0);
				if (moveType == 4)
				{
					setOffset(new Double(0.0));
					updateSnappedFaces();
				}
			}
		}

		/// <summary>
		/// Replaces the selection with the entities of the current area: all picked faces, or the
		/// single reference or point. An empty list clears the selection. updatingSelection keeps
		/// observeSelection from reacting.
		/// </summary>
		[JavaFlags(4)]
		public virtual void highlightCurrentFocus()
		{
			updatingSelection = true;
			InterestArea currentInterestArea = getCurrentInterestArea();
			Sequence sequence = new Array();
			if (currentInterestArea == SELECT_MOVE_FACES)
			{
				Copying.copy(moveFaces, sequence);
			}
			else if (currentInterestArea == SELECT_AXIS || currentInterestArea == SELECT_MOVE_REFERENCE)
			{
				sequence.add(axis);
			}
			else if (currentInterestArea == SELECT_PLANAR_GEOM)
			{
				sequence.add(planarGeometryInstance);
			}
			else if (currentInterestArea == SELECT_PLANAR_FROM_POINT)
			{
				sequence.add(fromPoint);
			}
			else if (currentInterestArea == SELECT_PLANAR_TO_POINT)
			{
				sequence.add(toPoint);
			}
			if (sequence.isEmpty())
			{
				getContext().getCurrentSelection().clear();
			}
			else
			{
				getContext().selectAll(sequence, true);
			}
			updatingSelection = false;
		}

		public override bool IsObserving()
		{
			return isObservingCurrentSelection;
		}

		/// <summary>
		/// Ignores events while not observing or while this class is changing the selection.
		/// Part-state and sketch selections only trigger auto-commit or a highlight. Otherwise
		/// autoCommit runs first, and only when it declines are the pocket or normal paths used.
		/// </summary>
		public override void observeSelection(Selection selection, object argument)
		{
			MoveFaceMediator moveFaceMediator = this;
			if (!IsObserving())
			{
				return;
			}
			if (updatingSelection)
			{
				return;
			}
			Sequence selectedElements = selection.getSelectedElements();
			Set removedElements = selection.getRemovedElements();
			Set addedElements = selection.getAddedElements();
			if (selectedElements == null || removedElements == null || addedElements == null)
			{
				return;
			}
			InterestArea currentInterestArea = getCurrentInterestArea();
			if (selection.getFirstSelectedElement() is DesignPartState)
			{
				processAutoCommit();
				highlightCurrentFocus();
			}
			else if (selection.getFirstSelectedElement() is IDesignSketch)
			{
				highlightCurrentFocus();
			}
			else if (currentInterestArea == SELECT_MOVE_FACES && pocketRecognition)
			{
				if (!autoCommit(selection))
				{
					if (!removedElements.isEmpty())
					{
						moveFaceMediator.processPocketSelection(removedElements, currentInterestArea);
					}
					if (!addedElements.isEmpty())
					{
						moveFaceMediator.processPocketSelection(addedElements, currentInterestArea);
					}
				}
			}
			else if (!autoCommit(selection))
			{
				processSelectedObjects(selectedElements, currentInterestArea);
			}
			noteChanges();
		}

		/// <summary>
		/// Rejects a mating instance whose owner is not the current design. All other candidates
		/// pass.
		/// </summary>
		public class RolloverFilter : UnaryPredicate
		{
			private MoveFaceMediator mediator;

			public RolloverFilter(MoveFaceMediator mediator)
			{
				this.mediator = mediator;
			}

			public virtual bool execute(object candidate)
			{
				if (candidate is MatingInstance)
				{
					MatingInstance matingInstance = (MatingInstance)candidate;
					if (matingInstance.getOwner() != mediator.getContext().getCurrentDesign())
					{
						return false;
					}
				}
				return true;
			}
		}
	}
}
