using System;

using ValreVo;

using com.renvonix.design.sketchXYZ;
using com.renvonix.utils;
using com.renvonix.constraint;
using com.renvonix.geometry;

namespace com.renvonix.automation
{
	//
	//  Class that represents a figure.
	//
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Renvonix3DSketchFigure : ValreVo.IAD3DSketchFigure, com.renvonix.utils.IAdapter
	{
		private RenvonixRoot root = null;
		private RenvonixSession session = null;
		private com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ displayPrimitive = null;
		private Renvonix3DSketch sketch;
		
		/// <summary>
		/// Default Contructor 
		/// </summary>
		public Renvonix3DSketchFigure()
		{
		}
		
		/// <summary>
		/// Constructor 
		/// </summary>
		public Renvonix3DSketchFigure(RenvonixRoot root,
									RenvonixSession session,
									Renvonix3DSketch sketch,
									com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ displayPrimitive)
		{
			this.root = root;
			this.session = session;
			this.displayPrimitive = displayPrimitive;
			this.sketch = sketch;
		}
		
		/// <summary>
		/// Type of this object. Renvonix extension property.
		/// </summary>
		public virtual ValreVo.ADObjectType get_Type()
		{
			return ValreVo.ADObjectType.OT_Renvonix_3DSketchFigure;
		}
		
		/// <summary>
		/// Type of this geometry. Renvonix extension property.
		/// </summary>
		public virtual ValreVo.ADGeometryType get_FigureType()
		{
			// Every subclass overrides this; the base class itself has no figure type and reports
			// a not-implemented COM failure.
			throw new com.ms.com.ComFailException(unchecked((int)(0x80004001)));
		}
		
		/// <summary>
		/// Returns the Root object that this object belongs to.
		/// </summary>
		public virtual ValreVo.IADRoot get_Root()
		{
			return root;
		}
		
		/// <summary>
		/// Returns the IAD3DSketch object that contains this figure.
		/// </summary>
		public virtual ValreVo.IAD3DSketch get_Sketch()
		{
			// A script may still hold this wrapper after its session or primitive is gone, so the
			// sketch is only handed out while both are valid.
			return isObjectValid() ? sketch : null;
		}
		
		/// <summary>
		/// Determine whether the primitive is in the construction layer or not.
		/// </summary>
		public virtual bool get_IsReference()
		{
			try
			{
				// Membership in the construction primitives is what makes a figure a reference
				// figure; any failure is passed to the exception map and false is returned.
				return getSketchXYZ().getConstructionPrimitives().contains(displayPrimitive);
			}
			catch (System.Exception wrappedException)
			{
				{
					java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wrappedException);
					ExceptionMap.getSingleton().handleException(jle);
				};
			}
			return false;
		}
		
		/// <summary>
		/// Gets the source object.
		/// Renvonix extension method.
		/// </summary>
		public virtual Object getSource()
		{
			return displayPrimitive;
		}
		
		/// <summary>
		/// Gets the text value.
		/// Renvonix extension method.
		/// </summary>
		public virtual String getText()
		{
			// not supported at this time.
			return null;
		}
		
		/// <summary>
		/// Determine whether the session and displayPrimitive are valid
		/// </summary>
		public virtual bool isObjectValid()
		{
			// A point wrapper built from a reference point has no display primitive, which is why
			// the point class overrides this check.
			return displayPrimitive != null && session.isObjectValid(this);
		}
		
		public virtual Renvonix3DSketch getLocalSketch()
		{
			return sketch;
		}

		public virtual com.renvonix.design.sketchXYZ.ISketchXYZ getSketchXYZ()
		{
			// Both this wrapper and its sketch must still be valid in the session; otherwise null
			// is returned and callers must allow for it.
			return isObjectValid() && session.isObjectValid(sketch) ? sketch.getSketchXYZ() : null;
		}

		/// <summary>
		/// Only the base field changes here; subclasses keep their own copy of the sketch from
		/// construction.
		/// </summary>
		public virtual void setSketch(Renvonix3DSketch sketch)
		{
			this.sketch = sketch;
		}
		ValreVo.ADGeometryType ValreVo.IAD3DSketchFigure.FigureType { get { return get_FigureType(); } }
		bool ValreVo.IAD3DSketchFigure.IsReference { get { return get_IsReference(); } }
		ValreVo.IADRoot ValreVo.IAD3DSketchFigure.Root { get { return get_Root(); } }
		ValreVo.IAD3DSketch ValreVo.IAD3DSketchFigure.Sketch { get { return get_Sketch(); } }
		ValreVo.ADObjectType ValreVo.IAD3DSketchFigure.Type { get { return get_Type(); } }
	}
}
