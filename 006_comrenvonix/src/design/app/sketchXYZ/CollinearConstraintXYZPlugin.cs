/*
 * Configures the shared constraint picker for a collinear constraint between straight sketch
 * lines. Rollover filtering first rejects faces, planes, closed edges, points, vertices, and
 * sketch blocks holding arcs, B-splines or closed figures, then defers to the base test. Only
 * primitives whose figure is a LineXYZ are accepted as picks. Three interest areas carry the
 * hints, and updateHint switches between them by the number of picked entities. The base class
 * applies the constraint once two entities are held and the last pick was valid.
 */
using System;

namespace com.renvonix.design.app.sketchXYZ
{
	public class CollinearConstraintXYZPlugin : ConstraintXYZPlugin
	{
		
		/// <summary>
		/// Identity keys for the three pick hints registered in initHints; this private PICK_SECOND
		/// hides the public one in the base class.
		/// </summary>
		private static readonly com.renvonix.utils.InterestArea PICK_FIRST = new com.renvonix.utils.InterestArea();
		private static readonly com.renvonix.utils.InterestArea PICK_SECOND = new com.renvonix.utils.InterestArea();
		private static readonly com.renvonix.utils.InterestArea PICK_NEXT = new com.renvonix.utils.InterestArea();

		public override bool reInitialize()
		{
			base.reInitialize();
			setCurrentInterestArea(PICK_FIRST);
			return true;
		}

		
		public override System.String getDefaultCursorID()
		{
			return "COLLINEAR_CURSOR";
		}

		
		public override bool  canApply()
		{
			if (getEntities().size() >= 2)
				return true;
			else
				return false;
		}

		
		/// <summary>
		/// Takes the two most recently picked entities and needs at least two, which canApply
		/// checks; for example, picks [L1, L2, L3] give size 3 and return [L2, L3].
		/// </summary>
		public override com.fenvovio.jgl.Sequence getConstrainingEntities()
		{
			int size = getEntities().size();
			com.fenvovio.jgl.Sequence constrainingEntities = new com.fenvovio.jgl.Array();
			constrainingEntities.add(getEntities().at(size - 2));
			constrainingEntities.add(getEntities().at(size - 1));
			return constrainingEntities;
		}

		
		public override int getConstraintType()
		{
			// A single-bit type code, 1 << 25 = 33554432, which applyConstraint hands to the
			// mediator in place of the base value 8.
			return 1 << 25;
		}
		
		
		public override void  initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_CollinearBlockConstraintsPlugin");
		}

		
		public override void  initHints()
		{
			base.initHints();
			SketchXYZListener listener = getListener();
			listener.addHintString(PICK_FIRST, com.renvonix.executive.locale.LString.getLocalizedString("DLG_CollinearBlockConstraintsPlugin_1"));
			listener.addHintString(PICK_SECOND, com.renvonix.executive.locale.LString.getLocalizedString("DLG_CollinearBlockConstraintsPlugin_2"));
			listener.addHintString(PICK_NEXT, com.renvonix.executive.locale.LString.getLocalizedString("DLG_CollinearBlockConstraintsPlugin_3"));
			setCurrentInterestArea(PICK_FIRST);
		}

		
		public override bool  isValidRollover(System.Object entity)
		{
			if (entity is com.renvonix.design.client.FaceInstance)
				return false;
			if (entity is com.renvonix.design.client.PlaneInstance)
				return false;
			if (entity is com.renvonix.design.client.EdgeInstance && ((com.renvonix.design.client.EdgeInstance) entity).getEdge().isClosed())
				return false;
			if (entity is com.renvonix.design.client.PointInstance || entity is com.renvonix.design.client.VertexInstance)
				return false;
			if (entity is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)
			{
				com.renvonix.geometry.FigureUV fig = ((com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive) entity).primitive.getFigure();
				if (fig is com.renvonix.geometry.CircularArcUV || fig is com.renvonix.geometry.BSplineCurveUV || fig.isClosed())
				    return false;
			}
			return base.isValidRollover(entity);
		}

		
		public override bool  isValidSelection(System.Object entity, com.fenvovio.jgl.Sequence collection)
		{
			if (entity is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ && (((com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) entity).getFigure() is com.renvonix.geometry.LineXYZ))
				return true;
			return false;
		}

		
		public override bool  mustUseContinuousMode()
		{
			return true;
		}

		
		public override void  updateHint()
		{
			// Zero picks select the first hint, one pick the second, and two or more the third;
			// setCurrentInterestArea also forwards the choice to the listener.
			switch (getEntities().size())
			{
				
				case 0: 
					setCurrentInterestArea(PICK_FIRST);
					break;
				
				case 1: 
					setCurrentInterestArea(PICK_SECOND);
					break;
				
				default: 
					setCurrentInterestArea(PICK_NEXT);
					break;
				
			}
		}
	}
}
