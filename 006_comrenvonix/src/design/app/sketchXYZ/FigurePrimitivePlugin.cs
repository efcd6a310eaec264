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
	/// Base for tools that build figures from picked points. Every route into the tool ends in
	/// processPoint, so subclasses see one kind of input whatever the user picked.
	/// </summary>
	public abstract class FigurePrimitivePlugin : InferencePlugin
	{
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

		private bool constructionMode = false;

		/// <summary>
		/// Receives each picked point in pick order. Subclasses decide what the point means from
		/// their current interest area.
		/// </summary>
		[JavaFlags(0x404)]
		public abstract void processPoint(IReferencePointXYZ refPoint);

		public override bool isDirectCoordinateEntryAllowed()
		{
			bool flag = true;
			return flag;
		}

		public override bool isInPointPickMode()
		{
			bool flag = true;
			return flag;
		}

		/// <summary>
		/// Vertices, design points and block points are first turned into sketch point primitives
		/// so processPoint always gets a reference point. Other object types are ignored after the
		/// base call.
		/// </summary>
		[JavaFlags(4)]
		public override void select(object selectedObject)
		{
			base.select(selectedObject);
			bool flag = selectedObject is IReferencePointXYZ;
			if (flag)
			{
				this.processPoint((IReferencePointXYZ)selectedObject);
			}
			else
			{
				bool flag2 = selectedObject is VertexInstance;
				if (flag2)
				{
					VertexInstance vertexInstance = (VertexInstance)selectedObject;
					IFigurePrimitiveXYZ iFigurePrimitiveXYZ = this.getListener().getSession().newPrimitiveNodeForObject(vertexInstance.getMember(), vertexInstance.getVertex(), vertexInstance.getPoint(), true, true, false, null, false);
					this.processPoint((IReferencePointXYZ)iFigurePrimitiveXYZ.getPrimaryReferenceFigure());
				}
				else
				{
					bool flag3 = selectedObject is PointInstance;
					if (flag3)
					{
						PointInstance pointInstance = (PointInstance)selectedObject;
						IFigurePrimitiveXYZ iFigurePrimitiveXYZ2 = this.getListener().getSession().newPrimitiveNodeForObject(pointInstance.getMember(), pointInstance.getDesignPoint(), pointInstance.getPoint(), true, true, false, null, false);
						this.processPoint((IReferencePointXYZ)iFigurePrimitiveXYZ2.getPrimaryReferenceFigure());
					}
					else
					{
						bool flag4 = selectedObject is SketchBlockPoint;
						if (flag4)
						{
							SketchBlockPoint sketchBlockPoint = (SketchBlockPoint)selectedObject;
							// A block point carries no picked location of its own, so it is read
							// back from the scene of the canvas last used.
							PointXYZ pickedPointForObject = this.getListener().getSceneBuilderForCanvas(this.getListener().getLastCanvas()).getPickedPointForObject(selectedObject);
							IFigurePrimitiveXYZ iFigurePrimitiveXYZ3 = this.getListener().getSession().newPrimitiveNodeForObject(null, sketchBlockPoint.blockPoint, pickedPointForObject, true, true, false, sketchBlockPoint.sketch, false);
							this.processPoint((IReferencePointXYZ)iFigurePrimitiveXYZ3.getPrimaryReferenceFigure());
						}
					}
				}
			}
		}

		[JavaFlags(4)]
		public override void click(int currentX, int currentY)
		{
			// The change transaction is opened before the point is processed so that any figure
			// made from this click is recorded in it.
			this.@setupChangeTransaction();
			this.processPoint(this.getReferencePoint(currentX, currentY));
		}

		/// <summary>
		/// Picks the plane an arc lies in. It falls back to the elevated plane, moved to the
		/// center, whenever the picked points cannot fix a plane: no center, no start or end, or a
		/// single point on the center.
		/// </summary>
		[JavaFlags(4)]
		public virtual PlaneXYZ getArcPlane(PointXYZ centerPoint, PointXYZ startPoint, PointXYZ endPoint)
		{
			PlaneXYZ elevatedPlane = this.getListener().getElevatedPlane();
			PlaneXYZ result;
			bool flag = centerPoint == null;
			if (flag)
			{
				result = elevatedPlane;
			}
			else
			{
				bool flag2 = startPoint == null && endPoint == null;
				if (flag2)
				{
					result = new PlaneXYZ(centerPoint, elevatedPlane.normal, elevatedPlane.getUvector()).standardize();
				}
				else
				{
					VectorXYZ vectorXYZ = null;
					VectorXYZ vectorXYZ2 = null;
					bool flag3 = endPoint == null;
					if (flag3)
					{
						bool flag4 = startPoint.Equals(centerPoint);
						if (flag4)
						{
							result = new PlaneXYZ(centerPoint, elevatedPlane.normal, elevatedPlane.getUvector()).standardize();
							return result;
						}
						vectorXYZ = new VectorXYZ(centerPoint, startPoint);
					}
					else
					{
						bool flag5 = startPoint == null;
						if (flag5)
						{
							bool flag6 = endPoint.Equals(centerPoint);
							if (flag6)
							{
								result = new PlaneXYZ(centerPoint, elevatedPlane.normal, elevatedPlane.getUvector()).standardize();
								return result;
							}
							vectorXYZ = new VectorXYZ(centerPoint, endPoint);
						}
						else
						{
							vectorXYZ = new VectorXYZ(centerPoint, startPoint);
							vectorXYZ2 = new VectorXYZ(centerPoint, endPoint);
						}
					}
					// With one direction, or two parallel ones, three points do not fix a plane,
					// so the plane is built to contain that direction and lean toward the elevated
					// normal.
					bool flag7 = vectorXYZ2 == null || vectorXYZ.isParallel(vectorXYZ2);
					if (flag7)
					{
						VectorXYZ referenceVector = elevatedPlane.normal;
						bool flag8 = !vectorXYZ.isParallel(referenceVector);
						if (flag8)
						{
							// (n × v) × v lies in the plane of n and v and is perpendicular to v.
							// For v = (1,0,0) and n = (0,0,1) it gives (-1,0,0)... projected back,
							// so the sign test below turns it toward n.
							VectorXYZ vectorXYZ3 = referenceVector.crossProduct(vectorXYZ).crossProduct(vectorXYZ);
							bool flag9 = vectorXYZ3.dotProduct(referenceVector) < 0.0;
							if (flag9)
							{
								vectorXYZ3 = vectorXYZ3.negate();
							}
							result = new PlaneXYZ(centerPoint, vectorXYZ3);
						}
						else
						{
							// The direction lies along the elevated normal, so the normal cannot
							// be used. The elevated U vector serves as the plane normal instead.
							result = new PlaneXYZ(centerPoint, elevatedPlane.getUvector());
						}
					}
					else
					{
						PlaneXYZ planeXYZ = PlaneXYZ.fromThreePoints(centerPoint, startPoint, endPoint);
						VectorXYZ normal = planeXYZ.normal;
						VectorXYZ vectorXYZ4 = planeXYZ.getUvector();
						// The normal and U vector are flipped to match the elevated plane, so arcs
						// keep one winding whichever order the points were picked in.
						bool flag10 = normal.dotProduct(elevatedPlane.normal) < 0.0;
						if (flag10)
						{
							normal = normal.reverse();
						}
						bool flag11 = vectorXYZ4.dotProduct(elevatedPlane.getUvector()) < 0.0;
						if (flag11)
						{
							vectorXYZ4 = vectorXYZ4.reverse();
						}
						result = new PlaneXYZ(centerPoint, normal, vectorXYZ4);
					}
				}
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual IReferencePointXYZ getReferencePoint(int currentX, int currentY)
		{
			IReferencePointXYZ referencePoint = this.getListener().getReferencePoint(currentX, currentY, true, false);
			return referencePoint;
		}

		[JavaFlags(4)]
		public override int getSelectionFilter()
		{
			// The inherited filter is first masked and then fixed bits are ORed in, so the
			// constants added here always stay set whatever the base returns.
			int num = base.getSelectionFilter() & 622624 | 278544 | -1140851121 | 33554432 | 268435456;
			int result = num;
			return result;
		}

		[JavaFlags(4)]
		public override void initialize(SketchXYZListener listener, string actionTextResourceID)
		{
			base.initialize(listener, actionTextResourceID);
			// Lasso dragging is turned off so that a drag cannot start a box selection while
			// points are being picked.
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
			bool constructionMode = this.constructionMode;
			return constructionMode;
		}

		/// <summary>
		/// Returns the inverse of construction mode, since XOR with true negates.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool isDisplay()
		{
			bool flag = true;
			bool flag2 = this.constructionMode ^ flag;
			return flag2;
		}

		[JavaFlags(4)]
		public virtual void setIsConstructionMode(bool isInConstructionMode)
		{
			this.constructionMode = isInConstructionMode;
		}

		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			// The inference hot spot is cleared on every move so that a stale marker does not
			// outlive the cursor position.
			base.updateMoveLocation(currentX, currentY);
			SketchXYZListener listener = this.getListener();
			listener.clearInferenceHotSpot();
		}
	}
}
