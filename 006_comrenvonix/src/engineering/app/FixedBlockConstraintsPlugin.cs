using System;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Sketch tool that fixes every picked entity; any entity is accepted and one pick area is used
	/// throughout.
	/// </summary>
	public class FixedBlockConstraintsPlugin : Constraints2DPlugin
	{
		public override bool reInitialize()
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.reInitialize
			/// Initialize the Plugin for a second use
			/// </summary>
			base.reInitialize();
			// Resetting to the single pick area lets the tool start over when reused.
			this.setCurrentInterestArea(FixedBlockConstraintsPlugin.PICK_FIRST);
			return true;
		}
		public override string getDefaultCursorID()
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.getDefaultCursorID
			/// Returns the Cursor to set when the InterestArea has no entities selected.
			/// </summary>
			return "FIXED_CURSOR";
		}
		public override bool canApply()
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.canApply
			/// Indicates whether there are enough entities to constrain.
			/// </summary>
			bool rc = false;
			// One selected entity is enough to apply.
			rc = this.getEntities().size() > 0;
			return rc;
		}
		public override int getConstraintType()
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.getConstraintType
			/// Returns the constraint type
			/// </summary>
			return 8192;
		}
		public override void initialize(BlockListener listener)
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.initialize
			/// Initialize the ConstraintsPlugin
			/// </summary>
			base.initialize(listener, "ACTION_FixedBlockConstraintsPlugin");
		}
		public override void initHints()
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.initHints
			/// Initiialize the set of hints
			/// </summary>
			base.initHints();
			BlockListener listener = this.getListener();
			listener.addHintString(FixedBlockConstraintsPlugin.PICK_FIRST, LString.getLocalizedString("DLG_FixedBlockConstraintsPlugin_1"));
			// Set after the hint is registered so the first hint shown is the pick prompt.
			this.setCurrentInterestArea(FixedBlockConstraintsPlugin.PICK_FIRST);
		}
		public override bool isValidSelection(Object entity, Sequence collection)
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.isValidSelection
			/// returns true if an entity can be selected.
			/// </summary>
			return true;
		}
		public override void updateHint()
		{
			/// <summary>
			/// FixedBlockConstraintsPlugin.updateHint
			/// Updates the hint given the current state of the plugin.
			/// </summary>
			this.setCurrentInterestArea(FixedBlockConstraintsPlugin.PICK_FIRST);
		}
		public FixedBlockConstraintsPlugin()
		{
		}
		/// <summary>
		/// The single pick area is shared by all instances of the plugin.
		/// </summary>
		static FixedBlockConstraintsPlugin()
		{
			FixedBlockConstraintsPlugin.PICK_FIRST = new  InterestArea();
		}
		private static readonly  InterestArea PICK_FIRST;
	}
}
