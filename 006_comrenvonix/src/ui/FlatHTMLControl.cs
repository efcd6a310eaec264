/*
 * An HTML control that keeps a control ID in a LocalizableControlAggregate and reports itself as
 * vertically resizable; setBackgroundPainter ignores its handler.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.html;

namespace com.renvonix.ui
{
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatHTMLControl : HTMLControl, ILocalizableControl
    {
        [JavaFlags(41)]
        public class ClassInfo : HTMLControl.ClassInfo
        {
            /// <summary>
            /// Adds the control-ID property to the base HTMLControl property list.
            /// </summary>
            public override void getProperties(IProperties properties)
            {
                base.getProperties(properties);

                properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
            }
        }
        private readonly LocalizableControlAggregate aggregate;
        public FlatHTMLControl()
            : base()
        {
            // The aggregate is created here and never replaced, since the field is readonly;
            // getControlID and setControlID both delegate to it.
            this.aggregate = new LocalizableControlAggregate(this);
        }
        public virtual int getAttributes()
        {
            // A constant: this control never reports the container flag, only vertical resizing.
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
    }
}
