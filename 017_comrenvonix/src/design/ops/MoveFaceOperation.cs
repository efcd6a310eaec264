/*
 * Moves chosen faces of the part's solid by one transform, picked according to moveType. Each
 * constructor copies the face proxies, sets the fields for one mode and leaves the others null;
 * the DoubleParameters it is given are owned by this operation through setOwner. executePart
 * computes the transform: an XYZ translation, a point-to-point move projected onto a plane, an
 * offset along an axis or edge, a stored transform plus a vector, or an offset along the first
 * face's normal. It then passes that transform and the faces from getFaces to moveFaces.
 * Patterning is disabled, and copyTransform and mirror return null.
 */
using System;

using vjco = com.ms.vjsharp.cor;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.fenvovio.jgl.predicates;
using Array = com.fenvovio.jgl.Array;

using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.executive.locale;

namespace com.renvonix.design.ops
{
	public class MoveFaceOperation : TopologyOperation, IMoveFaceOperation
	{
		/// <summary>
		/// These are private aliases of the interface's mode constants, and the trailing comments
		/// on the fields below refer to them.
		/// </summary>
		private const int MOVE_BY = IMoveFaceOperation.AXIS_AND_OFFSET;
		private const int TRANSLATE_BETWEEN = IMoveFaceOperation.PLANAR;
		private const int TRANSLATE = IMoveFaceOperation.COORDINATES;
		private const int DIRECT_MOVE = IMoveFaceOperation.DIRECT_MOVE;

		/// <summary>
		/// Every constructor overwrites this default with its moveType argument.
		/// </summary>
		private int moveType = MOVE_BY;

		/// <summary>
		/// Holds this operation's own copy of the face proxies; the mode-specific references are
		/// kept separately below.
		/// </summary>
		private Sequence targetProxies;

		private DoubleParameter moveX, moveY, moveZ; // for TRANSLATE

		private OperationTargetProxy axisProxy; // for MOVE_BY
		private DoubleParameter offset;

		private OperationTargetProxy planeProxy; // for TRANSLATE_BETWEEN
		private OperationTargetProxy fromPointProxy;
		private OperationTargetProxy toPointProxy;

		private TransformXYZ directMoveTransform; // for DIRECT_MOVE
		private VectorXYZ directMoveVector;


		public MoveFaceOperation(DesignWorkspace workspace, int moveType, Sequence targetProxies, DoubleParameter moveX, DoubleParameter moveY,
			DoubleParameter moveZ):
			base(workspace)
		{
			 // The elements are copied into a fresh Array, so later changes to the caller's
			 // sequence do not reach this operation.
			 this.targetProxies = new Array();
			Copying.copy(targetProxies, this.targetProxies);
			this.moveType = moveType;
			this.moveX = moveX;
			this.moveY = moveY;
			this.moveZ = moveZ;
			if (moveX != null)
				moveX.setOwner(this);
			if (moveY != null)
				moveY.setOwner(this);
			if (moveZ != null)
				moveZ.setOwner(this);

			// We don't support saving topology for this type yet!!!!
			setIsPatternable(false);
		}

		/// <summary>
		/// Used for MOVE_BY with an axis reference and a distance along it.
		/// </summary>
		public MoveFaceOperation(DesignWorkspace workspace, int moveType, Sequence targetProxies, OperationTargetProxy axisProxy, DoubleParameter offset):
			base(workspace)
		{
			this.targetProxies = new Array();
			Copying.copy(targetProxies, this.targetProxies);
			this.moveType = moveType;
			this.axisProxy = axisProxy;
			this.offset = offset;
			if (offset != null)
				offset.setOwner(this);

			// We don't support saving topology for this type yet!!!!
			setIsPatternable(false);
		}

		/// <summary>
		/// These values are read by executePart's MOVE_BY branch when axisProxy is null.
		/// </summary>
		public MoveFaceOperation(DesignWorkspace workspace, int moveType, Sequence targetProxies, TransformXYZ directMoveTransform, VectorXYZ directMoveVector):
			base(workspace)
		{
			this.targetProxies = new Array();
			Copying.copy(targetProxies, this.targetProxies);
			this.moveType = moveType;
			this.directMoveTransform = directMoveTransform;
			this.directMoveVector = directMoveVector;

			// We don't support saving topology for this type yet!!!!
			setIsPatternable(false);
		}

		public MoveFaceOperation(DesignWorkspace workspace, int moveType, Sequence targetProxies, OperationTargetProxy planeProxy,
			OperationTargetProxy fromPointProxy, OperationTargetProxy toPointProxy):
			base(workspace)
		{
			this.targetProxies = new Array();
			Copying.copy(targetProxies, this.targetProxies);
			this.moveType = moveType;
			this.planeProxy = planeProxy;
			this.fromPointProxy = fromPointProxy;
			this.toPointProxy = toPointProxy;

			// We don't support saving topology for this type yet!!!!
			setIsPatternable(false);
		}

        /// <summary>
        /// Only an offset is given; executePart's DIRECT_MOVE branch reads this offset together
        /// with the first target face.
        /// </summary>
        public MoveFaceOperation(DesignWorkspace workspace, int moveType, Sequence targetProxies, DoubleParameter offset):
			base(workspace)
		{
			this.targetProxies = new Array();
			Copying.copy(targetProxies, this.targetProxies);
			this.moveType = moveType;
			this.offset = offset;
			if (offset != null)
				offset.setOwner(this);

			// We don't support saving topology for this type yet!!!!
			setIsPatternable(false);
		}


		/// <summary>
		/// offset is added to the base parameters when it is present.
		/// </summary>
		public override Sequence getParameters()
		{
			Sequence parameters = base.getParameters();
			if (offset != null)
			{
				parameters.add(offset);
			}


			return parameters;
		}
		
		public override TopologyOperation copyTransform(TransformXYZ transform)
		{
			return null;
		}

		public override TopologyOperation mirror(PlaneXYZ plane)
		{
			return null;
		}

		/// <summary>
		/// The result is the base targets, then the face proxies, then the references of the active
		/// mode: the axis only for MOVE_BY, and the plane and both points only for
		/// TRANSLATE_BETWEEN when all three are set.
		/// </summary>
		public override Sequence getTargetProxies()
		{
			Sequence proxies = base.getTargetProxies();

			//  add the additional targets (other than the geometric selection)
			Copying.copy(targetProxies, proxies);

			if (axisProxy != null && moveType == MOVE_BY)
				proxies.add(axisProxy);
			else if (planeProxy != null && fromPointProxy != null && toPointProxy != null && moveType == TRANSLATE_BETWEEN)
			{
				proxies.add(planeProxy);
				proxies.add(fromPointProxy);
				proxies.add(toPointProxy);
			}

			return proxies;
		}
		
		
		public virtual Sequence getMoveFaceProxies()
		{
			return targetProxies;
		}
		public virtual OperationTargetProxy getPlaneProxy()
		{
			return planeProxy;
		}

		public virtual OperationTargetProxy getFromPointProxy()
		{
			return fromPointProxy;
		}

		public virtual OperationTargetProxy getToPointProxy()
		{
			return toPointProxy;
		}

		public virtual OperationTargetProxy getAxisProxy()
		{
			return axisProxy;
		}

		public virtual int getMoveType()
		{
			return moveType;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getMoveX()
		{
			return moveX;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getMoveY()
		{
			return moveY;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getMoveZ()
		{
			return moveZ;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getOffset()
		{
			return offset;
		}

		public virtual TransformXYZ getDirectMoveTransform()
		{
			return directMoveTransform;
		}

		public virtual VectorXYZ getDirectMoveVector()
		{
			return directMoveVector;
		}

		/// <summary>
		/// When resolving the proxies throws a TopologyException, a message goes to the console and
		/// an empty Array is returned, so callers always get a sequence.
		/// </summary>
		public virtual Sequence getFaces()
		{
			Sequence setFaces = new Array();
			try
			{
				setFaces = getTargetsFromProxies(targetProxies);
			}
			catch (com.renvonix.topology.TopologyException te)
			{
                Console.WriteLine(" cannot find targets in getfaces ");
			}

			return setFaces;
		}

		public override void executePart(DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			DesignPart design = (DesignPart) getWorkspace().getOwnedDesignLocal();
			com.renvonix.topology.server.SolidBody solid = design.getSolidBodyLocal();
			if (solid == null)
			{
				throw new com.renvonix.acis.ACISException(new java.lang.Exception(LString.getLocalizedString (("STR_NO_BLANK_BODY_EXCEPTION"))));
			}


			// Stays the identity when a branch cannot produce a direction or when moveType matches
			// none of the modes.
			TransformXYZ transformToPerform = TransformXYZ.IDENTITY_TRANSFORM;

			if (moveType == TRANSLATE)
			{
				transformToPerform = TransformXYZ.newTranslation(moveX.getDoubleValue(), moveY.getDoubleValue(), moveZ.getDoubleValue());
			}
			else if (moveType == TRANSLATE_BETWEEN)
			{
				PlaneXYZ plane = planeProxy.findPlanarTarget(getWorkspace()).getPlane();
				PointXYZ fromPoint = fromPointProxy.findPointTarget(getWorkspace()).getPoint();
				// Both points are projected onto the plane before the difference is taken; with
				// the plane z=0, (1,2,5) and (4,6,-3) project to (1,2,0) and (4,6,0), giving the
				// translation (3,4,0).
				fromPoint = plane.project(fromPoint);
				PointXYZ toPoint = toPointProxy.findPointTarget(getWorkspace()).getPoint();
				toPoint = plane.project(toPoint);
				transformToPerform = TransformXYZ.newTranslation(toPoint.subtract(fromPoint));
			}
			else // move_by
			{
				// This else branch handles both MOVE_BY and DIRECT_MOVE, which is why the mode is
				// tested again here.
				if (moveType == MOVE_BY)
				{
					if (axisProxy != null)
					{
						IRemoteAxisProducerXYZ axisTarget = axisProxy.findAxisTarget(getWorkspace());
						AxisXYZ axis = axisTarget.getAxis();
						// When the target has no axis but is an edge, the edge's direction is used
						// instead; otherwise the identity remains.
						if (axis != null)
						{
							VectorXYZ direction = axis.direction;
							// Normalizing first makes offset an exact distance: direction (0,0,2)
							// with offset 5 gives the translation (0,0,5).
							transformToPerform = TransformXYZ.newTranslation(direction.normalize().scale(offset.getDoubleValue()));
						}
						else if (axisTarget is IEdge)
						{
							VectorXYZ direction = ((IEdge) axisTarget).getDirection();
							transformToPerform = TransformXYZ.newTranslation(direction.normalize().scale(offset.getDoubleValue()));
						}
					}
					else // from visual
					{
						// With no axis reference, the stored transform and the translation by the
						// stored vector are concatenated in the array's order.
						TransformXYZ translation = TransformXYZ.newTranslation(directMoveVector);
						transformToPerform = TransformXYZ.newConcatenation(new TransformXYZ[]{directMoveTransform, translation});
					}
				}
				else if (moveType == DIRECT_MOVE)
				{
					IFace targetFace = null;
					// Only the first resolved face sets the direction, but every target face is
					// moved; a face without a normal plane gives no movement.
					Sequence pathFaces = getFaces();
					if (!pathFaces.isEmpty())
						targetFace = (IFace) pathFaces.front();
					if (targetFace != null && targetFace.hasNormalPlane())
					{
						VectorXYZ normal = targetFace.getNormal().normalize();
						VectorXYZ moveVector = normal.scale(offset.getDoubleValue());
						transformToPerform = TransformXYZ.newTranslation(moveVector);
					}
					else
						transformToPerform = TransformXYZ.IDENTITY_TRANSFORM;
				}
			}
            // The faces are resolved again here; when resolution fails, an empty sequence is
            // passed to moveFaces.
            solid.moveFaces(transaction, getFaces(), transformToPerform);
		}

		/// <summary>The references resolve in the workspace; those that the move type does not use are null.</summary>
		public virtual IRemoteAxisProducerXYZ getAxis()
		{
			return getAxisProxy() == null ? null : getAxisProxy().findAxisTarget(getWorkspace());
		}

		/// <summary>
		/// As with getAxis, the lookup returns null when this move type stored no plane reference.
		/// </summary>
		public virtual IRemotePlaneProducerXYZ getPlane()
		{
			return getPlaneProxy() == null ? null : getPlaneProxy().findPlanarTarget(getWorkspace());
		}

		public virtual IRemotePointProducerXYZ getFromPoint()
		{
			return getFromPointProxy() == null ? null : getFromPointProxy().findPointTarget(getWorkspace());
		}

		public virtual IRemotePointProducerXYZ getToPoint()
		{
			return getToPointProxy() == null ? null : getToPointProxy().findPointTarget(getWorkspace());
		}
	}
}
