/*
 * Collects two curve primitives in the 3D sketch and applies constraint type 128 to them.
 * isValidSelection decides which pairs may be collected, while isValidRollover and
 * getSelectionFilter narrow what can be hovered and picked. getSubstituteSelection swaps a picked
 * reference point for a B-spline attached to it. The interest area moves from PICK_FIRST to
 * PICK_SECOND as entities are collected, and canApply allows the constraint only with exactly two.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using com.renvonix.constraint;
	using com.renvonix.design.client;
	using com.renvonix.design.client.sketchXYZ;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.engineering.client;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.fenvovio.jgl;
	using java.util;

	/// <summary> A plugin for applying tangent constraints to wire primitives.
	/// </summary>
	public class TangentConstraintXYZPlugin : ConstraintXYZPlugin
	{
		public override bool reInitialize()
		{
			base.reInitialize();
			base.setCurrentInterestArea(PICK_FIRST);
			return true;
		}
		
		[JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			return "TANGENT_CURSOR";
		}
		
		[JavaFlags(4)]
		public override bool canApply()
		{
			bool result;
			if (getEntities().size() == 2)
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
		public override int getConstraintType()
		{
			return 128;
		}
		
		public override int getSelectionFilter()
		{
			// Clears bits 32 and 256 of the base filter and keeps all the other bits.
			return ((base.getSelectionFilter() & ~32) & ~256);
		}
		
		[JavaFlags(4)]
		public override System.Object getSubstituteSelection(System.Object selectedObject)
		{
			if (selectedObject is IReferencePointXYZ)
			{
				IReferencePointXYZ selectedRefPoint = (IReferencePointXYZ)selectedObject;
				// Starts with the picked point and adds each other reference point found at its
				// screen location, so primitives related to coincident points are checked too.
				Sequence entities = new com.fenvovio.jgl.Array(1, selectedRefPoint);
				SketchXYZListener listener = getListener();
				com.ms.wfc.ui.Point screenPt = listener.getScreenPoint(selectedRefPoint.getPoint());
				Enumeration data = listener.getSceneBuilder().findPickDataAtLocation(screenPt.x, screenPt.y).elements();
				while (data.hasMoreElements())
				{
					System.Object datum = data.nextElement();
					if (datum is IReferencePointXYZ && !selectedRefPoint.Equals(datum))
					{
						entities.add(datum);
					}
				}
				ForwardIterator iter = entities.start();
				while (!iter.atEnd())
				{
					IReferencePointXYZ primPoint = (IReferencePointXYZ)iter.nextElement();
					Sequence relatedPrimitives = getSession().findPrimitivesRelatedTo(primPoint);
					ForwardIterator iter2 = relatedPrimitives.start();
					// Returns the first B-spline primitive related to any of these points, or null
					// when there is none.
					while (!iter2.atEnd())
					{
						IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ)iter2.nextElement();
						com.renvonix.geometry.FigureXYZ figure = primitive.getFigure();
						if (figure is BSplineCurveXYZ)
						{
							return primitive;
						}
					}
				}
			}
			return null;
		}
		
		[JavaFlags(4)]
		public override void  initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_TangentBlockConstraintsPlugin");
		}
		
		[JavaFlags(4)]
		public override void  initHints()
		{
			base.initHints();
			SketchXYZListener listener = getListener();
			listener.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_TangentBlockConstraintsPlugin_1"));
			listener.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_TangentBlockConstraintsPlugin_2"));
			base.setCurrentInterestArea(PICK_FIRST);
		}
		
		[JavaFlags(4)]
		public override bool isValidSelection(System.Object entity, Sequence collection)
		{
			bool result;
			if (entity is IFigurePrimitiveXYZ)
			{
				renvonix.geometry.FigureXYZ figure = ((IFigurePrimitiveXYZ)entity).getFigure();
				// The new entity is compared with the first collected primitive, if there is one.
				renvonix.geometry.FigureXYZ figure2 = !collection.isEmpty()?((IFigurePrimitiveXYZ)collection.at(0)).getFigure():null;
				// Two lines are refused, and a B-spline pairs only with a line, in either order.
				// Example: a B-spline followed by a circle is refused, while a line followed by a
				// B-spline is accepted.
				if (figure is LineXYZ && figure2 is LineXYZ)
				{
					result = false;
					return result;
				}
				if (figure2 != null)
				{
					if ((figure is BSplineCurveXYZ && !(figure2 is LineXYZ)))
					{
						result = false;
						return result;
					}
					if (figure2 is BSplineCurveXYZ && !(figure is LineXYZ))
					{
						result = false;
						return result;
					}
				}
				// Only lines, circles, circular arcs and B-splines are accepted at all.
				if (figure is LineXYZ || figure is CircleXYZ || figure is CircularArcXYZ || figure is BSplineCurveXYZ)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}
		
		[JavaFlags(4)]
		public override bool isValidRollover(System.Object entity)
		{
			bool result;
			// Ellipses and elliptical arcs are never rolled over, nor are B-splines in
			// sketch-block primitives, nor axes, planes or faces. Everything else is left to the
			// base class.
			if (entity is SketchBlockPrimitive)
			{
				renvonix.geometry.FigureUV geometry = ((SketchBlockPrimitive)entity).primitive.getFigure();
				if (geometry is BSplineCurveUV || geometry is EllipseUV || geometry is EllipticalArcUV)
				{
					result = false;
					return result;
				}
			}
			else if (entity is IFigurePrimitiveXYZ)
			{
				renvonix.geometry.FigureXYZ geometry = ((IFigurePrimitiveXYZ)entity).getFigure();
				if (geometry is EllipseXYZ || geometry is EllipticalArcXYZ)
				{
					result = false;
					return result;
				}
			}
			
			if (entity is AxisInstance || entity is PlaneInstance || entity is FaceInstance)
				result = false;
			else
				result = base.isValidRollover(entity);
			return result;
		}
		
		[JavaFlags(4)]
		public override IFigurePrimitiveXYZ newPrimitiveForObject(System.Object source, PointXYZ pickPoint)
		{
			// The pick point is not used; the context builds the primitive from the source alone.
			return getListener().getContext().newPrimitiveForObject(source, false, true, true);
		}
		
		[JavaFlags(4)]
		public override void  terminate()
		{
			// Before ending, registers a selection connector for reference points over the
			// context's current selection.
			getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(IReferencePointXYZ)), new SelectionConnector(getContext().getCurrentSelection(), false));
			base.terminate();
		}
		
		[JavaFlags(4)]
		public override void  updateHint()
		{
			// With no entities collected the area is PICK_FIRST; otherwise it is PICK_SECOND.
			base.setCurrentInterestArea(getEntities().size() == 0?PICK_FIRST:PICK_SECOND);
		}
		
		/// <summary>
		/// Both areas sit above the base class's PICK_SECOND value, so each gets its own value.
		/// </summary>
		private static readonly InterestArea PICK_FIRST = new InterestArea((short) (ConstraintXYZPlugin.PICK_SECOND.getValue() + 1));
		
		private static readonly InterestArea PICK_SECOND = new InterestArea((short) (ConstraintXYZPlugin.PICK_SECOND.getValue() + 2));
	}
}
