namespace com.renvonix.engineering.ui
{
	using System;
	using com.renvonix.drawing;
	using com.renvonix.geometry;

	using com.ms.vjsharp.cor;
	using com.ms.wfc.core;
	/// <summary>
	/// Combo box filled with symbols depicting callout balloon shapes.
	/// </summary>
	public partial class CalloutShapeComboBox : FigureComboBox
	{
		/// <summary> Creates a CalloutShapeComboBox with nothing selected </summary>
		public CalloutShapeComboBox()
		{
			initCalloutShapes();
		}
		/// <summary> Gets the selected item's callout shape (using the constants from BalloonFigure) </summary>
		public virtual int getSelectedCalloutShape()
		{
			// With nothing selected the shape reported is 0.
			return getSelectedItem() != null?((CalloutShapeComboBox.CalloutShapeComboItem)getSelectedItem()).shape:0;
		}
		/// <summary>
		/// Iterates over all the items and selects the first one with a matching shape.
		/// If the arg is not 0 - getItemCount -1, or no item matches, then do nothing.
		/// </summary>
		public virtual void setSelectedShape(int shape)
		{
			object[] items = getItems();
			// The shape number must be below the item count, so a matching item with a shape
			// number at or past the count can never be selected.
			if (shape > -1 && shape < items.Length)
			{
				bool success = false;
				// Stops at the first match, so duplicate shapes select the lowest index.
				for (int i = 0; i < items.Length && !success; i++)
				{
					if (((CalloutShapeComboBox.CalloutShapeComboItem)items[i]).shape == shape)
					{
						setSelectedIndex (i);
						success = true;
					}
				}
			}
		}

		/// <summary>
		/// Adds one item for each callout shape, in order of shape number, so an item's index is its shape.
		/// </summary>
		private void initCalloutShapes()
		{
			makeCalloutShape(CalloutAnnotation.SHAPE_CIRCLE, "");
			makeCalloutShape(CalloutAnnotation.SHAPE_HEXAGON, "");
			makeCalloutShape(CalloutAnnotation.SHAPE_LINE, "");
			makeCalloutShape(CalloutAnnotation.SHAPE_NONE, "");
		}

		/// <summary>
		/// Creates and adds an item showing the requested callout shape
		/// </summary>

		private void makeCalloutShape(int shape, string name)
		{
			// Every preview uses the same arguments 0 and 0.75, so items differ only by shape.
			FigureUV calloutShapeFigure = CalloutAnnotation.getBalloonFigure(shape, 0, 0.75);
			addItem(new CalloutShapeComboBox.CalloutShapeComboItem(calloutShapeFigure, shape, name));
		}

		/// <summary>
		/// <p>
		/// Metadata used by the JavaPlugin bean context
		/// compiler to generate a BeanInfo class at compile time.
		/// </p>.
		/// <p>
		/// It is brittle, as it makes the assumption, that, after
		/// inheritance, the property only appears in <i>one</i> place.
		/// That is, no PropertyInfo will need to be removed or modified
		/// due to the addition of a new <tt>getXxx()</tt> and/or
		/// <tt>setXxx()</tt> method.
		/// </p>
		/// </summary>
		[JavaFlags(41)]
		new public class ClassInfo : FigureComboBox.ClassInfo
		{
			public override void getEvents(IEvents events)
			{
				base.getEvents(events);
			}
			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
			}
		}
		/// <summary>
		/// Object stored by the CalloutShapeComboBox, representing a marker.
		/// This class is not general-use - it's really just a package
		/// for the outer class to hand data to the combo box renderer.
		/// Since the renderer is the only thing that's going to access these fields
		/// I'm going to leave them with default accessors, minimizing the code yet
		/// making it equally accessible.
		/// </summary>
		[JavaFlags(41)]
		public class CalloutShapeComboItem : FigureComboBox.FigureComboItem
		{
			[JavaFlags(2)]
			public int shape;
			/// <summary>
			/// Unlike arrow items, callout items keep a display name.
			/// </summary>
			public CalloutShapeComboItem(FigureUV figure, int shape, string name) : base(figure, name)
			{
				this.shape = shape;
			}
		}
	}
}
