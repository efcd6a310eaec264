using System;
using com.fenvovio.jgl;

namespace com.renvonix.ui.directX
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/utils/IAdapter;com/renvonix/ui/IColored;")]
	public abstract partial class OverlayAdapter
		: com.renvonix.utils.IAdapter, IColored
	{
		/// <summary>
		/// Zero means not selected: isSelected tests overlayPriority against 0, and deselect resets
		/// to this value.
		/// </summary>
		public const int NO_OVERLAY_PRIORITY = 0;

		[com.ms.vjsharp.cor.JavaFlags(24)]
		public static readonly com.fenvovio.jgl.UnaryFunction RENDER_FUNCTION;

		private Object source;
		private GeometryCanvas canvas;
		private int color;
		private int selectionColor, priority, overlayPriority;

		public OverlayAdapter(GeometryCanvas canvas, Object source)
		{
			// Colour and selection colour both start at -1; until setColor or select supplies a
			// value, getColor returns -1 whether selected or not.
			this.color = - 1;
			this.selectionColor = this.color;
			// Negating zero leaves the display priority at zero, the same as NO_OVERLAY_PRIORITY.
			this.priority = -NO_OVERLAY_PRIORITY;
			this.overlayPriority = NO_OVERLAY_PRIORITY;
			this.canvas = canvas;
			this.source = source;
		}

		/// <summary> Returns the object for which this is an adapter.
		/// </summary>
		public virtual Object getSource()
		{
			Object temp_Object;
			temp_Object = source;
			return temp_Object;
		}

		/// <summary> Overrides ´com.renvonix.utils.IAdapter.getText()´.
		/// </summary>
		public virtual String getText()
		{
			String temp_String;
			temp_String = source.ToString();
			return temp_String;
		}

		/// <summary> Copy-method.
		/// </summary>
		/// <returns>  duplicasted this
		/// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		/// <summary> Deselects this collectible part.  Part will unhighlight during
		/// next render().
		/// </summary>
		public virtual void  deselect()
		{
			deselect(overlayPriority);
		}

		/// <summary> Deselects this collectible part.  Part will unhighlight during
		/// next render().
		/// </summary>
		public virtual void  deselect(int overlayPriority)
		{
			// Only clears the selection when the given priority is at least the current one, so a
			// lower-priority deselect cannot remove a higher-priority selection. Clearing resets
			// to zero but leaves selectionColor unchanged.
			if (this.overlayPriority <= overlayPriority)
			{
				this.overlayPriority = NO_OVERLAY_PRIORITY;
			}
		}

		/// <summary> Overrides ´java.lang.Object.equals(java.lang.Object)´.
		/// </summary>
		public override bool Equals(Object @object)
		{
			// With a null source only the same instance is equal; otherwise two adapters are equal
			// when their sources are equal, whatever their canvas, colour or priority.
			return @object is OverlayAdapter && (source == null?this == @object:source.Equals(((OverlayAdapter) @object).getSource())) == true;
		}

		/// <summary> Returns the canvas on which this part resides.
		/// </summary>
		public virtual GeometryCanvas getCanvas()
		{
			GeometryCanvas temp_GeometryCanvas;
			temp_GeometryCanvas = canvas;
			return temp_GeometryCanvas;
		}

		/// <summary> Returns the color to use for this pick data.
		/// </summary>
		public virtual int getColor()
		{
			int temp_int;
			temp_int = !isSelected()?color:selectionColor;
			return temp_int;
		}

		/// <summary> Returns the priority for displaying this element.
		/// </summary>
		///
		/// <returns> the priority
		/// </returns>
		public virtual int getPriority()
		{
			int temp_int;
			temp_int = priority;
			return temp_int;
		}

		/// <summary> Returns all the possible display properties for this part.
		/// </summary>
		public virtual String[] getProperties()
		{
			return null;
		}

		/// <summary> Overrides ´java.lang.Object.hashCode()´.
		/// </summary>
		public override int GetHashCode()
		{
			int temp_int;
			// Must agree with Equals: a null source falls back to identity hashing, otherwise the
			// source's hash is used, so adapters wrapping equal sources hash alike.
			if (source == null)
			{
				temp_int = base.GetHashCode();
			}
			else
			{
				Object tmpItem = source;
                temp_int = tmpItem is String ? com.ms.vjsharp.lang.StringImpl.hashCode((String)tmpItem) : com.ms.vjsharp.lang.ObjectImpl.hashCode(tmpItem);
			}
			return temp_int;
		}

		/// <summary> Returns true if given 2D point is a hit.
		/// </summary>
		public virtual bool isHit(int x, int y, int priority)
		{
			// Never a hit unless a subclass overrides this.
			return false;
		}

		/// <summary> Return whether or not this part is currently selected.
		///
		/// </summary>
		/// <returns> true if selected, false otherwise
		/// </returns>
		public virtual bool isSelected()
		{
			bool temp_boolean;
			// Any non-zero overlay priority counts as selected, including negative values passed
			// to select.
			temp_boolean = (overlayPriority == 0)?false:true;
			return temp_boolean;
		}

		/// <summary> Removes this ojbect from its canvas.
		/// </summary>
		public virtual void  remove()
		{
			// Clears only this adapter's reference; getCanvas returns null afterwards.
			canvas = null;
		}

		/// <summary> Selects this collectible part.  Part will highlight during
		/// next render().
		/// </summary>
		public virtual void  select()
		{
			// Increments the field before the call, so the inner comparison sees equal values and
			// does nothing; the net effect is overlayPriority rising by one (0 becomes 1) with the
			// selection colour unchanged.
			select(overlayPriority += 1, getColor());
		}

		/// <summary> Selects this collectible part.  This will highlight in the
		/// given selection mode.  Part will highlight during next render().
		/// </summary>
		public virtual void  select(int overlayPriority, int selectionColor)
		{
			// A selection only takes effect at a strictly higher overlay priority; equal or lower
			// requests leave both the priority and the colour as they are.
			if (this.overlayPriority < overlayPriority)
			{
				this.selectionColor = selectionColor;
				this.overlayPriority = overlayPriority;
			}
		}

		/// <summary> Sets the color for the display of this part.
		/// </summary>
		public virtual void  setColor(int color)
		{
			this.color = color;
		}

		/// <summary> Sets the priority for the display of this part.
		/// See the IOverlayManager.setPartPriority(part, priority).
		///
		/// </summary>
		///
		/// <param name="priority">int with default being NO_OVERLAY_PRIORITY
		/// </param>
		public virtual void  setPriority(int priority)
		{
			this.priority = priority;
		}

		/// <summary> Sets the object for which this is an adapter.
		/// </summary>
		public virtual void  setSource(Object source)
		{
			this.source = source;
		}

		/// <summary> Overrides ´java.lang.Object.toString()´.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString()
		{
			String temp_String;
			temp_String = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return temp_String;
		}

		public abstract void  render();

		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class RenderFunction : com.fenvovio.jgl.UnaryFunction
		{
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual new Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary> Overrides ´com.fenvovio.jgl.UnaryFunction.execute(java.lang.Object)´.
			/// </summary>
			public virtual Object execute(Object adapter)
			{
				// The argument must be an OverlayAdapter or the cast throws; the adapter itself is
				// returned so the function can be chained.
				Object temp_Object;
				((OverlayAdapter) adapter).render();
				temp_Object = adapter;
				return temp_Object;
			}
			public RenderFunction()
			{
			}

			/// <summary> Overrides ´java.lang.Object.toString()´.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override String ToString()
			{
				String temp_String;
				temp_String = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return temp_String;
			}
		}
	}
}
