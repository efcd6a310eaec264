/*
 * Drives an interactive offset-face tool: selected faces are gathered, checked for a shared radius
 * and convexity, and then moved along their normal either by a direct offset or by a target
 * radius. setOffset and setRadius keep the offset parameter and finalRadius in step through
 * getFinalRadius and getFinalOffset, and each change rebuilds a preview sheet body from the part's
 * solid. The first newOperation call records the faces, start radius, direction and target proxies
 * in the hooked fields, and later calls resolve targets through those proxies. resetOperation
 * clears that hooked state after commit or deactivation.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.acis;
using com.renvonix.parametrics;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.server;
using com.renvonix.design.client;
using com.renvonix.design.ops;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.lang;

namespace com.renvonix.design.client
{
	public sealed class OffsetFaceMediator : MoveFaceMediator
	{
		public static double DEFAULT_OFFSET;
		
		/// <summary>
		/// Offset parameter, always in model units; null after onResetParameters until
		/// setParameters runs onSetParameters again.
		/// </summary>
		private com.renvonix.parametrics.IDoubleParameter offset;
		
		/// <summary>
		/// When true the user edits a target radius and the offset is derived from it; otherwise
		/// the offset is edited directly.
		/// </summary>
		private bool radiusControl = false;
		
		/// <summary>
		/// Set by checkConsistency(Sequence) when every curved face in the selection shares one
		/// radius and convexity.
		/// </summary>
		private bool radiusConsistent = false;
		
		private bool isFaceConvex = false;
		
		/// <summary>
		/// True until the first single-face selection has seeded the radius or offset in
		/// initRadiusOffset.
		/// </summary>
		private bool initialValuePending = true;
		
		// hooking instances
		private com.fenvovio.jgl.Sequence hookedMoveFaces = (new com.fenvovio.jgl.Array());
		
		/// <summary>
		/// Empty until the first newOperation call; emptiness is the test for whether an operation
		/// has already been created and hooked.
		/// </summary>
		private com.fenvovio.jgl.Sequence hookedTargetProxies = (new com.fenvovio.jgl.Array());
		
		// hooking attributes
		private java.lang.Double hookedMoveOffset;
		
		/// <summary>
		/// Start radius recorded when the operation was first created, so later radius maths keeps
		/// using it after the move faces are cleared.
		/// </summary>
		private java.lang.Double hookedRadius;
		
		private com.renvonix.geometry.VectorXYZ hookedDirection;
		
		/// <summary>
		/// Radius shown to the user; getRadius returns this rather than recomputing it.
		/// </summary>
		private java.lang.Double finalRadius = (new java.lang.Double(0d));
		
		private bool updatingSelection = false;
		
		private com.fenvovio.jgl.Sequence offsetSheetBody = null;
		
		private com.renvonix.geometry.PointXYZ centerOnFace;
		
		private com.renvonix.geometry.PointXYZ centerOnAxis;
		
		private double lastOffset = DEFAULT_OFFSET;
		
		
		public OffsetFaceMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IOffsetFaceOperation)))
		{
		}
		
		
		public override IDoubleParameter getOffset()
		{
			setParameters();
			return offset;
		}
		
		
		public double getRadius()
		{
			setParameters();
			return finalRadius.doubleValue();
		}
		
		
		/// <summary>
		/// In radius control the hot spot sits on the face's axis, otherwise at the face's
		/// parameter midpoint.
		/// </summary>
		public override com.renvonix.geometry.PointXYZ getMoveFaceCenter()
		{
			com.renvonix.geometry.PointXYZ center;
			if (radiusControl)
				center = centerOnAxis;
			else
				center = centerOnFace;
			return center;
		}
		
		
		/// <summary>
		/// Collects the edges of every face in the preview sheet body for drawing; returns an empty
		/// sequence when there is no preview.
		/// </summary>
		public com.fenvovio.jgl.Sequence getPreviewFaces()
		{
			com.fenvovio.jgl.Sequence previewEdges = (new com.fenvovio.jgl.Array());
			if (offsetSheetBody != null)
			{
				com.fenvovio.jgl.ForwardIterator faceIterator = offsetSheetBody.start();
				while (!faceIterator.atEnd())
				{
					IFace face = (IFace) faceIterator.nextElement();
					for (com.fenvovio.jgl.ForwardIterator edgeIterator = face.getEdges().start(); !edgeIterator.atEnd(); )
						previewEdges.add(edgeIterator.nextElement());
				}
			}
			return previewEdges;
		}
		
		
		/// <summary>
		/// Prefers the direction recorded at creation time; otherwise uses the normal at the first
		/// move face's centre, flipped when the face sense is reversed so it points along the
		/// face's outward side.
		/// </summary>
		public override com.renvonix.geometry.VectorXYZ getMoveDirection()
		{
			com.renvonix.geometry.VectorXYZ direction = null;
			if (this.hookedDirection != null)
			{
				return this.hookedDirection;
			}
			else
			{
				if (centerOnFace != null)
				{
					IFace face = null;
					if (!getMoveFaces().isEmpty())
						face = ((FaceInstance) getMoveFaces().front()).getFace();
					if (face != null)
					{
						direction = face.findPointNormal(centerOnFace);
						if (face.getSense())
							direction = direction.negate();
					}
				}
				return direction;
			}
		}
		
		
		/// <summary>
		/// Translation length is finalRadius in radius control and the offset otherwise; with no
		/// direction the result is a zero translation.
		/// </summary>
		public override com.renvonix.geometry.TransformXYZ getMoveTransform()
		{
			com.renvonix.geometry.TransformXYZ transform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			com.renvonix.geometry.VectorXYZ direction = getMoveDirection();
			com.renvonix.geometry.VectorXYZ moveVector = new com.renvonix.geometry.VectorXYZ(0, 0, 0);
			if (direction != null && isRadiusControl())
			{
				moveVector = direction.normalize().scale(finalRadius.doubleValue());
			}
			else if (direction != null && !isRadiusControl())
			{
				moveVector = direction.normalize().scale(offset.getDoubleValue());
			}
			transform = com.renvonix.geometry.TransformXYZ.newTranslation(moveVector);
			return transform;
		}
		
		
		public override bool isMoveValid()
		{
			return isOffsetValid();
		}
		
		
		public bool isOffsetValid()
		{
			return offset != null && offset.isValid();
		}
		
		
		/// <summary>
		/// Requires every move face to be a FaceInstance and, under overlay control with radius
		/// editing, a consistent radius; an already hooked operation counts as having faces.
		/// </summary>
		public override bool isTopologyValid()
		{
			com.fenvovio.jgl.Sequence moveFaces = getMoveFaces();
			for (com.fenvovio.jgl.ForwardIterator iterator = moveFaces.start(); !iterator.atEnd(); )
			{
				if (!(iterator.nextElement() is FaceInstance))
				{
					return false;
				}
			}
			if (isOverlayControl() && radiusControl && !radiusConsistent)
			{
				return false;
			}
			return !moveFaces.isEmpty() || !hookedMoveFaces.isEmpty();
		}
		
		
		public bool isRadiusControl()
		{
			return this.radiusControl;
		}
		
		
		public void setIsRadiusControl(bool isRadiusControl)
		{
			if (this.radiusControl != isRadiusControl)
			{
				this.radiusControl = isRadiusControl;
				noteChanges();
			}
		}
		
		
		/// <summary>
		/// Writes the new offset, then derives the matching radius (e.g. start 10, convex, offset 2
		/// gives 12) and refreshes the preview.
		/// </summary>
		public override void setOffset(object offset)
		{
			setParameters();
			modifyParameterValue(this.offset, offset);
			finalRadius = (new java.lang.Double(getFinalRadius()));
			updateOffsetSheetBody();
		}
		
		
		/// <summary>
		/// Inverse of setOffset: stores the radius first so getFinalOffset can read it back through
		/// getRadius and derive the offset.
		/// </summary>
		public void setRadius(double radius)
		{
			setParameters();
			finalRadius = (new java.lang.Double(radius));
			modifyParameterValue(offset, new java.lang.Double(getFinalOffset()));
			updateOffsetSheetBody();
		}
		
		
		public void resetOffsetSheetBody()
		{
			com.fenvovio.jgl.Sequence faces = (new com.fenvovio.jgl.Array());
			com.fenvovio.jgl.Sequence moveFaces = getMoveFaces();
			for (com.fenvovio.jgl.ForwardIterator iterator = moveFaces.start(); !iterator.atEnd(); )
			{
				FaceInstance moveFace = (FaceInstance) iterator.nextElement();
				faces.add(moveFace.getFace());
			}
			offsetSheetBody = faces;
		}
		
		
		/// <summary>
		/// Unlike canPushPull, committing also needs an offset of at least 1e-9 in magnitude.
		/// </summary>
		public override bool canCommit()
		{
			return isTopologyValid() && isOffsetValid() && System.Math.Abs(offset.getDoubleValue()) >= 1e-9;
		}
		
		
		public override bool canPushPull()
		{
			return isTopologyValid() && isOffsetValid();
		}
		
		
		/// <summary>
		/// Leaving shaded preview drops the cached sheet body so it is rebuilt on the next update.
		/// </summary>
		public override void setIsShadedPreview(bool isShadedPreview)
		{
			if (!isShadedPreview && this.isShadedPreview() == true)
				offsetSheetBody = null;
			base.setIsShadedPreview(isShadedPreview);
		}
		
		
		public override string getPrefixName()
		{
			return LString.getLocalizedString("LopOffsetFace");
		}
		
		
		public override void onResetParameters()
		{
			onResetParametersInternal();
			// lastOffset is kept in display units and converted back to model units in
			// onSetParameters.
			lastOffset = modelToDisplayDistanceUnits(0);
			offset = null;
		}
		
		
		public override void onSetParameters()
		{
			onSetParametersInternal();
			IOffsetFaceOperation operation = (IOffsetFaceOperation) getCurrentOperation();
			if (operation != null)
			{
				this.offset = operation.getOffset();
			}
			else
			{
				this.offset = newDoubleParameter(displayToModelDistanceUnits(this.lastOffset));
			}
		}
		
		
		/// <summary>
		/// Clears hooked state and radius mode before the base deactivation runs.
		/// </summary>
		public override void onDeactivate()
		{
			resetOperation();
			radiusControl = false;
			getContext().clearSelection();
			base.onDeactivate();
		}
		
		
		public override void onActivate()
		{
			base.onActivate();
		}
		
		
		public void resetOperation()
		{
			hookedMoveFaces.clear();
			hookedTargetProxies.clear();
			hookedMoveOffset = null;
			hookedRadius = null;
			hookedDirection = null;
			offsetSheetBody = null;
			centerOnFace = null;
			centerOnAxis = null;
			radiusConsistent = false;
			isFaceConvex = false;
			// Makes the next single-face selection seed the radius or offset again.
			this.initialValuePending = true;
			finalRadius = (new java.lang.Double(0));
		}
		
		
		public override void onPostCommitReset()
		{
			resetOperation();
			base.onPostCommitReset();
			noteChanges();
		}
		
		
		/// <summary>
		/// Only acts once an operation is hooked and faces are being picked. An added element wins
		/// over a removed one; reselecting an existing move face, or no change, just refreshes
		/// highlighting, while picking a new face commits the preview when allowed.
		/// </summary>
		public override bool autoCommit(com.renvonix.utils.Selection selection)
		{
			bool result = false;
			if (getCurrentInterestArea() == SELECT_MOVE_FACES && !hookedMoveFaces.isEmpty())
			{
				com.fenvovio.jgl.Sequence elements = selection.getSelectedElements();
				com.fenvovio.jgl.Set removedElements = selection.getRemovedElements();
				com.fenvovio.jgl.Set addedElements = selection.getAddedElements();
				object computingElement = null;
				if (!removedElements.isEmpty())
					computingElement = removedElements.start().nextElement();
				if (!addedElements.isEmpty())
					computingElement = addedElements.start().nextElement();
				if (getMoveFaces().contains(computingElement) || computingElement == null)
				{
					highlightCurrentFocus();
					result = true;
				}
				else
				{
					if (canCommit())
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
			}
			return result;
		}
		
		
		/// <summary>
		/// On the first call the faces, start radius and direction are hooked before the move faces
		/// are cleared, because getStartRadius and getMoveDirection read the move faces; later
		/// calls rebuild targets from the stored proxies instead.
		/// </summary>
		public override ITopologyOperation newOperation()
		{
			ITopologyOperation op = null;
			com.renvonix.parametrics.server.ParameterTransaction transaction = (com.renvonix.parametrics.server.ParameterTransaction) getSession().getCurrentParameterTransaction();
			com.fenvovio.jgl.Sequence moveFaces = getMoveFaces();
			com.fenvovio.jgl.Sequence faces = new com.fenvovio.jgl.Array();
			if (hookedTargetProxies.isEmpty())
			{
				for (com.fenvovio.jgl.ForwardIterator iterator = moveFaces.start(); !iterator.atEnd(); )
				{
					FaceInstance move = (FaceInstance) iterator.nextElement();
					faces.add(move.getFace());
				}
				Copying.copy(faces, this.hookedMoveFaces);
				hookedRadius = new java.lang.Double(getStartRadius());
				hookedDirection = getMoveDirection();
			}
			else
			{
				OffsetFaceOperation currentOperation = (OffsetFaceOperation) getCurrentOperation();
				faces = currentOperation.getTargetsFromExternalProxies(hookedTargetProxies);
			}
			moveFaces.clear();
			// In radius control the offset parameter is brought in line with the chosen radius
			// before the operation captures it.
			if (radiusControl)
			{
				java.lang.Double tmpOffset = new java.lang.Double(getFinalOffset());
				modifyParameterValue(offset, tmpOffset);
			}
			// Recorded so previews show only the change relative to the offset already applied by
			// this operation.
			hookedMoveOffset = new java.lang.Double(offset.getDoubleValue());
			op = getFactory().newOffsetFaceOperation(faces, offset);
			if (hookedTargetProxies.isEmpty())
			{
				Copying.copy(((OffsetFaceOperation) op).getTargetProxies(), hookedTargetProxies);
			}
			return op;
		}
		
		
		/// <summary>
		/// Pulls targets and offset back from the operation; the hot spot and preview are only
		/// recomputed while nothing is hooked.
		/// </summary>
		public override void updateCurrentOperation()
		{
			IOffsetFaceOperation operation = (IOffsetFaceOperation) getCurrentOperation();
			this.setMoveFaces(this.getTopologyInstances(operation.getTargets()));
			this.offset = operation.getOffset();
			if (hookedMoveFaces.isEmpty())
			{
				updateHotSpotCenter();
				updateOffsetSheetBody();
			}
		}
		
		
		public override void updatePreviewOperation()
		{
			offsetSheetBody = null;
			this.setParameters();
			this.updateCurrentOperation();
			updateOffsetSheetBody();
			noteChanges();
		}
		
		
		/// <summary>
		/// Uses the hooked radius if present, else the absolute major radius of the first move face
		/// when it is cylindrical, spherical or toroidal; 0 in every other case.
		/// </summary>
		private double getStartRadius()
		{
			double startRadius = 0;
			java.lang.Double hooked = hookedRadius;
			if (hookedRadius != null)
			{
				startRadius = hooked.doubleValue();
			}
			else
			{
				IFace face = null;
				if (!getMoveFaces().isEmpty())
					face = ((FaceInstance) getMoveFaces().front()).getFace();
				if (face != null)
				{
					if (face.isCylindrical() || face.isSpherical() || face.isToroidal())
					{
						startRadius = System.Math.Abs(face.getMajorRadius());
					}
				}
			}
			return startRadius;
		}
		
		
		/// <summary>
		/// Convex faces grow by the offset and concave faces shrink: start 10 with offset 2 gives
		/// 12 convex, 8 concave.
		/// </summary>
		private double getFinalRadius()
		{
			double startRadius = getStartRadius();
			double tmpRadius = startRadius;
			double finalRadius;
			if (this.radiusControl)
			{
				finalRadius = getRadius();
			}
			else
			{
				if (isFaceConvex)
				{
					tmpRadius = startRadius + getOffset().getDoubleValue();
				}
				else
				{
					tmpRadius = startRadius - getOffset().getDoubleValue();
				}
				finalRadius = tmpRadius;
			}
			
			return finalRadius;
		}
		
		
		/// <summary>
		/// Inverse of getFinalRadius: radius 12 from start 10 gives offset 2 on a convex face and
		/// -2 on a concave one.
		/// </summary>
		private double getFinalOffset()
		{
			double tmpOffset = 0;
			double startRadius = getStartRadius();
			double finalOffset;
			if (radiusControl)
			{
				if (isFaceConvex)
				{
					tmpOffset = getRadius() - startRadius;
				}
				else
				{
					tmpOffset = startRadius - getRadius();
				}
				finalOffset = tmpOffset;
			}
			else
			{
				finalOffset = getOffset().getDoubleValue();
			}
			
			return finalOffset;
		}
		
		
		/// <summary>
		/// Builds the preview only for parts and only while a push-pull is allowed; an empty result
		/// leaves the field null.
		/// </summary>
		private void updateOffsetSheetBody()
		{
			DesignInstance design = getContext().getCurrentDesign();
			com.fenvovio.jgl.Sequence offsetSheetBody = (new com.fenvovio.jgl.Array());
			if (canPushPull())
			{
				com.fenvovio.jgl.Sequence faces = (new com.fenvovio.jgl.Array());
				com.fenvovio.jgl.Sequence moveFaces = getMoveFaces();
				for (com.fenvovio.jgl.ForwardIterator iterator = moveFaces.start(); !iterator.atEnd(); )
				{
					FaceInstance moveFace = (FaceInstance) iterator.nextElement();
					faces.add(moveFace.getFace());
				}
				if (design.isPart())
				{
					double offset = 0;
					java.lang.Double hookedOffset = hookedMoveOffset;
					if (hookedMoveOffset != null)
					{
						// Subtracts the offset already applied by the hooked operation, e.g. final
						// 5 after hooked 3 previews an offset of 2.
						offset = (getFinalOffset() - hookedOffset.doubleValue());
					}
					else
					{
						offset = getFinalOffset();
					}
					if (System.Math.Abs(offset) >= 1e-9)
					{
						com.renvonix.topology.server.SolidBody body = (com.renvonix.topology.server.SolidBody) ((PartInstance) design).getSolidBody();
						offsetSheetBody = body.offsetFacesWithSheetBody(faces, offset);
					}
					else
					{
						// A near-zero offset previews the unmoved faces themselves.
						offsetSheetBody = faces;
					}
				}
			}
			
			if (!offsetSheetBody.isEmpty())
				this.offsetSheetBody = offsetSheetBody;
			else
				this.offsetSheetBody = null;
			noteChanges();
		}
		
		
		public bool isRadiusConsistent()
		{
			return radiusConsistent;
		}
		
		
		/// <summary>
		/// Tests whether one more face may join the selection. Without overlay control any
		/// FaceInstance passes. With it, only curved faces pass; in radius mode a non-empty,
		/// consistent selection also needs the same radius within 1e-9 and the same convexity.
		/// </summary>
		public bool checkConsistency(object candidate)
		{
			if (candidate is FaceInstance)
			{
				if (isOverlayControl())
				{
					IFace face = ((FaceInstance) candidate).getFace();
					if (face != null)
					{
						if (face.isCylindrical() || face.isSpherical() || face.isToroidal())
						{
							if (!radiusControl)
							{
								return true;
							}
							else if (getMoveFaces().isEmpty())
							{
								return true;
							}
							else if (this.radiusConsistent)
							{
								double radius = System.Math.Abs(face.getMajorRadius());
								bool isConvex = checkFaceConvex(face);
								if (System.Math.Abs(getStartRadius() - radius) > 1e-9 || isFaceConvex != isConvex)
									return false;
								else
								{
									return true;
								}
							}
						}
					}
				}
				else
				{
					return true;
				}
			}
			return false;
		}
		
		
		/// <summary>
		/// Under overlay control every FaceInstance must be curved or the call fails. The first
		/// curved face sets the reference radius and convexity, using -1 as the unset marker; a
		/// later mismatch fails in radius mode and otherwise only clears the consistency flag.
		/// Elements other than FaceInstance are skipped.
		/// </summary>
		public bool checkConsistency(com.fenvovio.jgl.Sequence elements)
		{
			bool result = false;
			bool consistent = false;
			double radius = - 1;
			if (isOverlayControl())
			{
				for (com.fenvovio.jgl.ForwardIterator iterator = elements.start(); !iterator.atEnd(); )
				{
					object element = iterator.nextElement();
					if (element is FaceInstance)
					{
						IFace face = ((FaceInstance) element).getFace();
						if (face != null)
						{
							if (face.isCylindrical() || face.isSpherical() || face.isToroidal())
							{
								double tmpRadius = System.Math.Abs(face.getMajorRadius());
								bool tmpIsFaceConvex = checkFaceConvex(face);
								if (radius < 0)
								{
									radius = tmpRadius;
									result = tmpIsFaceConvex;
									consistent = true;
								}
								if (System.Math.Abs(radius - tmpRadius) > 1e-9 || result != tmpIsFaceConvex)
								{
									if (radiusControl)
									{
										return false;
									}
									else
									{
										consistent = false;
									}
								}
							}
							else
								return false;
						}
						else
							return false;
					}
				}
			}
			this.radiusConsistent = consistent;
			this.isFaceConvex = result;
			return true;
		}
		
		
		/// <summary>
		/// Steps half the radius both ways along the outward normal from the face centre; if the
		/// forward point is farther from the axis the face is convex. A cylinder of radius 10 gives
		/// distances 15 and 5, so true.
		/// </summary>
		public bool checkFaceConvex(IFace face)
		{
			bool result = false;
			if (face != null)
			{
				if (face.isCylindrical() || face.isSpherical() || face.isToroidal())
				{
					com.renvonix.geometry.PointXYZ centerOnAxis = getCenterOnAxis(face);
					com.renvonix.geometry.PointXYZ centerOnFace = getCenterOnFace(face);
					com.renvonix.geometry.VectorXYZ normalVector = face.findPointNormal(centerOnFace);
					if (face.getSense())
					{
						normalVector = normalVector.negate();
					}
					double radius = System.Math.Abs(face.getMajorRadius());
					normalVector = normalVector.normalize().scale(radius / 2);
					com.renvonix.geometry.PointXYZ tempPoint1 = centerOnFace.add(normalVector.asPoint());
					com.renvonix.geometry.PointXYZ tempPoint2 = centerOnFace.subtract(normalVector.asPoint());
					if (centerOnAxis.distance(tempPoint1) > centerOnAxis.distance(tempPoint2))
					{
						result = true;
					}
					else
						result = false;
				}
			}
			return result;
		}
		
		
		public override void updateHotSpotCenter()
		{
			IFace face = null;
			if (!getMoveFaces().isEmpty())
				face = ((FaceInstance) getMoveFaces().front()).getFace();
			if (face != null)
			{
				centerOnFace = getCenterOnFace(face);
				centerOnAxis = getCenterOnAxis(face);
			}
		}
		
		
		/// <summary>
		/// Evaluates the face at the midpoint of its u and v parameter ranges; the face must be an
		/// ACISFaceAdapter for the cast to succeed.
		/// </summary>
		public com.renvonix.geometry.PointXYZ getCenterOnFace(IFace face)
		{
			com.renvonix.geometry.PointXYZ center = new com.renvonix.geometry.PointXYZ(0, 0, 0);
			double[] minU = new double[1], maxU = new double[1];
			double[] minV = new double[1], maxV = new double[1];
			((com.renvonix.acis.ACISFaceAdapter) face).getParameterExtents(true, minU, maxU, minV, maxV);
			center = face.getPointAtParameter((minU[0] + maxU[0]) / 2, (minV[0] + maxV[0]) / 2);
			return center;
		}
		
		
		/// <summary>
		/// Projects the face centre onto the face axis; with no axis the face centre itself is
		/// returned.
		/// </summary>
		public com.renvonix.geometry.PointXYZ getCenterOnAxis(IFace face)
		{
			com.renvonix.geometry.PointXYZ centerOnFace = getCenterOnFace(face);
			AxisXYZ axis = face.getAxis();
			if (axis != null)
			{
				centerOnFace = axis.getPointProjection(centerOnFace);
			}
			return centerOnFace;
		}
		
		
		/// <summary>
		/// Null input is ignored. An inconsistent selection is rejected without changing the move
		/// faces; otherwise FaceInstances with no surface become the new move faces and the rest
		/// are dropped from the current selection. The hot spot, initial value and preview are then
		/// refreshed in that order.
		/// </summary>
		public override void processSelectedObjects(com.fenvovio.jgl.Sequence elements, com.renvonix.utils.InterestArea currentArea)
		{
			com.fenvovio.jgl.Sequence tmpMoveFaces = (new com.fenvovio.jgl.Array());
			if (elements == null)
				return ;
			if (currentArea == SELECT_MOVE_FACES)
			{
				if (!checkConsistency(elements))
				{
					highlightCurrentFocus();
					return ;
				}
				else
				{
					object temp;
					temp = (!elements.isEmpty())?elements.front():null;
					if (temp == null || temp is FaceInstance)
						tmpMoveFaces.clear();
				}
			}
			
			for (com.fenvovio.jgl.ForwardIterator iterator = elements.start(); !iterator.atEnd(); )
			{
				object element = iterator.nextElement();
				if (currentArea == SELECT_MOVE_FACES && element is FaceInstance)
				{
					if ((((FaceInstance) element).getSurface() == null))
					{
						tmpMoveFaces.add(element);
					}
					else
						getContext().getCurrentSelection().remove(element);
				}
			}
			this.setMoveFaces(tmpMoveFaces);
			updateHotSpotCenter();
			initRadiusOffset();
			updateOffsetSheetBody();
			highlightCurrentFocus();
		}
		
		
		/// <summary>
		/// An empty selection zeroes the value and re-arms seeding; the first time exactly one face
		/// is selected, the radius starts at the face radius, or the offset is set through
		/// getFinalOffset.
		/// </summary>
		private void initRadiusOffset()
		{
			if (this.radiusControl)
			{
				if (getMoveFaces().size() == 0)
				{
					initialValuePending = true;
					setRadius(0);
				}
				else if (initialValuePending && getMoveFaces().size() == 1)
				{
					initialValuePending = false;
					setRadius(getStartRadius());
				}
			}
			else
			{
				if (getMoveFaces().size() == 0)
				{
					initialValuePending = true;
					this.setOffset(new java.lang.Double(0));
				}
				else if (initialValuePending && getMoveFaces().size() == 1)
				{
					initialValuePending = false;
					this.setOffset(new java.lang.Double(getFinalOffset()));
				}
			}
		}
	}
}
