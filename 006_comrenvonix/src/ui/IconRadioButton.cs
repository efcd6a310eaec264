/*
 * A radio button painted by hand. A square button face, as wide as the control is tall, holds an
 * optional icon, with the caption beside it. onPaint picks the face state from the enabled and
 * checked flags. Text alignment 1 puts the button on the left; any other value puts it at the
 * right edge.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
	public class IconRadioButton : FlatRadioButton
	{
		[JavaFlags(41)]
		public class ClassInfo : com.ms.wfc.ui.RadioButton.ClassInfo
		{
			public new static readonly PropertyInfo icon;

			public override void getProperties(IProperties props)
			{
				base.getProperties(props);
				// Hides the base appearance property from the designer, then adds icon.
				props.add(new PropertyInfo(com.ms.wfc.ui.RadioButton.ClassInfo.appearance, BrowsableAttribute.NO));
				props.add(icon);
			}

			public ClassInfo()
			{
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		private Icon icon;

		public IconRadioButton()
		{
			setStyle(2, true);
		}

		public virtual Icon getIcon()
		{
			return icon;
		}

		public virtual void setIcon(Icon icon)
		{
			this.icon = icon;
		}

		[JavaFlags(4)]
		public override void onPaint(PaintEvent @event)
		{
			Graphics graphics = @event.graphics;
			int height = getHeight();
			int state = 256;
			if (getEnabled())
			{
				state = (!getChecked()) ? 16384 : 512;
			}
			if (getTextAlign() == 1)
			{
				graphics.drawButton(new Rectangle(0, 0, height, height), state);
				if (icon != null)
				{
					// When checked, the icon sits 2 px further in each direction.
					graphics.drawImage(icon, getChecked() ? new Point(4, 4) : new Point(2, 2));
				}
				graphics.drawString(getText(), height, 0);
			}
			else
			{
				graphics.drawString(getText(), 0, 0);
				// E.g. width 120 and height 20 put the button face at x 100.
				int buttonX = getWidth() - height;
				graphics.drawButton(new Rectangle(buttonX, 0, height, height), state);
				if (icon != null)
				{
					graphics.drawImage(icon, getChecked() ? new Point(buttonX + 4, 4) : new Point(buttonX + 2, 2));
				}
			}
		}
	}
}
