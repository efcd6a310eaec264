/*
 * Provides the interactive tool that applies a parallel constraint between picked sketch entities.
 * isValidRollover decides what highlights under the pointer, rejecting points, vertices, curved
 * edges and faces, B-splines and closed or arc sketch figures, and isValidSelection accepts only
 * line, plane-figure and B-spline figure primitives. updateHint steps through three prompts as the
 * entity count grows. Once two entities are held, canApply allows the constraint and
 * getConstrainingEntities supplies the two most recent picks.
 */
using System;

using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.design.app.sketchXYZ
{
	public class ParallelConstraintXYZPlugin : ConstraintXYZPlugin
	{
		/// <summary>
		/// Three prompt states told apart by object identity; the static constructor creates them
		/// and initHints binds each to its localized hint text.
		/// </summary>
		private static readonly InterestArea PICK_FIRST;
		private static readonly InterestArea PICK_SECOND;
		private static readonly InterestArea PICK_NEXT;

		public override bool reInitialize()
		{
			base.reInitialize();
			this.setCurrentInterestArea(ParallelConstraintXYZPlugin.PICK_FIRST);
			return true;
		}

		public override string getDefaultCursorID()
		{
			return "PARALLEL_CURSOR";
		}

		public override bool canApply()
		{
			bool result;
			// Two or more picks are enough; any number above two is allowed because only the last
			// two are used.
			if (this.getEntities().size() >= 2)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override Sequence getConstrainingEntities()
		{
			// Pairs the two most recent picks: with entities [a, b, c], entityCount is 3 and the
			// result is [b, c] from indices 1 and 2.
			int entityCount = this.getEntities().size();
			Sequence sequence = new com.fenvovio.jgl.Array();
			sequence.add(this.getEntities().at(entityCount - 2));
			sequence.add(this.getEntities().at(entityCount - 1));
			return sequence;
		}

		public override int getConstraintType()
		{
			return 16;
		}

		public override int getSelectionFilter()
		{
			// Extends the base filter with two extra flag values rather than replacing it.
			return base.getSelectionFilter() | 32 | 131458;
		}

		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_ParallelBlockConstraintsPlugin");
		}

		public override void initHints()
		{
			base.initHints();
			SketchXYZListener listener = this.getListener();
			listener.addHintString(ParallelConstraintXYZPlugin.PICK_FIRST, LString.getLocalizedString("DLG_ParallelBlockConstraintsPlugin_1"));
			listener.addHintString(ParallelConstraintXYZPlugin.PICK_SECOND, LString.getLocalizedString("DLG_ParallelBlockConstraintsPlugin_2"));
			listener.addHintString(ParallelConstraintXYZPlugin.PICK_NEXT, LString.getLocalizedString("DLG_ParallelBlockConstraintsPlugin_3"));
			this.setCurrentInterestArea(ParallelConstraintXYZPlugin.PICK_FIRST);
		}

		public override bool isValidRollover(object entity)
		{
			bool result;
			// Each branch rejects one kind of entity outright; only entities that pass all of
			// them, and sketch block primitives with an open non-arc, non-B-spline figure, reach
			// the base check.
			if (entity is IFigurePrimitiveXYZ && ((IFigurePrimitiveXYZ)entity).getFigure() is BSplineCurveXYZ)
			{
				result = false;
			}
			else if (entity is VertexInstance || entity is PointInstance)
			{
				result = false;
			}
			else if (entity is EdgeInstance && !((EdgeInstance)entity).getEdge().isStraight())
			{
				result = false;
			}
			else if (entity is FaceInstance && (((FaceInstance)entity).getFace().isConical() || ((FaceInstance)entity).getFace().isCylindrical() || ((FaceInstance)entity).getFace().isSpherical()))
			{
				result = false;
			}
			else if (entity is SketchBlockPrimitive)
			{
				FigureUV figure2 = ((SketchBlockPrimitive)entity).primitive.getFigure();
				if (figure2 is CircularArcUV || figure2 is BSplineCurveUV || figure2.isClosed())
				{
					result = false;
				}
				else
				{
					result = base.isValidRollover(entity);
				}
			}
			else
			{
				result = base.isValidRollover(entity);
			}
			return result;
		}

		public override bool isValidSelection(object entity, Sequence collection)
		{
			bool result;
			// The collection argument is ignored; only the entity's figure type decides, and
			// anything that is not a figure primitive returns false.
			if (entity is IFigurePrimitiveXYZ)
			{
				FigureXYZ figure = ((IFigurePrimitiveXYZ)entity).getFigure();
				if (figure is LineXYZ || figure is PlaneFigureXYZ || figure is BSplineCurveXYZ)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		public override bool mustUseContinuousMode()
		{
			return true;
		}

		public override void updateHint()
		{
			// Prompt follows the count: 0 picks shows PICK_FIRST, 1 shows PICK_SECOND, and 2 or
			// more shows PICK_NEXT.
			switch (this.getEntities().size())
			{
				case 0:
				{
					this.setCurrentInterestArea(ParallelConstraintXYZPlugin.PICK_FIRST);
					break;
				}
				case 1:
				{
					this.setCurrentInterestArea(ParallelConstraintXYZPlugin.PICK_SECOND);
					break;
				}
				default:
				{
					this.setCurrentInterestArea(ParallelConstraintXYZPlugin.PICK_NEXT);
					break;
				}
			}
		}

		static ParallelConstraintXYZPlugin()
		{
			ParallelConstraintXYZPlugin.PICK_FIRST = new InterestArea();
			ParallelConstraintXYZPlugin.PICK_SECOND = new InterestArea();
			ParallelConstraintXYZPlugin.PICK_NEXT = new InterestArea();
		}

		public ParallelConstraintXYZPlugin()
		{
		}
	}
}
