/*
 * Shows a measurement as cursor text on the active canvas while the user selects and rolls over
 * topology. onActivate builds a MeasurementConsort from the context's angle and distance formats,
 * registers one MeasurementObserver on the current selection and one on the rollover, and swaps in
 * the measurement cursor. onDeactivate removes both observers, restores the previous cursor and
 * drops the consort. A click selects whatever is rolled over at the click point.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.topology;
using com.renvonix.engineering.ui;
using System.ComponentModel;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using obj = System.Object;
namespace com.renvonix.design.app
{
    public sealed class MeasurementListener : DesignListener
    {
        
        /// <summary>
        /// Watches the current selection and calls setTarget with reset true.
        /// </summary>
        private SelectionObserver srcMeasurementObserver;
        
        /// <summary>
        /// Watches the rollover and calls setTarget with reset false.
        /// </summary>
        private SelectionObserver dstMeasurementObserver;
        
        /// <summary>
        /// Exists only between onActivate and onDeactivate.
        /// </summary>
        private MeasurementConsort measurementConsort;
        
        private Cursor previousCursor;

        public MeasurementListener(DesignSceneViewer viewer)
            : base(viewer, "ACTION_MeasurementListener")
        {
            srcMeasurementObserver = new MeasurementListener.MeasurementObserver(this, true);
            dstMeasurementObserver = new MeasurementListener.MeasurementObserver(this, false);
            activate();
        }

        public override bool isStackable()
        {
            bool stackable;
            // The listener may be stacked.
            stackable = true;
            return stackable;
        }

        [JavaFlags(4)]
        public override bool executePopupMenuCommand(int currentX, int currentY)
        {
            bool executed;
            // Popup commands are never executed here.
            executed = false;
            return executed;
        }

        [JavaFlags(4)]
        public override void executeClickCommand(int currentX, int currentY)
        {
            // Refreshes the rollover at the click point first, so the selection uses the element
            // under the click.
            updateRollover(currentX, currentY);
            DesignContext context = getContext();
            context.select(context.getRollover(), true);
        }

        [JavaFlags(4)]
        public override Cursor getCurrentCursor()
        {
            Cursor cursor;
            cursor = (Cursor)LImage.getLocalizedImage("MEASUREMENT_CURSOR");
            return cursor;
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
            DesignContext context = getContext();
            MeasurementFormat distanceFormat = context.getDistanceFactory().newFormat();
            // Distances are scaled by the reciprocal of the design's scaling: a scaling of 4 gives
            // a factor of 0.25.
            double conversionFactor = 1d / context.getCurrentDesign().getTransform().scalingComponent();
            distanceFormat.setConversionFactor(conversionFactor);
            measurementConsort = new MeasurementConsort(context.getAngleFactory().newFormat(), distanceFormat);
            context.addCurrentSelectionObserver(srcMeasurementObserver);
            context.addRolloverObserver(dstMeasurementObserver);
            RolloverHelper rolloverHelper = getViewer().getRolloverHelper();
            // The cursor in place before activation is saved, and onDeactivate puts it back.
            previousCursor = rolloverHelper.getDefaultCursor();
            rolloverHelper.setDefaultCursor(getCurrentCursor());
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            getViewer().getRolloverHelper().setDefaultCursor(previousCursor);
            DesignContext context = getContext();
            context.removeCurrentSelectionObserver(srcMeasurementObserver);
            context.removeRolloverObserver(dstMeasurementObserver);
            // onDeactivate does not call base.onDeactivate.
            measurementConsort = null;
        }
        [InnerAttribute]
        [JavaFlags(34)]
        private class MeasurementObserver : SelectionObserver
        {
            /// <summary>
            /// Passed to setTarget on every notification; it is fixed per observer at construction.
            /// </summary>
            [JavaFlags(16)]
            public readonly bool reset;
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private MeasurementListener listener;

            [JavaFlags(0)]
            public MeasurementObserver(MeasurementListener listener, bool reset)
            {
                this.listener = listener;
                if (listener == null)
                {
                    ObjectImpl.getClass(listener);
                }
                this.reset = reset;
            }

            public override void updateSelectionObserver(Selection selection, obj argument)
            {
                // A selection without a topology instance sends a null topology and transform to
                // setTarget.
                ITopologyObject topology = null;
                TransformXYZ transform = null;
                obj element = selection.getFirstSelectedElement();
                if (element is TopologyInstance)
                {
                    TopologyInstance instance = (TopologyInstance)(element);
                    topology = instance.getTopology();
                    transform = instance.getTransform();
                }
                // Cursor text changes only when setTarget reports a change; a null measurement
                // shows empty text, otherwise one line with units as set in the unit options.
                if (listener.measurementConsort.setTarget(topology, transform, reset))
                {
                    Measurement measurement = listener.measurementConsort.getMeasurement();
                    bool showUnits = listener.getContext().getUnitOptions().getDefaultShowDimensionUnits();
                    listener.getViewer().getActiveCanvas().setCursorText(measurement != null ? measurement.getLineString(showUnits) : "");
                }
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override obj MemberwiseClone()
            {
                ObjectImpl.clone(this);
                obj clone;
                clone = base.MemberwiseClone();
                return clone;
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                String text;
                text = ObjectImpl.jloToString(this);
                return text;
            }
        }
    }
}
