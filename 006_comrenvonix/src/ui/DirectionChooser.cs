using System;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.ms.win32;
using com.ms.wfc.ui;

namespace com.renvonix.ui{
/// <summary>
/// This class allows the user to identify a vector in space via a wireframe
/// triad that appears as surfaces in the model are selected.
/// </summary>
public class DirectionChooser
{
	public const int FLOATS_PER_VERTEX = 3;		//3 floats per vertex: x,y,z
	public const double DEFAULT_SCALE = .010;
	private const int STATE_NOTVISIBLE = 0;
	private const int STATE_VISIBLE = 1;

	public static readonly CursorSponsor moveArrowCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(MoveArrow)), "MOVE_REF_ARROW_CURSOR");
	public static readonly CursorSponsor rotateArrowCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(RotateArrow)), "ROTATE_REF_ARROW_CURSOR");

	[NonSerialized]
	public static readonly float [] MoveArrowVertexData = null;
	[NonSerialized]
	public static readonly float [] MoveArrowNormalData = null;
	[NonSerialized]
	public static readonly int [] MoveArrowFaceData = null;
	[NonSerialized]
	public static readonly float [] RotateArrowVertexData = null;
	[NonSerialized]
	public static readonly float [] RotateArrowNormalData = null;
	[NonSerialized]
	public static readonly int [] RotateArrowFaceData = null;


	private DesignListener listener=null;
	private int currentState;
	private PointXYZ currentOrigin;
	private MoveArrow xMoveArrow = new MoveArrow();
	private MoveArrow yMoveArrow = new MoveArrow();
	private MoveArrow zMoveArrow = new MoveArrow();
	private RotateArrow xRotateArrow = new RotateArrow();
	private RotateArrow yRotateArrow = new RotateArrow();
	private RotateArrow zRotateArrow = new RotateArrow();
	private Arrow selectedArrow;
	private bool displayRotateArrows = true;

	private FactorySponsor moveArrowSponsor;
	private FactorySponsor rotateArrowSponsor;

	private FrameAdapter triadFrame=null;
	private FrameAdapter triadScaleFrame=null;
	private FrameAdapter triadVisualFrame=null;
	private FrameAdapter triadHighLightFrame=null;
	private FrameAdapter triadRolloverFrame=null;

	public DirectionChooser(DesignListener listener, bool enableRotationArrows)
	{
		moveArrowSponsor = new MoveArrowSponsor(this, java.lang.Class.FromType(typeof(MoveArrow)));
		rotateArrowSponsor = new RotateArrowSponsor(this, java.lang.Class.FromType(typeof(RotateArrow)));
		this.listener = listener;
		this.displayRotateArrows = enableRotationArrows;
	}

	/// <summary>
	/// Enables the allowed preview frames.
	/// </summary>
	public virtual void  activate()
	{
		SceneBuilder sceneBuilder = listener.getSceneBuilder();
		if (sceneBuilder != null)
		{
			FrameAdapter previewFrame = sceneBuilder.getPreviewFrame();
			if (previewFrame != null)
			{
				// The frame hierarchy is created only when a scene builder and preview frame
				// exist; otherwise the frames stay null and clearTriad, selectArrow and
				// rolloverArrow skip their work.
				triadFrame = previewFrame.newChild();
				triadScaleFrame = triadFrame.newChild();
				triadVisualFrame = triadScaleFrame.newChild();
				triadHighLightFrame = triadScaleFrame.newChild();
				triadRolloverFrame = triadScaleFrame.newChild();

				ColorScheme scheme = listener.getSceneBuilder().getColorScheme();
				int triadColor = scheme.getColor(36);
				
				triadFrame.setColor(triadColor);
				// The z-buffer override draws the triad and its highlights over the model instead
				// of letting the model hide it.
				triadFrame.setZBufferOverride(true);

				triadHighLightFrame.setColor(listener.getSceneBuilder().getHighlightColor());
				triadHighLightFrame.setZBufferOverride(true);

				triadRolloverFrame.setColor(listener.getSceneBuilder().getRolloverColor());
				triadRolloverFrame.setZBufferOverride(true);

				listener.getActiveCanvas().registerVisualSponsor(moveArrowSponsor);
				listener.getActiveCanvas().registerVisualSponsor(rotateArrowSponsor);

				listener.getViewer().getRolloverHelper().registerCursorSponsor (moveArrowCursorSponsor);
				listener.getViewer().getRolloverHelper().registerCursorSponsor (rotateArrowCursorSponsor);

				// This bit matches the mesh ID set in the arrow frame adapters, so arrows become
				// pickable while the chooser is active; deactivate clears the same bit.
				listener.getViewer().setSelectionFilter(listener.getViewer().getSelectionFilter() | 2097152);

			}
		}
	}
	
	public virtual void  clearTriad()
	{
		if (triadFrame != null)
		{
			if (triadHighLightFrame != null)
			{
				triadHighLightFrame.removeAllVisuals();
			}

			if (triadRolloverFrame != null)
			{
				triadRolloverFrame.removeAllVisuals();
			}

			if (triadVisualFrame != null)
			{
				triadVisualFrame.clearRecursive();
			}
		}
		selectedArrow = null;
		currentState = STATE_NOTVISIBLE;
		listener.getActiveCanvas().invalidate();
	}
	
	/// <summary>
	/// Since the direction chooser is not persistent, remove all the visible aspects
	/// from the feature
	/// </summary>
	public virtual void  deactivate()
	{
		//remove and clear all frames
		clearTriad();
		if (triadFrame != null)
		{
			// clearTriad runs first so the child frames are emptied while still attached before
			// each frame is removed and its field nulled.
			triadFrame.remove();
		}
		triadFrame = null;
		
		if (triadScaleFrame != null)
		{
			triadScaleFrame.remove();
		}
		triadScaleFrame = null;
		
		if (triadVisualFrame != null)
		{
			triadVisualFrame.remove();
		}
		triadVisualFrame = null;

		if (triadHighLightFrame != null)
		{
			triadHighLightFrame.remove();
		}
		triadHighLightFrame = null;

		if (triadRolloverFrame != null)
		{
			triadRolloverFrame.remove();
		}
		triadRolloverFrame = null;

		listener.getViewer().setSelectionFilter(listener.getViewer().getSelectionFilter() & ~2097152);

		listener.getViewer().getRolloverHelper().removeCursorSponsor(moveArrowCursorSponsor);
		listener.getViewer().getRolloverHelper().removeCursorSponsor(rotateArrowCursorSponsor);

		listener.getActiveCanvas().removeFrameSponsor(moveArrowSponsor);
		listener.getActiveCanvas().removeFrameSponsor(rotateArrowSponsor);

		listener.getActiveCanvas().invalidate();
	}
	
	/// <summary>
	/// Gets the VectorXYZ of the selected arrow. If there is no selected arrow
	/// the method returns null.
	/// </summary>
	public virtual VectorXYZ getDirectionVector()
	{
		// Direction, origin and the move and rotate flags report only while the triad is visible;
		// after clearTriad they return null or false even though the arrows keep their last
		// directions.
		if (currentState == STATE_VISIBLE) // if triad is displayed.
		{
			if (selectedArrow != null) // there is a selection.
				return selectedArrow.getDirectionVector();
		}
		return null;
	}

	/// <summary>
	/// Method that returns the origin provided by the direction chooser.
	/// </summary>
	public virtual PointXYZ getOrigin()
	{
		if (currentState == STATE_VISIBLE) // if triad is displayed.
			return currentOrigin;
		
		return null;
	}

	/// <summary>
	/// Returns true if the selected arrow is a MoveArrow,
	/// else returns false.
	/// </summary>
	public virtual bool isMoveActivated()
	{
		if (currentState == STATE_VISIBLE) // if triad is displayed. 
			if (selectedArrow != null && selectedArrow is MoveArrow)
				return true;
		
		return false;
	}

	/// <summary>
	/// Returns true if the selected arrow is a RotateArrow,
	/// else returns false.
	/// </summary>
	public virtual bool isRotateActivated()
	{
		if (currentState == STATE_VISIBLE) // if triad is displayed.
			if (selectedArrow != null && selectedArrow is RotateArrow)
				return true;
		
		return false;
	}
	
	/// <summary>
	/// If nothing is under the cursor, the displayed triad is removed.
	/// If the Rollover is an instance of Arrow, then the Arrow is selected.
	/// </summary>
	public virtual bool processClick(int currentX, int currentY)
	{
		Object rollover = listener.getContext().getRollover();

		if (rollover == null)
		{
			//remove the triad from the screen
			if (currentState == STATE_VISIBLE)
			{
				clearTriad();
			}
			// Clicking empty space dismisses the triad and returns false; true is returned only
			// when an arrow was hit and selected.
			return false;
		}
		else if (rollover is Arrow)
		{
			selectArrow((Arrow)rollover);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Sets the rollover arrow of the helper if one of the six arrows was pointed
	/// at. Otherwise, the rolloverArrow is set to null.
	/// </summary>
	public virtual void  processMove(int currentX, int currentY)
	{
		Object rollover = listener.getContext().getRollover();

		if (rollover is Arrow) {
			rolloverArrow((Arrow)rollover);
		} else {
			rolloverArrow(null);
		}
	}
	
	/// <summary>
	/// If the state of the chooser is STATE_NOTVISIBLE and the selected object
	/// is a MatingInstance, then a triad is created on the current object.
	/// </summary>
	public virtual void  processSelection(Selection selection)
	{
    
		// A new selection is ignored while a triad is visible; the triad must first be cleared by
		// clicking on empty space, through processClick.
		if (currentState == STATE_NOTVISIBLE)
		{
			// The ternary keeps the null case: a null selection is not a Selection, so obj becomes
			// null and no triad is made.
			Object obj = (selection is Selection)? 
				selection.getFirstSelectedElement() :
				selection;
        
			if (obj is MatingInstance)
			{
				createTriad((MatingInstance) obj, listener.getCurrentX(), listener.getCurrentY());
			}
		}
    
	}

	/// <summary>
	/// If the state of the chooser is STATE_VISIBLE then adjust the displayed triad's scale.
	/// </summary>
	public virtual void  processZoom()
	{
		if (currentState == STATE_VISIBLE && triadScaleFrame != null)
		{
			double triadScale = getTriadScale();
			TransformXYZ triadTransform = TransformXYZ.newScale(triadScale);
			triadScaleFrame.setTransform(triadTransform);
		}
	}


	/// <summary>
	/// this method sets the on/off of the rotate arrow display.
	/// </summary>
	/// <param name="enable">true to Enable Rotation Arrows, false will turn off the rotate arrow display.</param>
	public virtual void  setRotationArrowDisplay(bool enable)
	{
		displayRotateArrows = enable;
	}

	/// <summary>
	/// If the selected mating instance is an instance of PlaneInstance,
	/// then the triad is attached to that plane, etc.
	/// </summary>
	private void  createTriad(MatingInstance selectedObject, int curX, int curY)
	{
		bool success = false;
		
		if (selectedObject is FaceInstance)
		{
			success = createTriadOnFace((FaceInstance) selectedObject, curX, curY);
		}
		else if (selectedObject is EdgeInstance)
		{
			success = createTriadOnEdge((EdgeInstance) selectedObject, curX, curY);
		}
		else if (selectedObject is AxisInstance)
		{
			success = createTriadOnAxis((AxisInstance) selectedObject, curX, curY);
		}
		else if (selectedObject is PlaneInstance)
		{
			success = createTriadOnPlane((PlaneInstance) selectedObject, curX, curY);
		}
		
		if (success == true)
		{
			// The old triad is cleared only after the new geometry was computed, so a failed pick
			// keeps the previous state; the Z move arrow is then selected by default so a
			// direction is available right away.
			clearTriad();
			displayTriad();
			selectArrow(zMoveArrow);
		}
	}

	private bool createTriadOnAxis(AxisInstance selectedInstance, int currentX, int currentY)
	{
		GeometryCanvas canvas = listener.getActiveCanvas();
		RayXYZ selectRay = canvas.getSelectionRay(currentX, currentY);
		
		
		//What we know is that the top of the arrow may not wind up at [0,8,0],
		//so what we need to ensure is that the top of the arrow winds up at the
		//selection point. Straight vector normals from the direction axis get the
		//proper normals of the triad.
		
		//You can get the vector within which we are going to pick surfaces from the PointHolder.
		PointHolderXYZ holder = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);

		//make it totally transform a unit normal
		//use this normal as the direction for the new axis
		TransformXYZ transHolder = selectedInstance.getOwner().getTransform();
		
		AxisXYZ normalizedAxis = transHolder.transform(selectedInstance.getAxis());
		
		// Any vector perpendicular to the axis serves as the plane normal; crossing with unit X
		// fails only when the axis is parallel to X, in which case unit Y is used, which cannot
		// also be parallel.
		VectorXYZ projectXYZ = normalizedAxis.direction.crossProduct(VectorXYZ.UNIT_NORMAL_X);
		if (projectXYZ.isNullVector())
		{
			projectXYZ = normalizedAxis.direction.crossProduct(VectorXYZ.UNIT_NORMAL_Y);
		}
		
		PlaneXYZ vectorPlane = new PlaneXYZ(normalizedAxis.origin, projectXYZ);

		// The pick ray is intersected with a plane that contains the axis, and that hit is
		// projected onto the axis, so the triad origin always lies on the axis near where the user
		// clicked.
		PointXYZ selPoint = vectorPlane.getRayIntersectXYZ(selectRay);
		if (selPoint == null)
			return false;

		//The axis.Y is the up arrow: y = arrow.end.y.
		//The axis.X is the crossproduct of
		//the dredge normal with the axis.Z.
		//The axis.Z is the axis itself.
		PointXYZ pickPoint = normalizedAxis.getPointProjection(selPoint);

		return setupArrows(pickPoint, projectXYZ, normalizedAxis.direction);
	} //end createTriadOnAxis
	
	/// <summary>
	/// If a triad is created successfully, this method returns true, otherwise returns false.
	/// </summary>
	private bool createTriadOnFace(FaceInstance selectedInstance, int curX, int curY)
	{
		//get the selection pick ray
		GeometryCanvas canvas = listener.getActiveCanvas();
		RayXYZ selectRay = canvas.getSelectionRay(curX, curY);
		
		//You can get the vector within which we are going to pick surfaces from the PointHolder.
		PointHolderXYZ holder = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);

		//make sure we really pick surfaces 
		IFace face = selectedInstance.getFace();

		//Take the selection vector and transform it into local coordinates, since that is where
		//it must be intersected by the surface geometry.
		TransformXYZ transHolder = selectedInstance.getTransform();
		// The face intersection is computed in the face's local coordinates, so the ray goes in
		// through the inverse transform and every result coming out (points, planes, directions)
		// is mapped back with the forward transform.
		selectRay = transHolder.invert().transform(selectRay);

		bool success = face.getIntersectionPoint(selectRay.start, selectRay.getVector(),
														//prevent false positives in look-past
														true,  holder);

		if (success == false)
			return false;
		else
		{
			//Check all possible surface representations:
			//	1) Planar - Normal is required, this is captured directly.
			//	2) Cylindrical, Conical - We want the tangent "X" to project in the
			//			 same direction as the line area subtended by the plane normal
			//			 with the symmetry axis.
			//	3) Toroidal - The normal of the triad is the normal of the surface.
			//			The triad's lateral (X axis) is the Tangent direction of the
			//			symmetry axis.
			//NOTE: We can also use the normal to cut a tire in the center, but only if
			//		we crosscheck that only a single face is being selected - the center face
			//		that was picked.

			PointXYZ pickPoint = transHolder.transform(holder.getPoint());
			
			//Support face normal geometry
			PointXYZ basePoint = null;
			VectorXYZ xVector = null;
			VectorXYZ zVector = null;
			if (face.hasNormalPlane())
			{
				basePoint = pickPoint;
				PlaneXYZ normalPlane = transHolder.transform(face.getPlane());
				zVector = normalPlane.normal;
				xVector = normalPlane.getUvector();
			}
			else if (face.isCylindrical() || face.isConical() || face.isToroidal())
			{
				//We know that a satisfactory point exists on the axis that represents this face -
				//so work out a vector normal.
				//There is a special case where the axis - could be ZERO.  We can get around this by
				//covering this special case, or the axis could be approaching H-LINE, which can only
				//happen when the center is not at the origin.  We will run with this for now.
				AxisXYZ faceAxis = face.getSymmetryAxis();
				// For cylinders, cones and tori the origin is moved onto the symmetry axis, not
				// left at the picked surface point, and the Z arrow follows the axis direction.
				PointXYZ axisPickPoint = faceAxis.getPointProjection(holder.getPoint());
				basePoint = transHolder.transform(axisPickPoint);
				zVector = transHolder.transform(faceAxis.direction);
				
				VectorXYZ currentFaceNormal = face.findPointNormal(holder.getPoint());
				
				// A missing or zero surface normal, for example at a cone apex, falls back to a
				// vector perpendicular to the axis, trying X first and then Y as for axes.
				if (currentFaceNormal == null || currentFaceNormal.isNullVector())
				{
					currentFaceNormal = zVector.crossProduct(VectorXYZ.UNIT_NORMAL_X);
				}
				
				if (currentFaceNormal == null || currentFaceNormal.isNullVector())
				{
					currentFaceNormal = zVector.crossProduct(VectorXYZ.UNIT_NORMAL_Y);
				}

				// The face normal is in local coordinates and is transformed here before the cross
				// product; X is then the surface tangent around the axis. If the normal is
				// parallel to the axis, the cross product is a null vector, not null, so
				// setupArrows still proceeds.
				xVector = zVector.crossProduct(transHolder.transform(currentFaceNormal));
			}
			return setupArrows(basePoint, xVector, zVector);
		}
	} // end createTriadOnFace

	/// <summary>
	/// If a triad is created successfully this method returns true, otherwise, it returns false.
	/// </summary>
	private bool createTriadOnEdge(EdgeInstance selectedInstance, int curX, int curY)
	{
		//get the selection pick ray
		GeometryCanvas canvas = listener.getActiveCanvas();
		RayXYZ selectRay = canvas.getSelectionRay(curX, curY);

		//if we have an edge image, then pick a point that is the intersection of the ray
		//with the edge
		IEdge edge = selectedInstance.getEdge();
		AxisXYZ edgeAxis = edge.getAxis();

		//Conical and Toroidal surfaces cannot be selected here
		//If a degenerate side has been selected, or a conical segment,
		//don't return anything - this cannot provide a triad
		//Perform a recursive check on conicals (not deep), that could look for a conical
		//in the exact state.
		//Another optinon is to always use the edge axis, but if the edge is straight, we 
		//could fail to pick a strong normal plane using this method.
		if (edgeAxis == null)
			return false;

		TransformXYZ transHolder = selectedInstance.getTransform();
		edgeAxis = transHolder.transform(edgeAxis);
		
		PointXYZ lastPick = listener.getContext().getLastPickedPoint();
		//make this way to get a plowback normal vector for the axis origin
		PointXYZ plowbackPoint = edgeAxis.getPointProjection(lastPick);
		PlaneXYZ normalPlane = null;

		//Since an edge can either be cylindrical or conical, we need
		if (edge.isStraight())
		{
			//planar sheet and neighboring surface transform this as a straight edge.
			//The plane will support better refinement of the normal plane in this case.
			Sequence edgeFaceSource = edge.getFaces();
			// Assumes every straight edge has at least one face; the first planar face supplies
			// the normal, then the second if there is one.
			IFace currentFace = (IFace)edgeFaceSource.at(0);
			IFace boundingFace = null;
			if (edgeFaceSource.size() >= 2)
			{
				//double surplus
				boundingFace = (IFace)edgeFaceSource.at(1);
			}
			if (currentFace.hasNormalPlane())
			{
				normalPlane = transHolder.transform(currentFace.getPlane());
			}

			//these conditions may not hold on straight edges
			if (normalPlane == null)
			{
				if (boundingFace != null && boundingFace.hasNormalPlane())
				{
					normalPlane = transHolder.transform(boundingFace.getPlane());
				}
			}
		}
		
		//Lines or boundary faces that do not support normals will fall through
		if (normalPlane == null)
		{
			VectorXYZ normalVector = edgeAxis.direction.crossProduct(VectorXYZ.UNIT_NORMAL_X);
			if (normalVector.isNullVector())
			{
				normalVector = edgeAxis.direction.crossProduct(VectorXYZ.UNIT_NORMAL_Y);
			}

			normalPlane = new PlaneXYZ(edgeAxis.origin, normalVector);
		}

		//Anything that we need to compensate for going into this?
		return setupArrows(plowbackPoint, normalPlane.normal, edgeAxis.direction);
	} //end createTriadOnEdge

	/**
	 * If a triad is created successfully this method returns true, otherwise, it returns false.
	 */
	private bool createTriadOnPlane(PlaneInstance selectedInstance, int currentX, int currentY)
	{
		//Cast the ray out from the current pick point. Calculate the ray's intersect with
		//the plane for the triad's origin.
		//A normal based triad is formed with the normal of the plane as the Z+ direction.
		
		GeometryCanvas canvas = listener.getActiveCanvas();
		RayXYZ selectRay = canvas.getSelectionRay(currentX, currentY);
		TransformXYZ transHolder = selectedInstance.getOwner().getTransform();
		PlaneXYZ normalizedPlane = transHolder.transform(selectedInstance.getPlane());

		// A ray parallel to the plane gives no intersection, so no triad is created.
		PointXYZ origin = normalizedPlane.getRayIntersectXYZ(selectRay);
		if (origin == null)
			return false;
		
		return setupArrows(origin, normalizedPlane.getUvector(), normalizedPlane.normal);
	} // end createTriadOnPlane
    
	/// <summary>
	/// Places the triad at the current origin, scales it to the visible span of
	/// the canvas, adds the arrow visuals to the triad frame and marks the triad
	/// as displayed.
	/// </summary>
	private void  displayTriad()
	{
		GeometryCanvas canvas = listener.getActiveCanvas();
		if (triadFrame == null)
		{
			currentState = STATE_VISIBLE;
			return;
		}
		
		// Frame chain: triadFrame holds the translation to the origin, triadScaleFrame the zoom
		// scale, and the visual, highlight and rollover frames are its children, so all three
		// share position and scale.
		triadFrame.setTransform(TransformXYZ.newTranslation(currentOrigin));
		
		double scale = getTriadScale();
		TransformXYZ scaleTransform = TransformXYZ.newScale(scale);
		triadScaleFrame.setTransform(scaleTransform);
		
		// move arrows

		IVisualAdapter vX = canvas.forceVisualForObject(xMoveArrow);
		vX.updateSource();
		triadVisualFrame.addVisual(vX);
		IVisualAdapter vY = canvas.forceVisualForObject(yMoveArrow);
		vY.updateSource();
		triadVisualFrame.addVisual(vY);
		IVisualAdapter vZ = canvas.forceVisualForObject(zMoveArrow);
		vZ.updateSource();
		triadVisualFrame.addVisual(vZ);
		
		if (displayRotateArrows)
		{

			// rotate arrows
			IVisualAdapter arX = canvas.forceVisualForObject(xRotateArrow);
			arX.updateSource();
			triadVisualFrame.addVisual(arX);
			IVisualAdapter arY = canvas.forceVisualForObject(yRotateArrow);
			arY.updateSource();
			triadVisualFrame.addVisual(arY);
			IVisualAdapter arZ = canvas.forceVisualForObject(zRotateArrow);
			arZ.updateSource();
			triadVisualFrame.addVisual(arZ);
		}
		
		currentState = STATE_VISIBLE;
	}
	
	/// <summary>
	/// Returns the scale of the triad, which depends on the scene of which it is
	/// to be displayed on.
	/// </summary>
	private double getTriadScale()
	{
		// The scale grows with the visible span of the view, which together with the 0.01 mesh
		// scale keeps the arrows a roughly constant size on screen; processZoom reapplies it
		// without touching the translation.
		return listener.getActiveCanvas().getVisibleSpan();
	}

	/// <summary>
	/// If null is passed to this method, the rolloverFrame is removed from
	/// the directX frame and all its children. Otherwise, the rollover Arrow
	/// is added to the rollover frame.
	/// </summary>
	private void  rolloverArrow(Arrow rolloverArrow)
	{
		if (triadRolloverFrame != null)
		{
			triadRolloverFrame.removeAllVisuals();
			if (rolloverArrow != null)
			{
				FrameAdapter arrowFrame = listener.getActiveCanvas().findFrameForObject(rolloverArrow);
				if (arrowFrame != null)
				{
					// The arrow's own frame is added as a visual to the rollover frame, so the
					// same mesh is drawn again in the rollover colour; the list is always emptied
					// first so at most one arrow is shown highlighted.
					triadRolloverFrame.addVisual(arrowFrame);
				}
			}
			listener.getActiveCanvas().invalidate();
		}
	}

	/// <summary>
	/// Sets the selectedArrow to the passed arrow. If the passed arrow is null,
	/// then it removes the highlight frame.
	/// </summary>
	private void  selectArrow(Arrow selectedArrow)
	{
		if (triadHighLightFrame != null)
		{
			triadHighLightFrame.removeAllVisuals();
			if (selectedArrow != null)
			{
				FrameAdapter arrowFrame = listener.getActiveCanvas().findFrameForObject(selectedArrow);
				if (arrowFrame != null)
				{
					triadHighLightFrame.addVisual(arrowFrame);
				}
			}
			listener.getActiveCanvas().invalidate();
		}
		// The selection is stored even when there is no highlight frame, so the direction queries
		// still work without a preview frame.
		this.selectedArrow = selectedArrow;
	}
	
	/// <summary>
	/// This method creates a CoordinateSystemXYZ with the given normal, which will
	/// be the same normal as the local coordinate system. The CoordinateSystemXYZ's
	/// translation will be the Origin. Each arrow's direction vector will be set to
	/// the corresponding one of the axes of the new CoordinateSystemXYZ.
	/// </summary>
	private bool setupArrows(PointXYZ origin, VectorXYZ xAxis, VectorXYZ zAxis)
	{
		// Any null input, such as a ray that misses a plane or a face whose geometry is neither
		// planar nor of revolution, makes the triad creation fail and leaves the current origin
		// and arrow directions unchanged.
		if (origin != null && xAxis != null && zAxis != null)
		{
			this.currentOrigin = origin;
		
			// The plane is built from the origin with zAxis as its normal and xAxis as its U
			// direction; the Y axis of the resulting coordinate system is derived from those two,
			// so xAxis need not be exactly perpendicular to zAxis on entry but must not be
			// parallel to it.
			PlaneXYZ triadPlane = new PlaneXYZ(origin, zAxis, xAxis);
			CoordinateSystemXYZ localRef = new CoordinateSystemXYZ(triadPlane.asTransform());

			//The triad can change facing direction here (Happened on right face, and still does after update).
			//Must be careful with the new angle-axis derivation
			VectorXYZ dirVector = localRef.getXAxis().direction;
			xMoveArrow.setDirectionVector(dirVector);
			xRotateArrow.setDirectionVector(dirVector);
			
			dirVector = localRef.getYAxis().direction;
			yMoveArrow.setDirectionVector(dirVector);
			yRotateArrow.setDirectionVector(dirVector);
			
			dirVector = localRef.getZAxis().direction;
			zMoveArrow.setDirectionVector(dirVector);
			zRotateArrow.setDirectionVector(dirVector);
			return true;
		}
		return false;
	}

	// =================== Start of Inner Class Arrow =========================
	/// <summary>
	/// Inner class Arrow is the abstract super class of both MoveArrow and RotateArrow,
	/// which makes use of polymorphism and encapsulation.
	/// It is responsible for storing the computed mesh data of both a MoveArrow and
	/// RotateArrow in local variable constants. This is particularly useful because
	/// the canvas will constantly request these mesh values whenever a model
	/// is rendered.
	/// </summary>
	public abstract class Arrow : IDataMeshProducer
    {
		//length of these initialized in constructor.
		[NonSerialized]
		private float [] vertexData=null;
		[NonSerialized]
		private int [] faceData=null;
		[NonSerialized]
		private float [] normalData=null;

		private VectorXYZ directionVector;

		public Arrow()
		{
			// Only the normal array gets a non-null start; vertexData and faceData stay null until
			// setDefaultMeshData runs, so the count and data getters must not be called before the
			// first setDirectionVector.
			this.normalData = new float[0];
		}

		public abstract void initializeMeshData ();
       
		public virtual IntArray getFaceData()
		{
			return new IntArray(this.faceData);
		}
        
		public virtual int getFaceDataSize()
		{
			return this.faceData.Length;
		}
        
		public virtual int getNormalCount()
		{
			return this.normalData.Length / DirectionChooser.FLOATS_PER_VERTEX;
		}
        
		public virtual FloatArray getNormalData()
		{
			return new FloatArray(this.normalData);
		}

		public virtual int getVertexCount()
		{
			return this.vertexData.Length / DirectionChooser.FLOATS_PER_VERTEX;
		}
        
		public virtual FloatArray getVertexData()
		{
			return new FloatArray(this.vertexData);
		}
        
		public virtual VectorXYZ getDirectionVector()
		{
			return this.directionVector;
		}
        
		public virtual void  setDirectionVector(VectorXYZ directionVector)
		{
			this.directionVector = directionVector;
			// Setting a direction always rebuilds the mesh, so a visual adapter must call
			// updateSource afterwards for the new geometry to appear, as displayTriad does.
			refreshMeshData();
		}
        
		public virtual void  setDefaultMeshData(float[] vertexData, float[] normalData, int[] faceData)
		{
			this.vertexData = vertexData;
			this.faceData = faceData;
			this.normalData = normalData;
        }
        
		private void  refreshMeshData()
		{
			//The arrow points will be oriented in the Y+ direction with Y+ being the direction
			//from the zero tip to the arrowhead tip.  
			PointXYZ lengthEndpoint = new PointXYZ(0.0, 8.0, 0.0);
			PointXYZ zeroPoint = new PointXYZ(0.0, 0.0, 0.0);

			TransformXYZ shift = TransformXYZ.newTranslation(new VectorXYZ(lengthEndpoint, zeroPoint));
			
			TransformXYZ reduce = TransformXYZ.newScale(DirectionChooser.DEFAULT_SCALE, DirectionChooser.DEFAULT_SCALE, DirectionChooser.DEFAULT_SCALE);
			TransformXYZ rotate = TransformXYZ.IDENTITY_TRANSFORM;

			// After the shift the shaft runs from the tip toward -Y, so -Y is the reference
			// direction that gets rotated onto the arrow's direction vector.
			VectorXYZ yAxis = new VectorXYZ(0.0, -1.0, 0.0);

			//A better check is to ensure that the vectors are not parallel, and if so
			//do create a rotation, otherwise leave the matrix as an identity matrix.
			if (!yAxis.Equals(this.directionVector))
			{
				if (yAxis.isParallel(this.directionVector))
				{
					rotate = TransformXYZ.newRotationAboutX (AngleUV.PI);
				}
				else
				{
					VectorXYZ cross = yAxis.crossProduct(this.directionVector);
					double dot = yAxis.dotProduct(this.directionVector);
					// Dividing by both lengths lets the direction vector be non-unit; yAxis has
					// length 1. Example: direction (1, 0, 0) gives dot 0, cosAlpha 0, alpha = pi/2
					// about the axis (0, -1, 0) x (1, 0, 0) = (0, 0, 1).
					double cosAlpha = dot / (yAxis.getLength() * this.directionVector.getLength());
					
					double alpha = Math.Acos(cosAlpha);
					
					rotate =
						TransformXYZ.newRotationAboutAxis (AngleUV.fromRadians (alpha),
							new AxisXYZ (zeroPoint, cross));
				}
			}
			// Order matters: the template is first shifted down by 8 so the arrowhead tip at (0,
			// 8, 0) lands on the origin, then shrunk by DEFAULT_SCALE, then rotated about the
			// origin. Example: the move arrow tip (0, 8, 0) becomes (0, 0, 0) and its tail (0, 0,
			// 0) becomes (0, -8, 0), then (0, -0.08, 0) after scaling, so the tip sits on the
			// triad origin and the shaft extends along -Y.
			TransformXYZ transform = TransformXYZ.newConcatenation(new TransformXYZ []{shift, reduce, rotate});
			
			// The mesh is reloaded from the shared static arrays on every call, so each refresh
			// transforms the untouched template rather than compounding the previous rotation and
			// scale onto already transformed data.
			initializeMeshData();
			
			if (vertexData == null)
				return;

			float [] newVertexData = new float[vertexData.Length];
			float [] newNormalData = new float[normalData.Length];
			// Vertices and normals are read with the same index, so this loop assumes the normal
			// array is at least as long as the vertex array; three floats per vertex, and the i +
			// 2 bound skips a trailing partial triple instead of reading past the end.
			for (int i = 0; i + 2 < vertexData.Length; i += FLOATS_PER_VERTEX)
			{
				PointXYZ oldPoint = new PointXYZ(vertexData[i], vertexData[i + 1], vertexData[i + 2]);
				VectorXYZ oldNormal = new VectorXYZ(normalData[i], normalData[i + 1], normalData[i + 2]);
				PointXYZ newPoint = transform.transform(oldPoint);
				// The normal is normalized before and after the transform because the concatenated
				// transform includes a uniform scale of DEFAULT_SCALE; without the second
				// normalize a unit normal would come out with length 0.01. A zero normal, as in
				// the move arrow's first two entries, goes through normalize unchecked.
				VectorXYZ newNormal = transform.transform(oldNormal.normalize()).normalize();
				newVertexData[i    ] = (float) newPoint.x;
				newVertexData[i + 1] = (float) newPoint.y;
				newVertexData[i + 2] = (float) newPoint.z;
				newNormalData[i    ] = (float) newNormal.x;
				newNormalData[i + 1] = (float) newNormal.y;
				newNormalData[i + 2] = (float) newNormal.z;
			}
			vertexData = newVertexData;
			normalData = newNormalData;
		} // end refreshMeshData
	} // end inner class Arrow

	// =================== Start of Inner Class MoveArrow =========================
	/// <summary>
	/// Inner class MoveArrow is used to represent a MoveArrow. Data values are
	/// stored in the Arrow class.
	/// </summary>
	public class MoveArrow : Arrow, IDataMeshProducer
	{

		public override void initializeMeshData()
		{
			setDefaultMeshData(DirectionChooser.MoveArrowVertexData, DirectionChooser.MoveArrowNormalData, DirectionChooser.MoveArrowFaceData);
		}
	} // end inner class MoveArrow

	// =================== Start of Inner Class RotateArrow =========================
	/// <summary>
	/// Inner class RotateArrow is used to represent a RotateArrow.
	/// Data values are stored in the Arrow class.
	/// </summary>
	public class RotateArrow : Arrow, IDataMeshProducer
	{
		public override void initializeMeshData()
		{
			setDefaultMeshData(DirectionChooser.RotateArrowVertexData, DirectionChooser.RotateArrowNormalData, DirectionChooser.RotateArrowFaceData);
		}
	} // end inner class RotateArrow   

	// =================== Start of Inner Class MoveArrowFrameAdapter ==============
	/// <summary>
	/// Inner class MoveArrowFrameAdapter takes care of formatting how a MoveArrow
	/// is displayed, given 
	/// a directX frame adapter. This adaptation allows DirectionChooser to access 
	/// and apply properties of the Direct3D frame adapter, such as properties related
	/// to rendering. Inner class has access to all of DirectionChooser's resources.
	/// </summary>
	public class MoveArrowFrameAdapter : FrameAdapter
	{
		private MoveArrow source;

		public MoveArrowFrameAdapter(DirectionChooser dirChooser, GeometryCanvas canvas, System.Object source) : base(canvas, source, null)
		{
			this.source = (MoveArrow)source;

			// we adjust the special rendering mesh type bits so that this arrow will be present and rendered
			// in special rendering contexts
			setDefaultMeshID(2097152);

			updateSource();
		} // end constructor MoveArrowFrameAdapter

		/// <summary>
		/// Returns the geometry source for this object.
		/// </summary>
		public override System.Object getSource()
		{
			return source;
		}
        
        
		/// <summary>
		/// This method updates the source of the Frame Adapter.
		/// </summary>
		public override void  updateSource()
		{
			//remove all the meshadapter id's and re-form new
			
			releaseAllMeshes();
			// Old meshes are released before the new one is built, so repeated updates after
			// direction changes do not stack meshes on the frame.
			newSolidMesh(source);
			
			return;
		}
	} // end inner class MoveArrowFrameAdapter

	// =================== Start of Inner Class RotateArrowFrameAdapter ==============
	/// <summary>
	/// Inner class RotateArrowFrameAdapter takes care of formatting how a RotateArrow
	/// is displayed, given 
	/// a directX frame adapter. This adaptation allows DirectionChooser to access 
	/// and apply properties of the Direct3D frame adapter, such as properties related
	/// to rendering. Inner class has access to all of DirectionChooser's resources.
	/// </summary>
	public class RotateArrowFrameAdapter : FrameAdapter
	{
		private RotateArrow source;

		public RotateArrowFrameAdapter(DirectionChooser dirChooser, GeometryCanvas canvas, System.Object source) : base(canvas, source, null)
		{
			this.source = (RotateArrow)source;

			// we adjust the special rendering mesh type bits so that this arrow will be present and rendered
			// in special rendering contexts
			setDefaultMeshID(2097152);
			updateSource();
		} // end constructor

		/// <summary>
		/// Returns the geometry source for this object.
		/// </summary>
		public override System.Object getSource()
		{
			return source;
		}
        
        
		/// <summary>
		/// Updates the source of the FrameAdapter.
		/// </summary>
		public override void  updateSource()
		{
			//remove all the meshadapter id's and re-form new
			
			releaseAllMeshes();
			newSolidMesh(source);
			
			return;
		}
	} // end inner class RotateArrowFrameAdapter

	/// <summary>
	/// Inner class MoveArrowSponsor provides an implementation of newInstance
	/// which, given a particular DirectionChooser, it creates a MoveArrowFrameAdapter.
	/// </summary>
	public class MoveArrowSponsor : FactorySponsor
	{
		private DirectionChooser outerDirectionChooser;

		public MoveArrowSponsor(DirectionChooser outerDirectionChooser, java.lang.Class arrowClass) : base(arrowClass)
		{
			this.outerDirectionChooser = outerDirectionChooser;
		}

		public override System.Object newInstance(System.Object source)
		{
			// Adapters are created for the canvas that is active at the time the visual is
			// requested, not the one active when the chooser was built.
			return new MoveArrowFrameAdapter(outerDirectionChooser, outerDirectionChooser.listener.getActiveCanvas(), source);
		}
	} // end inner class MoveArrowSponsor

	/// <summary>
	/// Inner class RotateArrowSponsor provides an implementation of newInstance
	/// which, given a particular DirectionChooser, it creates a RotateArrowFrameAdapter.
	/// </summary>
	public class RotateArrowSponsor : FactorySponsor
	{
		private DirectionChooser outerDirectionChooser;

		public RotateArrowSponsor(DirectionChooser outerDirectionChooser, java.lang.Class arrowClass) : base(arrowClass)
		{
			this.outerDirectionChooser = outerDirectionChooser;
		}

		public override System.Object newInstance(System.Object source)
		{
			return new RotateArrowFrameAdapter(outerDirectionChooser, outerDirectionChooser.listener.getActiveCanvas(), source);
		}
	} // end inner class RotateArrowSponsor

	/// <summary>
	/// Static constructor builds the shared arrow meshes; every Arrow instance reads these arrays
	/// through initializeMeshData and then replaces its own copy with a transformed array, so the
	/// shared arrays themselves are never modified.
	/// </summary>
	static DirectionChooser ()
	{
		// =================== Start of static/global data ====================
		RotateArrowVertexData = new float[]
		{
			//with slanted arrowhead
			0.0f, 8.5f, 0.167499f, // 0
			0.167499f, 8.21682f, 0.29f, // 1
			-0.167499f, 8.21682f, 0.29f, // 2
			0.335f, 7.43365f, 0.0f, // 3
			-0.335f, 7.43365f, 0.0f, // 4
			0.0f, 0.5f, 0.0f, // 5
			1.3f, 7.7f, 0.0f, // 6
			-1.3f, 7.7f, 0.0f // 7
		};
		// end static float RotateArrowVertexData[]
		RotateArrowNormalData = new float[]
		{
			//with slanted arrowhead
			0.0f, 0.0f, 1.0f, // 0
			0.483592f, -0.87524f, 0.0f, // 1
			-0.483592f, -0.87524f, 0.0f, // 2
			-0.483592f, -0.87524f, 0.0f, // 3
			0.483592f, -0.87524f, 0.0f, // 4
			0.0f, 0.707107f, 0.707107f, // 5
			0.0f, 0.0f, -1.0f, // 6
			0.0f, 0.0f, 1.0f // 7
		};
		// end static float RotateArrowNormalData[]
		RotateArrowFaceData = new int[]
		{
			0, 1, 2, 3, 4, 5, 2, 3, 1, 2, 6, 6, 6, 7, 7, 7, -1, 2, 4, 3, 5, 2, 5, 3, 1, 5, 4, 6, 6, 6, 7, 7, 7, -1
		}; // end static RotateArrowFaceData
		MoveArrowVertexData = new float[]
		{
			0.0f, 0.0f, 0.0f, // 0
			0.0f, 8.0f, 0.0f, // 1
			0.0f, 7.0f, 0.25f, // 2
			0.25f, 7.0f, 0.0f, // 3
			0.0f, 7.0f, -0.25f, // 4
			-0.25f, 7.0f, 0.0f, // 5
			0.0f, 7.8f, 0.25f, // 6
			-0.3f, 7.6f, 0.0f, // 7
			0.25f, 7.8f, 0.0f, // 8
			0.0f, 7.6f, -0.3f, // 9
			0.0f, 7.8f, -0.25f, // 10
			0.3f, 7.6f, 0.0f, // 11
			-0.25f, 7.8f, 0.0f, // 12
			0.0f, 7.6f, 0.3f, // 13
			0.0f, 6.5f, 0.0f // 14
		};
		// end static float MoveArrowVertexData[]
		MoveArrowNormalData = new float[]
		{
			0.0f, 0.0f, 0.0f, // 0
			0.0f, 0.0f, 0.0f, // 1
			0.0f, 0.707107f, 0.707107f, // 2
			0.707107f, 0.707107f, 0.0f, // 3
			0.0f, 0.707107f, -0.707107f, // 4
			-0.707107f, 0.707107f, 0.0f, // 5
			0.0f, 0.707107f, 0.707107f, // 6
			-0.87f, 0.492996f, 0.0f, // 7
			0.707107f, 0.707107f, 0.0f, // 8
			0.0f, 0.707107f, -0.707107f, // 9
			0.0f, 0.707107f, -0.707107f, // 10
			0.87f, 0.492996f, 0.0f, // 11
			-0.707107f, 0.707107f, 0.0f, // 12
			0.0f, 0.492996f, 0.87f, // 13
			0.0f, -1.0f, 0.0f // 14
		};
		// end static float MoveArrowNormalData[]
		MoveArrowFaceData = new int[]
		{
			0, 13, 1, 13, 1, 0, 2, 3, 4, 5, 2, 5, 6, 6, 6, 6, 7, 7, 7, 7, -1, 3, 4, 5, 2, 3, 5, 8, 9, 10, 11, 8, 11, 8, 12, 10, 12, 10, 9, 8, 9, -1, -1
		}; // end static MoveArrowFaceData
		// =================== End of static/global data ======================
	}
} // end class DirectionChooser
}
