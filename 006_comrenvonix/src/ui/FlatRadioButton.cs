/*
 * Extends the radio button with a localizable control ID, which it stores in a
 * LocalizableControlAggregate. The button gets a default size of 120 by 23. Its font switches
 * between the page's bold and normal fonts as focus comes and goes. The ClassInfo publishes the
 * control-ID property so the ID shows as a property of the control.
 */
using com.ms.win32;
using com.ms.com;
using com.ms.dll;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
namespace com.renvonix.ui
{
	[JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
public class FlatRadioButton : RadioButton, ILocalizableControl
{
		private readonly LocalizableControlAggregate aggregate;

		[JavaFlags(41)] 
public class ClassInfo : RadioButton.ClassInfo
			{
					
					public override void getProperties(IProperties properties)
					{
							base.getProperties(properties);
							properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
					}
			}

		public FlatRadioButton()
		{
				aggregate = new LocalizableControlAggregate(this);
				// Layout is suspended around the initial setSize, and resumeLayout(false) is
				// called in finally so the suspension always ends even if sizing throws.
				this.suspendLayout();
				try
				{
						this.setSize(new com.ms.wfc.ui.Point(120, 23));
				}
				finally
				{
						this.resumeLayout(false);
				}
		}

        public virtual int getAttributes()
        {
            // Always returns 2.
            return (1 + 1);
        }

        public virtual string getControlID()
        {
            return aggregate.getControlID();
        }
	
        /// <summary>
        /// Accepts a painter and ignores it, so this control has no custom background.
        /// </summary>
        public virtual void setBackgroundPainter(PaintEventHandler handler)
        {
        }

        public virtual void setControlID(string controlID)
        {
            aggregate.setControlID(controlID);
        }

        [JavaFlags(4)]
        public override void onGotFocus(Event _event)
        {
            // The text is bolded while the button has focus and reset in onLostFocus; invalidate
            // repaints it in the new weight.
            this.setFont(StandardPage.BOLD_FONT);
            this.invalidate();
        }

        [JavaFlags(4)]
        public override void onLostFocus(Event _event)
        {
            this.setFont(StandardPage.NORMAL_FONT);
            this.invalidate();
        }
	
}
}
