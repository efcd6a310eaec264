/*
 * Lets the user pick block primitives whose figure is a circle or circular arc, and reports
 * constraint type 8 once exactly two are held. Two shared interest areas act as selection steps.
 * initHints attaches a localized hint to each step, and updateHint switches between them by how
 * many entities have been picked so far.
 */
using System.ComponentModel;
using System.Windows.Forms;
using com.fenvovio.jgl;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.com;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using com.renvonix;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
     public class CoradialBlockConstraintsPlugin : Constraints2DPlugin
     {
        /// <summary>
        /// Static and shared by every instance; these objects are used here only as keys for hint
        /// strings and as the current selection step.
        /// </summary>
        private static readonly InterestArea PICK_FIRST = new InterestArea();
        private static readonly InterestArea PICK_SECOND = new InterestArea();

        public override bool reInitialize()
        {
          base.reInitialize();
          // A reset always returns to the first pick step, whatever step was active before.
          base.setCurrentInterestArea(PICK_FIRST);
          return true;
        }

        [JavaFlags(0)]
        public override string getDefaultCursorID()
        {
          return "CORADIAL_CURSOR";
        }

        [JavaFlags(4)]
        public override bool canApply()
        {
          // True only for exactly two entities: with zero, one, or three or more picked, the
          // constraint cannot be applied.
          return 2 == this.getEntities().size()? true : false;
        }

        [JavaFlags(4)]
        public override int getConstraintType()
        {
          return 8;
        }

        [JavaFlags(4)]
        public override void initialize(BlockListener listener)
        {
          // The action name passed here is paired with the listener in the base initialization.
          base.initialize(listener, "ACTION_CoradialBlockConstraintsPlugin");
        }

        [JavaFlags(4)]
        public override void initHints()
        {
          base.initHints();
          BlockListener listener = this.getListener();
          listener.addHintString(CoradialBlockConstraintsPlugin.PICK_FIRST, com.renvonix.executive.locale.LString.getLocalizedString("DLG_CoradialBlockConstraintsPlugin_1"));
          listener.addHintString(CoradialBlockConstraintsPlugin.PICK_SECOND, com.renvonix.executive.locale.LString.getLocalizedString("DLG_CoradialBlockConstraintsPlugin_2"));
          // Hints must be registered before the step is set, so the listener already has text for
          // PICK_FIRST.
          base.setCurrentInterestArea(CoradialBlockConstraintsPlugin.PICK_FIRST);
        }

        [JavaFlags(4)]
        public override bool isValidSelection(object entity, Sequence collection)
        {
          // Anything that is not a block primitive is rejected outright, as is a primitive whose
          // figure is neither a full circle nor a circular arc.
          if (entity is IBlockPrimitive)
          {
            FigureUV figure = ((IBlockPrimitive)entity).getFigure();
            if (figure is CircleUV || figure is CircularArcUV)
              return true;
          }
          return false;
        }

        [JavaFlags(4)]
        public override void updateHint()
        {
          // With zero picks the first hint shows; any count above zero, including two, keeps the
          // second hint.
          if (this.getEntities().size() == 0)
            base.setCurrentInterestArea(CoradialBlockConstraintsPlugin.PICK_FIRST);
          else
            base.setCurrentInterestArea(CoradialBlockConstraintsPlugin.PICK_SECOND);
        }
    }
}
