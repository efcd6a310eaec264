/*
 * Builds frame adapters for geometry primitives: the constructor stores a canvas, listener and pen
 * width, and each newInstance call wraps the given source in an IPrimitiveXYZFrameAdapter drawn on
 * that canvas with that pen width.
 */
using System;
using System.Windows.Forms;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.server;
using com.renvonix.client;
using com.renvonix.design.sketchXYZ;
using com.ms.com;

namespace com.renvonix.design.app.sketchXYZ
{
    public partial class IPrimitiveXYZFrameSponsor : FactorySponsor
    {
        /// <summary>
        /// Pen width copied onto every adapter this sponsor creates.
        /// </summary>
        private int penWidth;
        private GeometryListener listener;
        private GeometryCanvas canvas;
        public override object newInstance(object source)
        {
            object frameAdapter;
            // The source must be an IPrimitiveXYZ; any other object makes this cast throw
            // InvalidCastException.
            frameAdapter = new IPrimitiveXYZFrameAdapter(this.canvas, (IPrimitiveXYZ)source);
            ((FrameAdapter)frameAdapter).setPenWidth(this.penWidth);
            return frameAdapter;
        }
    
    
        /// <summary>
        /// componentClass goes to the FactorySponsor base; the other arguments are kept for later
        /// newInstance calls.
        /// </summary>
        public IPrimitiveXYZFrameSponsor(GeometryCanvas canvas, GeometryListener listener, java.lang.Class componentClass, int penWidth) : 
                base(componentClass)
        {
            this.canvas = canvas;
            this.penWidth = penWidth;
            this.listener = listener;
        }
        [com.ms.vjsharp.cor.JavaFlags(0x408001)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        [com.ms.vjsharp.cor.JavaFlags(0x408005)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
