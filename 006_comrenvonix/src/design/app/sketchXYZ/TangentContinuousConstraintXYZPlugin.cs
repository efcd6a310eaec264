/*
 * Runs a tool that collects exactly two curve entities and applies a tangent-continuous constraint
 * between them. While the tool is active, selections of reference points go through
 * TangentReferencePointConnector. That connector asks getSubstituteSelection for a B-spline
 * primitive attached to the point, or to any other reference point drawn at the same screen spot,
 * and selects it instead of the point. Which entities qualify is decided by isValidSelection and
 * isValidRollover. The hint switches from PICK_FIRST to PICK_SECOND once one entity is held, and
 * terminate puts a plain connector back.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using System.Drawing;

	public class TangentContinuousConstraintXYZPlugin : com.renvonix.design.app.sketchXYZ.ConstraintXYZPlugin
	{
		/// <summary>
		/// Static interest areas shared by every instance; initHints attaches the localized hint
		/// text to them, and updateHint and reInitialize switch between them.
		/// </summary>
		private static readonly com.renvonix.utils.InterestArea PICK_FIRST = new com.renvonix.utils.InterestArea();
		private static readonly com.renvonix.utils.InterestArea PICK_SECOND = new com.renvonix.utils.InterestArea();
		public override bool reInitialize()
		{
			base.reInitialize();
			setCurrentInterestArea(PICK_FIRST);
			return true;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override System.String getDefaultCursorID()
		{
			return "TANGENT_CONTINUOUS_CURSOR";
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object findExistingPrimitiveForObject(System.Object object_Renamed, com.renvonix.geometry.PointXYZ helperPoint)
		{
			// Passes the same three flags as newPrimitiveForObject, so looking up an existing
			// primitive and creating a new one use the same options.
			return getListener().getContext().findPrimitiveWithEdgeEndAxisProducer(object_Renamed, helperPoint, false, true, true);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool canApply()
		{
			// Three or more entities block the constraint just as one does.
			return getEntities().size() == 2;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int getConstraintType()
		{
			return 67108864;
		}
		public override int getSelectionFilter()
		{
			// Clears two bits from whatever filter the base returns, whether or not the base had
			// them set.
			return base.getSelectionFilter() & ~32 & ~256;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object getSubstituteSelection(System.Object selectedObject)
		{
			com.renvonix.constraint.IReferencePointXYZ givenReferencePoint = null;
			// Anything that is not a reference point gets no substitute, and the caller then
			// selects the object unchanged.
			if ((selectedObject is com.renvonix.constraint.IReferencePointXYZ))
			{
				givenReferencePoint = (com.renvonix.constraint.IReferencePointXYZ) selectedObject;
				// The list starts with the given point, so its own B-spline wins over one attached
				// to a coincident point.
				com.fenvovio.jgl.Array pickedList = new com.fenvovio.jgl.Array(1, givenReferencePoint);
				com.renvonix.design.app.sketchXYZ.SketchXYZListener sceneListener = getListener();
				// Projects the 3D point to the screen so that other reference points drawn on the
				// same pixel can be found by picking there.
				com.ms.wfc.ui.Point screenPoint = sceneListener.getScreenPoint(givenReferencePoint.getPoint());
				System.Object tempObject = sceneListener.getSceneBuilder().findPickDataAtLocation(screenPoint.x, screenPoint.y);
				for (java.util.Enumeration elements = ((com.fenvovio.jgl.Container) tempObject).elements(); elements.hasMoreElements(); )
				{
					System.Object tempObject2 = elements.nextElement();
					// Skips the given point, which is already first in the list.
					if (((tempObject2 is com.renvonix.constraint.IReferencePointXYZ)) && !givenReferencePoint.Equals(tempObject2))
					{
						pickedList.add(tempObject2);
					}
				}
				// Returns the first primitive whose figure is a B-spline, in list order then
				// related-primitive order; if none is found the method falls through to null.
				for (com.fenvovio.jgl.ForwardIterator itemScanner = pickedList.start(); !itemScanner.atEnd(); )
				{
					com.renvonix.constraint.IReferencePointXYZ tempRef = (com.renvonix.constraint.IReferencePointXYZ) itemScanner.nextElement();
					com.fenvovio.jgl.Sequence primitives = getSession().findPrimitivesRelatedTo(tempRef);
					for (com.fenvovio.jgl.ForwardIterator primitiveScanner = primitives.start(); !primitiveScanner.atEnd(); )
					{
						com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ tempFigurePrimitiveXYZ = (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) primitiveScanner.nextElement();
						if (tempFigurePrimitiveXYZ.getFigure() is com.renvonix.geometry.BSplineCurveXYZ)
						{
							return tempFigurePrimitiveXYZ;
						}
					}
				}
			}
			return null;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initialize(com.renvonix.design.app.sketchXYZ.SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_TangentContinuousConstraintsPlugin");
			// From here on, reference point selections are routed through the substitution
			// connector; terminate replaces it with a plain connector built from the same
			// selection and flag.
			com.renvonix.utils.SelectionConnector connector = new TangentReferencePointConnector(this, getContext().getCurrentSelection(), false);
            getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointXYZ)), connector);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			com.renvonix.design.app.sketchXYZ.SketchXYZListener sceneListener = getListener();
			sceneListener.addHintString(PICK_FIRST, com.renvonix.executive.locale.LString.getLocalizedString("DLG_TangentContinuousConstraintsPlugin_1"));
			sceneListener.addHintString(PICK_SECOND, com.renvonix.executive.locale.LString.getLocalizedString("DLG_TangentContinuousConstraintsPlugin_2"));
			// Hints start on the first pick, the same area that reInitialize sets.
			this.setCurrentInterestArea(PICK_FIRST);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool isValidSelection(System.Object entity, com.fenvovio.jgl.Sequence collection)
		{
			if ((entity is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ))
			{
				com.renvonix.geometry.FigureXYZ baseFigure = ((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) entity).getFigure();
				// Only these six figure kinds can be picked; any other figure or non-primitive
				// entity falls through to false.
				if ((((((baseFigure is com.renvonix.geometry.LineXYZ) || (baseFigure is com.renvonix.geometry.CircleXYZ)) || (baseFigure is com.renvonix.geometry.EllipseXYZ)) || (baseFigure is com.renvonix.geometry.CircularArcXYZ)) || (baseFigure is com.renvonix.geometry.EllipticalArcXYZ)) || (baseFigure is com.renvonix.geometry.BSplineCurveXYZ))
				{
					// Only the first held entity is compared, and an empty collection gives null,
					// so the first pick of any accepted kind returns true.
					com.renvonix.geometry.FigureXYZ figureInCollection = ((!collection.isEmpty())?((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) collection.at(0)).getFigure():null);
					if ((figureInCollection is com.renvonix.geometry.LineXYZ))
					{
						if ((baseFigure is com.renvonix.geometry.LineXYZ))
						{
							com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ tempRef = (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) collection.at(0);
							// Exclusive-or on the driven state: a driven line pairs only with an
							// undriven line and the reverse. Example: both driven gives false.
							if ((tempRef.isDriven() && !((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) entity).isDriven()) || (!tempRef.isDriven() && ((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) entity).isDriven()))
							{
								return true;
							}
							else
							{
								return false;
							}
						}
					}
					else if (((figureInCollection is com.renvonix.geometry.BSplineCurveXYZ) && (baseFigure is com.renvonix.geometry.BSplineCurveXYZ)))
					{
						// Two B-splines are rejected; every other pairing of accepted kinds
						// returns true below.
						return false;
					}
					return true;
				}
			}
			return false;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool isValidRollover(System.Object entity)
		{
			bool returnResult;
			// Closed figure primitives are refused before any other type check.
			if ((entity is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) && ((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) entity).getFigure().isClosed())
			{
				return false;
			}
			if (entity is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)
			{
				// A sketch block primitive is refused when its figure is closed or is a UV
				// B-spline; otherwise it falls through to the base check.
				if (((client.sketchXYZ.SketchBlockPrimitive)entity).primitive.getFigure().isClosed() || ((client.sketchXYZ.SketchBlockPrimitive)entity).primitive.getFigure() is com.renvonix.geometry.BSplineCurveUV)
				{
					return false;
				}
			}
			if ((entity is com.renvonix.design.client.EdgeInstance) && ((com.renvonix.design.client.EdgeInstance) entity).getEdge().isClosed())
			{
				returnResult = false;
			}
			else if (((entity is com.renvonix.design.client.AxisInstance) || (entity is com.renvonix.design.client.FaceInstance)) || (entity is com.renvonix.design.client.PlaneInstance))
			{
				returnResult = false;
			}
			else
			{
				returnResult = base.isValidRollover(entity);
			}
			return returnResult;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ newPrimitiveForObject(System.Object source, com.renvonix.geometry.PointXYZ pickPoint)
		{
			return getListener().getContext().newPrimitiveForObject(source, false, true, true, pickPoint);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void terminate()
		{
			com.renvonix.utils.SelectionConnector connector = new com.renvonix.utils.SelectionConnector(getContext().getCurrentSelection(), false);
            getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointXYZ)), connector);
			// The plain connector is registered before base.terminate runs.
			base.terminate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateHint()
		{
			// Shows the second hint once anything is held, including after a third pick.
			this.setCurrentInterestArea((getEntities().size() == 0)?PICK_FIRST:PICK_SECOND);
		}
		public TangentContinuousConstraintXYZPlugin()
		{
		}
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class TangentReferencePointConnector : com.renvonix.utils.SelectionConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private TangentContinuousConstraintXYZPlugin outer;
			public TangentReferencePointConnector(TangentContinuousConstraintXYZPlugin plugin, com.renvonix.utils.Selection selection, bool flag):base(selection, flag)
			{
				outer = plugin;
				if (plugin == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(plugin);
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void routeSelect(com.renvonix.utils.Selection selection, System.Object instance, bool clearFirst)
			{
				// The cast holds because this connector is registered only for IReferencePointXYZ.
				com.renvonix.constraint.IReferencePointXYZ refPt = (com.renvonix.constraint.IReferencePointXYZ) instance;
				System.Object selObj = outer.getSubstituteSelection(refPt);
				System.Object objectToSelect = ((selObj == null)?refPt:selObj);
				// Selects the substitute B-spline primitive when one was found, else the reference
				// point itself; the helper point is then updated from that same object.
				base.routeSelect(selection, objectToSelect, clearFirst);
				outer.getContext().updateHelperPoint(selection, objectToSelect, clearFirst);
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
