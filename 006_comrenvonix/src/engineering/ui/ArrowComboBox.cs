namespace com.renvonix.engineering.ui
{
	using System;
	using com.renvonix.drawing;
	using com.renvonix.geometry;

	using com.ms.vjsharp.cor;
	using com.ms.wfc.core;
	/// <summary>
	/// Combo box filled with symbols depicting arrowhead styles.
	/// This combo box is supposed to be looked at backward: we're making
	/// tail symbols, even though we're using ArrowHead objects to make them.
	/// </summary>
	public partial class ArrowComboBox : FigureComboBox
	{
		/// <summary> Creates an ArrowComboBox for the requested direction with nothing selected </summary>
		public ArrowComboBox() : this(ArrowComboBox.LEFT_ARROW)
		{
		}
		/// <summary> Creates an ArrowComboBox for the requested direction with nothing selected </summary>
		public ArrowComboBox(bool doNotShowFilledArrowStyles) : this(ArrowComboBox.LEFT_ARROW, doNotShowFilledArrowStyles)
		{
		}
		/// <summary> Creates an ArrowComboBox for the requested direction with nothing selected </summary>
		public ArrowComboBox(int arrowDirection) : this(arrowDirection, false)
		{
		}
		/// <summary> Creates an ArrowComboBox for the requested direction with nothing selected </summary>
		public ArrowComboBox(int arrowDirection, bool doNotShowFilledArrowStyles)
		{
			initArrowheads(arrowDirection, doNotShowFilledArrowStyles);
		}
		/// <summary> Gets the selected item's arrow style (using the constants from ArrowHead) </summary>
		public virtual int getSelectedArrowStyle()
		{
			// With nothing selected the style reported is 12.
			return getSelectedItem() != null?((ArrowComboBox.ArrowComboItem)getSelectedItem()).arrowStyle:12;
		}
		/// <summary>
		/// Iterates over all the items and selects the first one with a matching style.
		/// If the arg is negative, or no item matches, then do nothing.
		/// </summary>
		public virtual void setSelectedArrowStyle(int style)
		{
			object[] items = getItems();
			// A negative style selects nothing and leaves the current selection as it is.
			if (style > -1)
			{
				bool success = false;
				// Stops at the first match, so duplicate styles always select the lowest index.
				for (int i = 0; i < items.Length && !success; i++)
				{
					if (((ArrowComboBox.ArrowComboItem)items[i]).arrowStyle == style)
					{
						setSelectedIndex(i);
						success = true;
					}
				}
			}
		}
		/// <summary>
		/// Creates and adds an arrow of the requested style, using tail offsets
		/// to space the arrows nicely for viewing
		/// </summary>
		private void makeArrowHead(int style, int arrowDirection)
		{
			ArrowHead arrowHead = new ArrowHead(ArrowComboBox.DummyArrow.length, ArrowComboBox.DummyArrow.width, style);
			// Special check for MATHERr arrows so they comes out OK
			if (arrowHead.getIsIsotropic())
			{
				// Isotropic heads get a length of twice the font height, 1.0, in place of the
				// shared length of 3.
				arrowHead.setLength(ArrowComboBox.DummyArrow.fontHeight * 2);
			}
			CompositeFigureUV arrowFigure = new CompositeFigureUV();
			// The head is drawn at toPoint facing fromPoint, so by default it points left toward
			// the origin.
			FigureUV head = arrowHead.getFigure(ArrowComboBox.DummyArrow.toPoint, ArrowComboBox.DummyArrow.fromPoint, ArrowComboBox.DummyArrow.fontHeight);
			arrowFigure.addFigure(head);
			bool isFilled = arrowHead.isFilled();
			if (isFilled)
			{
				// Filled styles add a fill figure on top of the outline, and the item records the
				// filled flag for the renderer.
				arrowFigure.addFigure(arrowHead.getFillFigure(ArrowComboBox.DummyArrow.toPoint, ArrowComboBox.DummyArrow.fromPoint, ArrowComboBox.DummyArrow.fontHeight));
			}
			arrowFigure.addFigure(makeArrowTail(arrowHead));
			if (arrowDirection == ArrowComboBox.RIGHT_ARROW)
			{
				// Only RIGHT_ARROW flips the figure; any other direction value keeps the
				// left-facing layout.
				arrowFigure.applyTransform(ArrowComboBox.DummyArrow.flipHorizontally);
			}
			addItem(new ArrowComboBox.ArrowComboItem(arrowFigure, style, isFilled));
		}
		/// <summary>
		/// Adds one item for each arrowhead style of ArrowHead, the outline styles first and then
		/// the filled ones, which are left out when they are not wanted. NONE has no item: with
		/// nothing selected the combo reports it.
		/// </summary>
		private void initArrowheads(int arrowDirection, bool doNotShowFilledArrowStyles)
		{
			int[] outlineStyles = { ArrowHead.CLOSED_BLANK, ArrowHead.CLOSED, ArrowHead.OBLIQUE, ArrowHead.OPEN, ArrowHead.ORIGIN_INDICATOR, ArrowHead.ORIGIN_INDICATOR_2, ArrowHead.DOT_BLANK, ArrowHead.BOX, ArrowHead.DATUM_TRIANGLE, ArrowHead.UPPER_TRIANGLE_BLANK, ArrowHead.LOWER_TRIANGLE_BLANK };
			int[] filledStyles = { ArrowHead.CLOSED_FILLED, ArrowHead.DOT, ArrowHead.BOX_FILLED, ArrowHead.DATUM_TRIANGLE_FILLED, ArrowHead.UPPER_TRIANGLE_FILLED, ArrowHead.LOWER_TRIANGLE_FILLED, ArrowHead.ARC_END_TRIANGLE_FILLED };
			foreach (int style in outlineStyles)
			{
				makeArrowHead(style, arrowDirection);
			}
			if (!doNotShowFilledArrowStyles)
			{
				foreach (int style in filledStyles)
				{
					makeArrowHead(style, arrowDirection);
				}
			}
		}
		private LineUV makeArrowTail(ArrowHead arrowHead)
		{
			// The tail starts past the head so the line does not overlap it.
			double tailLengthClearingHead = arrowHead.getLength() * ArrowComboBox.DummyArrow.fontHeight * arrowHead.getEndpointOffsetLengthRatio();
			PointUV end1 = new PointUV(ArrowComboBox.DummyArrow.toPoint.u + tailLengthClearingHead, ArrowComboBox.DummyArrow.toPoint.v);
			// The tail always ends at two thirds of the length, u = 2, whatever the head size.
			PointUV end2 = new PointUV(ArrowComboBox.DummyArrow.toPoint.u +(ArrowComboBox.DummyArrow.length * 2 / 3), ArrowComboBox.DummyArrow.toPoint.v);
			return new LineUV(end1, end2);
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
		public static int LEFT_ARROW;
		public static int RIGHT_ARROW;
		/// <summary>
		/// LEFT_ARROW is -1 and RIGHT_ARROW is 1; the parameterless constructor uses LEFT_ARROW.
		/// </summary>
		static ArrowComboBox()
		{
			LEFT_ARROW = - 1;
			RIGHT_ARROW = 1;
		}
		[JavaFlags(1544)]
		public static class DummyArrow
		{
			/// <summary>
			/// Shared sample sizes for every preview so all items are drawn at the same scale.
			/// </summary>
			public const double fontHeight = 0.5d;
			public const double length = 3.0d;
			public const double width = 1.0d;
			public static readonly PointUV toPoint = new PointUV(0, 0);
			public static readonly PointUV fromPoint = new PointUV(3.0d, 0);
			public static readonly TransformUV flipHorizontally = new TransformUV();
		}
		/// <summary>
		/// Object stored by the ArrowComboBox, representing an arrowhead style.
		/// This class is not general-use - it's really just a package
		/// for the outer class to hand data to the combo box renderer.
		/// Since the renderer is the only thing that's going to access these fields
		/// I'm going to leave them with default accessors, minimizing the code yet
		/// making it equally accessible.
		/// </summary>
		[JavaFlags(41)]
		public class ArrowComboItem : FigureComboBox.FigureComboItem
		{
			[JavaFlags(2)]
			public int arrowStyle;
			private bool filled;
			/// <summary>
			/// Arrow items carry an empty name and are shown by their figure only.
			/// </summary>
			public ArrowComboItem(FigureUV figure, int arrowStyle, bool isFilled) : base(figure, "")
			{
				this.arrowStyle = arrowStyle;
				this.filled = isFilled;
			}
			public override bool isFilled()
			{
				return filled;
			}
		}
	}
}
