/*
 * Drives the tool that applies a fixed constraint to picked sketch entities. It has one pick step:
 * reInitialize, initHints and updateHint all return the plugin to PICK_FIRST. Every selection is
 * accepted, rollover highlighting leaves out sketch block primitives and plane instances, and the
 * constraint can be applied once at least one entity is picked.
 */
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.fenvovio.jgl;

namespace com.renvonix.design.app.sketchXYZ
{
	public class FixedConstraintXYZPlugin : ConstraintXYZPlugin
	{
		private static readonly InterestArea PICK_FIRST = new InterestArea();

		public override bool reInitialize()
		{
			base.reInitialize();
			base.setCurrentInterestArea(FixedConstraintXYZPlugin.PICK_FIRST);
			return true;
		}

		[JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			return "FIXED_CURSOR";
		}

		[JavaFlags(4)]
		public override bool canApply()
		{
			bool hasEntities = this.getEntities().size() > 0;
			return hasEntities;
		}

		/// <summary>
		/// Supplies the constraint type code that the base constraint plugin applies.
		/// </summary>
		[JavaFlags(4)]
		public override int getConstraintType()
		{
			return 2097152;
		}

		[JavaFlags(4)]
		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_FixedBlockConstraintsPlugin");
		}

		[JavaFlags(4)]
		public override void initHints()
		{
			base.initHints();
			SketchXYZListener listener = this.getListener();
			listener.@addHintString(FixedConstraintXYZPlugin.PICK_FIRST, LString.getLocalizedString("DLG_FixedBlockConstraintsPlugin_1"));
			base.setCurrentInterestArea(FixedConstraintXYZPlugin.PICK_FIRST);
		}

		[JavaFlags(4)]
		public override bool isValidSelection(object entity, Sequence collection)
		{
			return true;
		}

		[JavaFlags(4)]
		public override bool isValidRollover(object entity)
		{
			bool result;
			bool isBlockPrimitive = entity is SketchBlockPrimitive;
			if (isBlockPrimitive)
			{
				result = false;
			}
			else
			{
				bool isPlane = entity is PlaneInstance;
				if (isPlane)
				{
					result = false;
				}
				else
				{
					result = base.isValidRollover(entity);
				}
			}
			return result;
		}

		[JavaFlags(4)]
		public override void updateHint()
		{
			base.setCurrentInterestArea(FixedConstraintXYZPlugin.PICK_FIRST);
		}
	}
}
