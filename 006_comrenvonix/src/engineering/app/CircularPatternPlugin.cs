/*
 * Drives the circular pattern tool in the graphics view. initialize gets the context's
 * CircularPatternMediator, activates it and attaches a CircularPatternPluginHelper. After that,
 * each mediator change updates the pick mode, the preview and the hint shown through the listener.
 * When the mediator becomes inactive, the helper hands control back to the listener's default
 * plugin. terminate removes the helper from the mediator and then cancels the mediator.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app{
    public class CircularPatternPlugin : SelectionPlugin
    {
        /// <summary>
        /// The plugin's own interest areas, used as hint keys. They are chosen by matching the
        /// mediator's interest areas of the same names.
        /// </summary>
        public static readonly InterestArea SET_PRIMITIVE_LIST = new InterestArea("PRIMITIVE-LIST");
        public static readonly InterestArea SET_ANGLE_EDIT = new InterestArea("Angle-Edit");
        public static readonly InterestArea NUMBER_EDIT = new InterestArea("Number-Edit");
        public static readonly InterestArea ROTATIONCENTER = new InterestArea("ROTATIONCENTER");

        // callback handler
        public class CircularPatternPluginHelper : MediatorObserver
        {
            private CircularPatternPlugin localCircularPatternPluginRef;
            /// <summary>
            /// Neither target nor argument is read; all state comes from the plugin's mediator.
            /// </summary>
            public override void updateMediatorObserver(Mediator target, Object argument)
            {
                if (!(localCircularPatternPluginRef.mediator.isActive()))
                    localCircularPatternPluginRef.getListener().setDefaultPlugin();
                else
                {
                    // Pick-start mode is on only while there are no primitives and no rotation
                    // center.
                    localCircularPatternPluginRef.setPickStartMode((localCircularPatternPluginRef.mediator.getPrimitives().isEmpty()) &&
                        (localCircularPatternPluginRef.mediator.getRotationCenter() == null));

                    // A preview is drawn only for a valid block; otherwise any earlier preview is
                    // cleared.
                    if (localCircularPatternPluginRef.mediator.isBlockValid())
                    {
                        FigureUV figures = localCircularPatternPluginRef.mediator.getPatternFigures();
                        localCircularPatternPluginRef.getListener().updatePreview(figures);
                    }
                    else
                        localCircularPatternPluginRef.getListener().clearPreview();

                    InterestArea interest = localCircularPatternPluginRef.mediator.getCurrentInterestArea();
                    // The areas are compared by reference. An area other than these four leaves
                    // the hint as it was.
                    if (interest == CircularPatternMediator.SET_PRIMITIVE_LIST) 
                        localCircularPatternPluginRef.getListener().updateHint(SET_PRIMITIVE_LIST);
                    else if (interest == CircularPatternMediator.SET_ANGLE_EDIT)
                        localCircularPatternPluginRef.getListener().updateHint(SET_ANGLE_EDIT);
                    else if (interest == CircularPatternMediator.NUMBER_EDIT)
                        localCircularPatternPluginRef.getListener().updateHint(NUMBER_EDIT);
                    else if (interest == CircularPatternMediator.ROTATIONCENTER)
                        localCircularPatternPluginRef.getListener().updateHint(ROTATIONCENTER);
                    
                }
            }

            /// <summary>
            /// terminate later removes this helper from the mediator with deleteObserver.
            /// </summary>
            public CircularPatternPluginHelper(CircularPatternPlugin paramref, Mediator dummy0)
                : base(dummy0)
            {
                localCircularPatternPluginRef = paramref;
            }
        }


        PlaneXYZ sketchPlane;
        CircularPatternMediator mediator;
        MediatorObserver helper;
        /// <summary>
        /// Lets several primitives be picked for one pattern.
        /// </summary>
        public override bool getMultiSelect()
        {
            return true;
        }

        public override String getDefaultCursorID()
        {
            return "CIRCULARPATTERN_CURSOR";
        }



        public override void initialize(BlockListener listener)
        {
            // The base initialization runs before initMediator and before the display plane is
            // read from the context.
            base.initialize(listener, "ACTION_CircularPatternPlugin");
            initMediator();

            this.sketchPlane = this.getContext().getDisplayPlane();
        }


        /// <summary>
        /// Registers one localized hint for each interest area and starts with the primitive-list
        /// hint.
        /// </summary>
        public override void initHints()
        {
            BlockListener listener = getListener();
            listener.addHintString(SET_PRIMITIVE_LIST, LString.getLocalizedString("DLG_CircularPatternPlugin_993"));
            listener.addHintString(SET_ANGLE_EDIT, LString.getLocalizedString("DLG_CircularPatternPlugin_994"));
            listener.addHintString(NUMBER_EDIT, LString.getLocalizedString("DLG_CircularPatternPlugin_995"));
            listener.addHintString(ROTATIONCENTER, LString.getLocalizedString("DLG_CircularPatternPlugin_996"));
            listener.updateHint(SET_PRIMITIVE_LIST);
        }



        public override void terminate()
        {
            // The observer is detached before cancel, so the helper does not react to the mediator
            // changes made by the cancel.
            this.mediator.deleteObserver(this.helper);
            this.mediator.cancel();
            base.terminate();
        }




        /// <summary>
        /// Cursor tests
        /// </summary>
        public override String updateCursorHint(PointUV location)
        {
            // This tool shows no cursor hint text.
            return null;
        }

        /// <summary>
        /// While the mouse moves, only the primitive-list and rotation-center areas keep their
        /// hints. The angle and number areas show the UNSPECIFIED hint.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            if (this.mediator.getCurrentInterestArea() == CircularPatternMediator.SET_PRIMITIVE_LIST)
                this.getListener().updateHint(SET_PRIMITIVE_LIST);
            else if (this.mediator.getCurrentInterestArea() == CircularPatternMediator.ROTATIONCENTER)
                this.getListener().updateHint(ROTATIONCENTER);
            else
                this.getListener().updateHint(Mediator.UNSPECIFIED);

        }


        private void initMediator()
        {
            this.mediator = this.getContext().getCircularPatternMediator();
            // The mediator is activated before the helper is built, so the helper's isActive test
            // does not send the listener straight back to the default plugin.
            this.mediator.activate();
            this.helper = new CircularPatternPluginHelper(this, this.mediator);
        }

    }
}
