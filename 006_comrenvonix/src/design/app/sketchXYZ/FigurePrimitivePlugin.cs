/*
 * Provides the shared base for sketch tools that build a figure from picked points, turning each
 * pick into a reference point and passing it to the subclass's processPoint. Picks arrive by two
 * routes: click converts screen coordinates through the listener, and select converts a chosen
 * vertex, design point or sketch block point into a primitive node and uses that node's primary
 * reference figure. getArcPlane derives the plane an arc lies in from whichever of its centre,
 * start and end points are known, aligned with the listener's elevated plane. The plugin also
 * registers localized hints for its pick-step interest areas, and keeps a construction-mode flag
 * that isDisplay reports inverted.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.constraint;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;

namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>
	/// Subclasses implement processPoint and choose which of the interest areas below to show as
	/// the current step.
	/// </summary>
	public abstract class FigurePrimitivePlugin : InferencePlugin
	{
		/// <summary>
		/// Interest areas name the individual pick steps; initHints binds each one to a localized
		/// hint string.
		/// </summary>
		public static readonly InterestArea PICK_POINT = new InterestArea("PICK_POINT");

		public static readonly InterestArea PICK_START_POINT = new InterestArea("PICK_START_POINT");

		public static readonly InterestArea PICK_END_POINT = new InterestArea("PICK_END_POINT");

		public static readonly InterestArea PICK_RADIUS_POINT = new InterestArea("PICK_RADIUS_POINT");

		public static readonly InterestArea PICK_MAJOR_RADIUS_POINT = new InterestArea("PICK_MAJOR_RADIUS_POINT");

		public static readonly InterestArea PICK_MINOR_RADIUS_POINT = new InterestArea("PICK_MINOR_RADIUS_POINT");

		public static readonly InterestArea PICK_CENTER_POINT = new InterestArea("PICK_CENTER_POINT");

		public static readonly InterestArea PICK_FIRST_POINT = new InterestArea("PICK_FIRST_POINT");

		public static readonly InterestArea PICK_SECOND_POINT = new InterestArea("PICK_SECOND_POINT");

		public static readonly InterestArea PICK_THIRD_POINT = new InterestArea("PICK_THIRD_POINT");

		public static readonly InterestArea PICK_NEXT_POINT = new InterestArea("PICK_NEXT_POINT");

		/// <summary>
		/// Read by isInConstructionMode and, negated, by isDisplay; changed only through
		/// setIsConstructionMode.
		/// </summary>
		private bool constructionMode = false;

		/// <summary>
		/// Receives every picked point, whether it comes from a click or from a selected object.
		/// </summary>
		[JavaFlags(0x404)]
		public abstract void processPoint(IReferencePointXYZ refPoint);

		public override bool isDirectCoordinateEntryAllowed()
		{
			return true;
		}

		public override bool isInPointPickMode()
		{
			return true;
		}

		/// <summary>
		/// Routes a selected object to processPoint according to its type; any other type gets only
		/// the base selection handling and produces no point.
		/// </summary>
		[JavaFlags(4)]
		public override void select(object selectedObject)
		{
			base.select(selectedObject);
			bool isReferencePoint = selectedObject is IReferencePointXYZ;
			if (isReferencePoint)
			{
				this.processPoint((IReferencePointXYZ)selectedObject);
			}
			else
			{
				bool isVertex = selectedObject is VertexInstance;
				if (isVertex)
				{
					VertexInstance vertexInstance = (VertexInstance)selectedObject;
					// Vertices and design points are wrapped the same way: the session makes a
					// primitive node from the member, the vertex or design point, and the picked
					// location, and the node's primary reference figure becomes the point.
					IFigurePrimitiveXYZ vertexNode = this.getListener().getSession().newPrimitiveNodeForObject(vertexInstance.getMember(), vertexInstance.getVertex(), vertexInstance.getPoint(), true, true, false, null, false);
					this.processPoint((IReferencePointXYZ)vertexNode.getPrimaryReferenceFigure());
				}
				else
				{
					bool isDesignPoint = selectedObject is PointInstance;
					if (isDesignPoint)
					{
						PointInstance pointInstance = (PointInstance)selectedObject;
						IFigurePrimitiveXYZ designPointNode = this.getListener().getSession().newPrimitiveNodeForObject(pointInstance.getMember(), pointInstance.getDesignPoint(), pointInstance.getPoint(), true, true, false, null, false);
						this.processPoint((IReferencePointXYZ)designPointNode.getPrimaryReferenceFigure());
					}
					else
					{
						bool isBlockPoint = selectedObject is SketchBlockPoint;
						if (isBlockPoint)
						{
							SketchBlockPoint sketchBlockPoint = (SketchBlockPoint)selectedObject;
							// A block point carries no location of its own, so the picked location
							// is requested from the scene builder of the listener's last canvas,
							// and the session call gets a null member plus the block's sketch.
							PointXYZ pickedPointForObject = this.getListener().getSceneBuilderForCanvas(this.getListener().getLastCanvas()).getPickedPointForObject(selectedObject);
							IFigurePrimitiveXYZ blockPointNode = this.getListener().getSession().newPrimitiveNodeForObject(null, sketchBlockPoint.blockPoint, pickedPointForObject, true, true, false, sketchBlockPoint.sketch, false);
							this.processPoint((IReferencePointXYZ)blockPointNode.getPrimaryReferenceFigure());
						}
					}
				}
			}
		}

		/// <summary>
		/// The change transaction is set up before processPoint runs, so it already exists when the
		/// subclass handles the point.
		/// </summary>
		[JavaFlags(4)]
		public override void click(int currentX, int currentY)
		{
			this.@setupChangeTransaction();
			this.processPoint(this.getReferencePoint(currentX, currentY));
		}

		/// <summary>
		/// Chooses the plane for an arc. With no centre it returns the elevated plane unchanged;
		/// otherwise the plane always passes through the centre.
		/// </summary>
		[JavaFlags(4)]
		public virtual PlaneXYZ getArcPlane(PointXYZ centerPoint, PointXYZ startPoint, PointXYZ endPoint)
		{
			PlaneXYZ elevatedPlane = this.getListener().getElevatedPlane();
			PlaneXYZ result;
			bool noCenter = centerPoint == null;
			if (noCenter)
			{
				result = elevatedPlane;
			}
			else
			{
				// With only a centre, or with a single other point lying on the centre, the
				// elevated plane's orientation is moved to the centre.
				bool noStartOrEnd = startPoint == null && endPoint == null;
				if (noStartOrEnd)
				{
					result = new PlaneXYZ(centerPoint, elevatedPlane.normal, elevatedPlane.getUvector()).standardize();
				}
				else
				{
					VectorXYZ firstDirection = null;
					VectorXYZ secondDirection = null;
					bool noEnd = endPoint == null;
					if (noEnd)
					{
						bool startOnCenter = startPoint.Equals(centerPoint);
						if (startOnCenter)
						{
							result = new PlaneXYZ(centerPoint, elevatedPlane.normal, elevatedPlane.getUvector()).standardize();
							return result;
						}
						firstDirection = new VectorXYZ(centerPoint, startPoint);
					}
					else
					{
						bool noStart = startPoint == null;
						if (noStart)
						{
							bool endOnCenter = endPoint.Equals(centerPoint);
							if (endOnCenter)
							{
								result = new PlaneXYZ(centerPoint, elevatedPlane.normal, elevatedPlane.getUvector()).standardize();
								return result;
							}
							firstDirection = new VectorXYZ(centerPoint, endPoint);
						}
						else
						{
							firstDirection = new VectorXYZ(centerPoint, startPoint);
							secondDirection = new VectorXYZ(centerPoint, endPoint);
						}
					}
					// A single direction, or two parallel ones, does not fix a plane, so the
					// elevated normal is used to pick a plane that contains the direction.
					bool singleDirection = secondDirection == null || firstDirection.isParallel(secondDirection);
					if (singleDirection)
					{
						VectorXYZ referenceVector = elevatedPlane.normal;
						bool notAlongNormal = !firstDirection.isParallel(referenceVector);
						if (notAlongNormal)
						{
							// (n × d) × d lies in the plane of n and d and is perpendicular to d.
							// With n = (0,0,1) and d = (1,0,1): n × d = (0,1,0), times d gives
							// (1,0,-1); its dot product with n is -1, so it is negated to
							// (-1,0,1).
							VectorXYZ planeNormal = referenceVector.crossProduct(firstDirection).crossProduct(firstDirection);
							bool opposesReference = planeNormal.dotProduct(referenceVector) < 0.0;
							if (opposesReference)
							{
								planeNormal = planeNormal.negate();
							}
							result = new PlaneXYZ(centerPoint, planeNormal);
						}
						else
						{
							// The direction runs along the elevated normal, so here the elevated
							// plane's U vector is passed to the constructor instead of a cross
							// product.
							result = new PlaneXYZ(centerPoint, elevatedPlane.getUvector());
						}
					}
					else
					{
						// Start and end give two independent directions, so all three points
						// define the plane. Its normal and U vector are flipped when needed to
						// point the same way as the elevated plane's.
						PlaneXYZ pointsPlane = PlaneXYZ.fromThreePoints(centerPoint, startPoint, endPoint);
						VectorXYZ normal = pointsPlane.normal;
						VectorXYZ uVector = pointsPlane.getUvector();
						bool normalOpposed = normal.dotProduct(elevatedPlane.normal) < 0.0;
						if (normalOpposed)
						{
							normal = normal.reverse();
						}
						bool uVectorOpposed = uVector.dotProduct(elevatedPlane.getUvector()) < 0.0;
						if (uVectorOpposed)
						{
							uVector = uVector.reverse();
						}
						result = new PlaneXYZ(centerPoint, normal, uVector);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Subclasses can override this to change how screen coordinates become a reference point.
		/// </summary>
		[JavaFlags(4)]
		public virtual IReferencePointXYZ getReferencePoint(int currentX, int currentY)
		{
			return this.getListener().getReferencePoint(currentX, currentY, true, false);
		}

		[JavaFlags(4)]
		public override int getSelectionFilter()
		{
			// Because & binds tighter than |, only the base filter is masked, and the other
			// constants are then ORed in unconditionally.
			int combinedFilter = base.getSelectionFilter() & 622624 | 278544 | -1140851121 | 33554432 | 268435456;
			return combinedFilter;
		}

		/// <summary>
		/// Lasso dragging is turned off because picks are single points; elevation mode is turned
		/// on in the listener.
		/// </summary>
		[JavaFlags(4)]
		public override void initialize(SketchXYZListener listener, string actionTextResourceID)
		{
			base.initialize(listener, actionTextResourceID);
			this.enableLassoDragging(false);
			this.getListener().enableElevationMode(true);
		}

		[JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_POINT, LString.getLocalizedString("SketchPluginActionHint_Point"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_START_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_Start"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_END_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_End"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_RADIUS_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_Rad"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_MAJOR_RADIUS_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_MajRad"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_MINOR_RADIUS_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_MinRad"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_CENTER_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_Center"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_FIRST_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_First"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_SECOND_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_Second"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_THIRD_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_Third"));
			this.@addInterestAreaHint(FigurePrimitivePlugin.PICK_NEXT_POINT, LString.getLocalizedString("SketchPluginActionHint_Point_Next"));
		}

		[JavaFlags(4)]
		public virtual bool isInConstructionMode()
		{
			return this.constructionMode;
		}

		[JavaFlags(4)]
		public virtual bool isDisplay()
		{
			bool flag = true;
			// XOR with true negates, so this is always the opposite of isInConstructionMode.
			return this.constructionMode ^ flag;
		}

		[JavaFlags(4)]
		public virtual void setIsConstructionMode(bool isInConstructionMode)
		{
			this.constructionMode = isInConstructionMode;
		}

		/// <summary>
		/// The inference hot spot is cleared after each pointer move.
		/// </summary>
		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			SketchXYZListener listener = this.getListener();
			listener.clearInferenceHotSpot();
		}
	}
}
