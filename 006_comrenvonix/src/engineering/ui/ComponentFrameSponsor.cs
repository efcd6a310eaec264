/*
 * Factory sponsor that makes a ComponentFrameAdapter for each block component source of the class
 * it is built for. When the geometry listener is a BlockListener, each new frame is registered
 * with it, and every frame gets the sponsor's pen width. The fields are protected, so subclasses
 * can reuse the canvas, listener and pen width.
 */
using System;
using java.util;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.engineering.app;

namespace com.renvonix.engineering.ui
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
	public partial class ComponentFrameSponsor : FactorySponsor
	{
		protected GeometryCanvas canvas;
		protected GeometryListener listener;
		protected int penWidth;

		/// <summary>
		/// componentClass sets which source class the base sponsor serves; sources passed to
		/// newInstance must still be IBlockComponent.
		/// </summary>
		public ComponentFrameSponsor(GeometryCanvas canvas, GeometryListener listener, java.lang.Class componentClass, int penWidth) : base(componentClass)
		{
			this.canvas = canvas;
			this.penWidth = penWidth;
			this.listener = listener;
		}
		
		public override System.Object newInstance(System.Object source)
		{
			// The cast throws for sources that are not IBlockComponent.
			FrameAdapter frame = new ComponentFrameAdapter(canvas, (IBlockComponent) source);
			if ((this.listener is BlockListener))
				((BlockListener) this.listener).registerFrame(frame);
			// Pen width is applied after registration and before the frame is returned.
			frame.setPenWidth(this.penWidth);
			return frame;
		}
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals")]
		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override System.String ToString()
		{
			// Uses the vjsharp runtime's object string form.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
