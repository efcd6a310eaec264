/*
 * Lets the user pick two curves and make a tangent constraint between them. The hint shown follows
 * the number of picked entities: the first prompt while none are picked, otherwise the second.
 * While the plugin is running, selections of IReferencePointUV objects go through
 * TangentSelectionConnector, which swaps a picked reference point for a related B-spline primitive
 * when one exists. terminate puts back a plain SelectionConnector. isValidSelection limits picks
 * to lines, circles, ellipses, arcs and B-splines, and canApply requires exactly two entities.
 */
namespace com.renvonix.engineering.app
{
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;
	using com.renvonix.addon;
	using com.renvonix.constraint;
	using com.renvonix.engineering;
	using com.renvonix.engineering.client;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.ui;
	using com.fenvovio.jgl;
	using java.util;
	using java.awt;
	using com.ms.wfc.core;
	using com.ms.wfc.io;
	using com.ms.wfc.ui;
	

	//-----application plugin: tangent block constraint-----

	/// <summary>
	/// Plugin for creating tangent constraints between pairs of curves.
	/// </summary>
	public class TangentBlockConstraintsPlugin : Constraints2DPlugin
	{
		/// <summary>
		/// Marker objects that select which hint string is shown; static, so every instance shares
		/// them.
		/// </summary>
		private static readonly InterestArea PICK_FIRST = new InterestArea();
		private static readonly InterestArea PICK_SECOND = new InterestArea();
		
		public override bool reInitialize()
		{
			base.reInitialize();
			setCurrentInterestArea(PICK_FIRST);
			return true;
		}

		public override System.String getDefaultCursorID()
		{
			return "TANGENT_CURSOR";
		}
		
		public override bool canApply()
		{
			return getEntities().size() == 2;
		}

		public override int getConstraintType()
		{
			return 256;
		}

		public override System.Object getSubstituteSelection(System.Object selectedObject)
		{
			// Any object that is not an IReferencePointUV gets no substitute.
			if (selectedObject is IReferencePointUV)
			{
				IReferencePointUV rp = (IReferencePointUV)selectedObject;
				// The sequence starts with the picked point, then gains every other reference
				// point found under the same screen location.
				Sequence seq = new com.fenvovio.jgl.Array(1, rp);
				BlockListener bl = getListener();
				// The UV point is mapped onto the display plane and then to screen pixels, so the
				// pick lookup tests the spot where the point is drawn.
				com.ms.wfc.ui.Point p = bl.getScreenPoint(getContext().getDisplayPlane().mapUVtoXYZ(rp.getPoint()));
				for (Enumeration pickData = bl.getSceneBuilder().findPickDataAtLocation(p.x, p.y).elements(); pickData.hasMoreElements(); )
				{
					System.Object o = pickData.nextElement();
					if (o is IReferencePointUV)
					{
						if (!rp.Equals(o))
						{
							seq.add(o);
						}
					}
				}
				// Points are searched in order, so a spline related to the picked point itself
				// wins over one related only to a coincident point; the first BSplineCurveUV
				// primitive found is returned.
				for (ForwardIterator e1 = seq.start(); !e1.atEnd(); )
				{
					IReferencePointUV point = (IReferencePointUV)e1.nextElement();
					Sequence primitives = getSession().findPrimitivesRelatedTo(point);
					for (ForwardIterator e2 = primitives.start(); !e2.atEnd(); )
					{
						IBlockPrimitive comp = (IBlockPrimitive)e2.nextElement();
						if (comp.getFigure() is BSplineCurveUV)
						{
							return comp;
						}
					}
				}
			}
			return null;
		}
		
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_TangentBlockConstraintsPlugin");
            getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(IReferencePointUV)), new TangentSelectionConnector(this, getContext().getCurrentSelection(), false));
		}
		
		public override void initHints()
		{
			base.initHints();
			BlockListener bl = getListener();
			bl.addHintString(PICK_FIRST, LString.getLocalizedString("DLG_TangentBlockConstraintsPlugin_1"));
			bl.addHintString(PICK_SECOND, LString.getLocalizedString("DLG_TangentBlockConstraintsPlugin_2"));
			setCurrentInterestArea(PICK_FIRST);
		}

		public override bool isValidSelection(System.Object entity, Sequence collection)
		{
			if (entity is IBlockPrimitive)
			{
				FigureUV fig = ((IBlockPrimitive)entity).getFigure();
				if (fig is LineUV || fig is CircleUV || fig is EllipseUV || fig is CircularArcUV || fig is EllipticalArcUV || fig is BSplineCurveUV)
				{
					// Two lines are refused as a pair; only the first collected entity is checked,
					// e.g. line then line is rejected, circle then line is accepted.
					if (!collection.isEmpty() && ((IBlockPrimitive)collection.at(0)).getFigure() is LineUV && fig is LineUV)
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		public override void terminate()
		{
            // Restores ordinary routing for reference points so that substitution stops when this
            // plugin ends.
            getContext().registerSelectionConnector(java.lang.Class.FromType(typeof(IReferencePointUV)), new SelectionConnector(getContext().getCurrentSelection(), false));
			base.terminate();
		}

		public override void updateHint()
		{
			setCurrentInterestArea(getEntities().size() == 0 ? PICK_FIRST : PICK_SECOND);
		}

		/// <summary>
		/// Selection connector that substitutes a spline for a picked reference point.
		/// </summary>
		public class TangentSelectionConnector : SelectionConnector
		{
			private TangentBlockConstraintsPlugin plugin;

			public override void routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				// The cast relies on this connector being registered only for IReferencePointUV.
				IReferencePointUV bd = (IReferencePointUV)instance;
				System.Object substitute = plugin.getSubstituteSelection(bd);
				// Without a spline to swap in, the picked point itself is selected.
				System.Object o = substitute != null ? substitute : bd;
				base.routeSelect(selection, o, clearFirst);
				// The helper point is updated with the object actually selected, which may be the
				// substituted spline.
				plugin.getContext().updateHelperPoint(selection, o, clearFirst);
			}

			public TangentSelectionConnector(TangentBlockConstraintsPlugin owner, Selection selection, bool clearFirst):base(selection, clearFirst)
			{
				plugin = owner;
			}
		}
	}
}
