/*
 * Edits a non-negative integer with a text box and a spinner, up to a limit set by setMaxInt, and
 * reports accepted values to handlers through a valueChanged event. Typed text is checked only
 * when the box loses focus: a value outside 0 to maxInt shows a message, and any other value
 * raises the event. Spinner steps wrap around and raise the event at once. An optional caption
 * label is bold while the box has focus and turns normal again when focus leaves.
 */
using System;
using com.renvonix.ui;
using com.renvonix.executive.locale;

using com.ms.wfc.core;
using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for CMTimeEdit.
	/// </summary>
	public class CMTimeEdit : LocalizableUserControl
	{
        /// <summary>The WFC handler of a value change: made from a target and a method name, as the pages make it.</summary>
        public sealed class IntegerEventHandler : com.ms.lang.MulticastDelegate
        {
            public delegate void Callback(object sender, IntegerEvent e);

            /// <summary>
            /// The descriptor string gives the handler's parameter types and its void return, which
            /// the base uses to bind the named method of the target.
            /// </summary>
            public IntegerEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/renvonix/design/app/CMTimeEdit$IntegerEvent;)V")
            {
            }

            public void invoke(object sender, IntegerEvent e)
            {
                ((Callback)__sysDelegate).Invoke(sender, e);
            }
        }

		public class IntegerEvent : Event
		{
			/// <summary>
			/// The number carried is the accepted or wrapped value at the time of the change.
			/// </summary>
			int value;

			public IntegerEvent(CMTimeEdit owner, int value)
			{
				this.value = value;
			}

			public virtual int getValue()
			{
				return value;
			}

		}
        /// <summary>
        /// Upper limit for both typed values and spinner wrapping; it is 0 until setMaxInt is
        /// called.
        /// </summary>
        int maxInt;
        IntegerEventHandler valueChangedEventHandler;
        private com.ms.wfc.core.Container components;
        private FlatEdit flatEdit1;
        private com.renvonix.ui.UpDown upDown1;
        private FlatLabel captionLabel;

		/// <summary>
		/// This method is required to describe events and properties for the component
		/// </summary>
		public class ClassInfo : LocalizableUserControl.ClassInfo
		{

			/// <summary>
			/// Declares valueChanged with its handler type, so the component's event list, filled
			/// through getEvents, includes it.
			/// </summary>
			public static readonly EventInfo valueChanged = new EventInfo(java.lang.Class.FromType(typeof(CMTimeEdit)), "valueChanged", java.lang.Class.FromType(typeof(IntegerEventHandler)));

			public override void getEvents(IEvents events)
			{
				base.getEvents(events);

				events.add(valueChanged);
			}

		} // end ClassInfo

		public CMTimeEdit()
		{
            components = new com.ms.wfc.core.Container();
            flatEdit1 = new FlatEdit();
            upDown1 = new com.renvonix.ui.UpDown();
            
            captionLabel = null;
            this.InitForm();
		}



		public virtual void addOnValueChanged(IntegerEventHandler eventHandler)
		{
			// Handlers are chained, so every added handler runs on each change.
			valueChangedEventHandler =
                    (IntegerEventHandler)com.ms.lang.Delegate.combine(valueChangedEventHandler,
				                                              eventHandler);
		}




		public virtual int getValue()
		{

			// Throws if the box does not hold an integer; onSpinnerChanged relies on catching
			// that.
			int value_Renamed = new java.lang.Integer(flatEdit1.getText()).intValue();

			return value_Renamed;

		}



		public virtual void removeOnValueChanged(IntegerEventHandler eventHandler)
		{
			valueChangedEventHandler =
                    (IntegerEventHandler)com.ms.lang.Delegate.remove(valueChangedEventHandler,
				                                                eventHandler);
		}


		public virtual void setCaptionLabel(FlatLabel label)
		{
			this.captionLabel = label;
		}

		/// <summary>
		/// Only the text changes and no event is raised, so callers that need one raise it
		/// themselves, as onSpinnerChanged does.
		/// </summary>
		public virtual void setValue(int value)
		{
			String sValue = new java.lang.Integer(value).ToString();


			flatEdit1.setText(sValue);

		}

        public virtual void setEnable(Boolean @bool)
        {
            flatEdit1.setEnabled(@bool);
            upDown1.setEnabled(@bool);
        }
        
        public virtual void setMaxInt(int maxInt)
        {
            this.maxInt = maxInt;
        }

		void onTextChanged(Object source, com.ms.wfc.core.Event e)
		{
			String s = flatEdit1.getText();

                int intEntry;
                try
                {
                    intEntry = (new java.lang.Integer(s)).intValue();
                }
                catch (Exception)
                {
                    // Unparsable text is turned into -1, so the range check below rejects it too.
                    intEntry = -1;
                }
                // Example with maxInt 59: 59 is accepted and raised, while 60 or non-numeric text
                // shows the message; the rejected text stays in the box.
                if (intEntry > maxInt || intEntry < 0)
                {
                    FlatMessageBox.show(LString.getLocalizedString("DLG_CMTimeEdit_395", new java.lang.Integer(maxInt)),
                                        LString.getLocalizedString("DLG_CMTimeEdit_396"),
                                        48);
                    
                }
                else onValueChanged(new IntegerEvent(this, intEntry));

            // Runs whether or not the value was accepted.
            if (captionLabel != null)
			{
				captionLabel.setFont(StandardPage.NORMAL_FONT);
			}

		}

		void onGotFocus(Object source, com.ms.wfc.core.Event e)
		{
			if (captionLabel != null)
			{
				captionLabel.setFont(StandardPage.BOLD_FONT);
			}
		}

        public virtual void onValueChanged(IntegerEvent e)
		{
			if (valueChangedEventHandler != null)
			{
				valueChangedEventHandler.invoke(this, e);
			}

		}

		private void onSpinnerChanged(Object source, UpDownChangedEvent e)
		{
				int value;
				try
				{
					// A non-numeric box makes getValue throw, and the step is then ignored.
					value = getValue() + e.delta;
				}
				catch (Exception)
				{
					return;
				}

				// Wraps at both ends. Example with maxInt 60: 59 plus 1 gives 60, which becomes 0,
				// and 0 minus 1 gives -1, which becomes 59, so the spinner stays within 0 to 59.
				if (value >= maxInt) value = 0; 

				if (value < 0) value = maxInt - 1; 

				setValue(value);


				onValueChanged(new IntegerEvent(this, value));
		}

		private void InitForm()
		{
			setSize(new Point(44, 21));
            this.setText("Control1");

            this.flatEdit1.setSize(new Point (24, 20));
            this.flatEdit1.setTabIndex(0);
            // Starting at 0 keeps getValue parseable before any value is set.
            this.flatEdit1.setText("0");
            // Validation is tied to the box losing focus rather than to each keystroke, and
            // gaining focus bolds the caption.
            this.flatEdit1.addOnLostFocus(new EventHandler(this, "onTextChanged"));
            this.flatEdit1.addOnGotFocus(new EventHandler(this, "onGotFocus"));
            
            this.upDown1.setLocation(new Point (24, 0));
            this.upDown1.setSize(new Point (16, 21));
            this.upDown1.setTabIndex(1);
            this.upDown1.addOnUpDownChanged(new UpDownChangedEventHandler(this, "onSpinnerChanged"));

            this.setNewControls(new Control[] { upDown1, flatEdit1});
            
		}
	}
}
