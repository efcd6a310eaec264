/*
 * A group box that keeps its control ID in a LocalizableControlAggregate, reports itself as a
 * resizable container, and lets a caller draw its background. setBackgroundPainter stores a
 * handler that wndProc invokes after each WM_ERASEBKGND. setEnabled pushes the enabled state down
 * to the box's direct child controls.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatGroupBox : GroupBox, ILocalizableControl
    {
        [JavaFlags(41)]
        public class ClassInfo : GroupBox.ClassInfo
        {
            public override void getProperties(IProperties properties)
            {
                base.getProperties(properties);

                properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
            }
        }
        private const int WM_ERASEBKGND = 0x0014;
        private readonly LocalizableControlAggregate aggregate;
        private PaintEventHandler backgroundPainterHandler = null;
        public FlatGroupBox()
            : base()
        {
		    this.aggregate = new LocalizableControlAggregate(this);
        }
        public virtual int getAttributes()
        {
            // The two flags are combined by bitwise OR, so callers can test each bit separately.
            int attributes = (ILocalizableControl.ATTRIBUTE_IS_CONTAINER | ILocalizableControl.ATTRIBUTE_CAN_RESIZE_VERTICAL);

            return attributes;
        }
        public virtual String getControlID()
        {
            String controlID = aggregate.getControlID();

            return controlID;
        }
        public virtual void setBackgroundPainter(PaintEventHandler handler)
        {
            this.backgroundPainterHandler = handler;
        }
        public virtual void setControlID(String controlID)
        {
            aggregate.setControlID(controlID);
        }
        public override void setEnabled(bool enabled) 
        {
            base.setEnabled(enabled);
            // Only direct children are set here; a child that is itself a FlatGroupBox passes the
            // state on through this same override.
            for (int i = 0; i < getControlCount(); i++) 
            {
                this.getControl(i).setEnabled(enabled);
            }
            // Repaints the box so its new enabled state shows.
            invalidate();
        }
        [JavaFlags(4)]
        public override void wndProc(Message message)
        {
            // The base processes the message first, so the painter draws over whatever the default
            // erase left.
            base.wndProc(message);
            switch (message.msg)
            {
                case WM_ERASEBKGND:
                    if (this.backgroundPainterHandler != null)
                    {
                        Graphics graphics = this.createGraphics();
                        // The finally block disposes the graphics even if the painter throws.
                        try 
                        {
                            backgroundPainterHandler.invoke(this, new PaintEvent(graphics, this.getClientRect()));
                        }
                        finally 
                        {
                            graphics.dispose();
                        }
                    }
                    break;
            }
        }
    }
}
