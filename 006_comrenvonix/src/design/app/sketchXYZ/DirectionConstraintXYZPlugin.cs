/*
 * Provides a constraint plugin that applies a fixed-direction constraint to line figures only.
 * reInitialize, initHints and updateHint each set the interest area back to PICK_FIRST, so within
 * this class the prompt stays on a single picking stage. canApply accepts only a non-empty
 * selection in which every entity is a figure primitive wrapping a LineXYZ. isValidRollover
 * highlights nothing but line figures before deferring to the base check, while isValidSelection
 * accepts whatever the user clicks.
 */
using System;

using com.ms.vjsharp.cor;

using com.renvonix.dcm;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.design.app.sketchXYZ
{
	
	public class DirectionConstraintXYZPlugin:ConstraintXYZPlugin
	{
		/// <summary>
		/// Single interest area used by this plugin; it is static, so all instances share it, and
		/// it also serves as the key for the hint string registered in initHints.
		/// </summary>
		private static readonly InterestArea PICK_FIRST = new InterestArea();
		
		public override bool reInitialize()
		{
			base.reInitialize();
			setCurrentInterestArea(PICK_FIRST);
			return true;
		}

		[JavaFlags(0)]
		public override System.String getDefaultCursorID()
		{
			return "FIXED_DIRECTION_CURSOR";
		}

		[JavaFlags(4)]
		public override bool canApply()
		{
			com.fenvovio.jgl.Sequence entities = getEntities();
			// An empty selection yields false, so the constraint cannot be applied with nothing
			// picked.
			bool hasEntities = (entities.size() > 0?1:0) != 0;
			bool result;
			if (!hasEntities)
			{
				result = false;
			}
			else
			{
				bool allLines = true;
				// The iterator moves only through nextElement, and the loop breaks at the first
				// entity that fails, leaving allLines false.
				for (com.fenvovio.jgl.ForwardIterator forwardIterator = entities.start(); !forwardIterator.atEnd(); )
				{
					System.Object entity = forwardIterator.nextElement();
					// Any entity that is not a figure primitive, such as a point, rejects the
					// whole selection.
					if (!(entity is IFigurePrimitiveXYZ))
					{
						allLines = false;
						break;
					}
					IFigurePrimitiveXYZ iFigurePrimitiveXYZ = (IFigurePrimitiveXYZ) entity;
					FigureXYZ figure = iFigurePrimitiveXYZ.getFigure();
					if (!(figure is LineXYZ))
					{
						allLines = false;
						break;
					}
				}
				result = allLines;
			}
			return result;
		}

		[JavaFlags(4)]
		public override int getConstraintType()
		{
			return 16777216;
		}

		[JavaFlags(4)]
		public override void  initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_DirectionConstraintsPlugin");
		}

		[JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			SketchXYZListener sketchXYZListener = getListener();
			sketchXYZListener.addHintString(PICK_FIRST, com.renvonix.executive.locale.LString.getLocalizedString("DLG_FixedBlockConstraintsPlugin_1"));
			setCurrentInterestArea(PICK_FIRST);
		}

		[JavaFlags(4)]
		public override bool isValidRollover(System.Object entity)
		{
			bool result;
			// Entities that are not figure primitives skip this test and fall through to the type
			// checks below.
			if (entity is IFigurePrimitiveXYZ)
			{
				IFigurePrimitiveXYZ ifigurePrimitiveXYZ = (IFigurePrimitiveXYZ) entity;
				FigureXYZ figure = ifigurePrimitiveXYZ.getFigure();
				if (!(figure is LineXYZ))
				{
					result = false;
					return result;
				}
			}
			if (entity is ApplicationPointXYZ)
			{
				result = false;
				return result;
			}
			if (entity is SketchBlockPrimitive)
			{
				result = false;
				return result;
			}
			if (entity is PlaneInstance)
			{
				result = false;
				return result;
			}
			result = base.isValidRollover(entity);
			return result;
		}

		[JavaFlags(4)]
		public override bool isValidSelection(System.Object entity, com.fenvovio.jgl.Sequence collection)
		{
			// Every click is accepted here; filtering happens earlier in isValidRollover and later
			// in canApply.
			return true;
		}

		[JavaFlags(4)]
		public override void updateHint()
		{
			setCurrentInterestArea(PICK_FIRST);
		}
	}
}
