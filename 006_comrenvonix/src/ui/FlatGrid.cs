/*
 * A grid that keeps its control ID in a LocalizableControlAggregate, always reports itself as
 * vertically resizable, and bolds an optional caption label while it has focus.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatGrid : com.renvonix.ui.grid.Grid, ILocalizableControl
    {
        [JavaFlags(41)]
        public class ClassInfo : com.renvonix.ui.grid.Grid.ClassInfo
        {
            /// <summary>
            /// Adds the control-ID property after the base grid's properties, so both are exposed.
            /// </summary>
            public override void getProperties(IProperties properties)
            {
                base.getProperties(properties);

                properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
            }
        }
        private readonly LocalizableControlAggregate aggregate;
        /// <summary>
        /// Optional: it stays null until setCaptionLabel is called, and both focus handlers check
        /// for null before changing the label.
        /// </summary>
        private FlatLabel captionLabel = null;
        public FlatGrid()
            : base()
        {
            this.aggregate = new LocalizableControlAggregate(this);
        }
        public virtual int getAttributes()
        {
            // A fixed value regardless of grid state: only ATTRIBUTE_CAN_RESIZE_VERTICAL, never
            // the container flag.
            int attributes = ILocalizableControl.ATTRIBUTE_CAN_RESIZE_VERTICAL;

            return attributes;
        }
        public virtual String getControlID()
        {
            String controlID = aggregate.getControlID();

            return controlID;
        }
        public virtual void setBackgroundPainter(PaintEventHandler handler) { }
        public virtual void setControlID(String controlID)
        {
            aggregate.setControlID(controlID);
        }
        public virtual void setCaptionLabel(FlatLabel captionLabel)
        {
            this.captionLabel = captionLabel;
        }
        [JavaFlags(4)]
        public override void onGotFocus(Event @event)
        {
            // The base focus handling runs first, then the label turns bold; onLostFocus reverses
            // this after its own base call.
            base.onGotFocus(@event);
            if (this.captionLabel != null)
            {
                (this.captionLabel).setBold(true);
            }
        }
        [JavaFlags(4)]
        public override void onLostFocus(Event @event)
        {
            base.onLostFocus(@event);
            if ((this.captionLabel != null))
            {
                (this.captionLabel).setBold(false);
            }
        }
    }
}
