namespace com.renvonix.engineering.ui
{
	using System;
	using com.renvonix.parametrics;
	using com.renvonix.executive.locale;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	/// <summary>
	/// This class takes a MeasurementEdit box and adds an equation
	/// button to the right hand side of it, and also gives a tooltip
	/// representing the equation. The button is added to the parent of the
	/// MeasurementEdit.
	/// </summary>
	public abstract class EquationDecorator : com.renvonix.ui.LocalizableUserControl
	{
		/// <summary>
		/// Field editor
		/// </summary>
		private IEngineeringWorkspaceEditor editor = null;
		/// <summary>
		/// The buddy - The measurement edit box that the decorator is decorating.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public MeasurementEdit buddy;
		/// <summary>
		/// This is the Equation Button.
		/// </summary>
		private com.ms.wfc.ui.Button button = new com.ms.wfc.ui.Button();
		/// <summary>
		/// Field enableEquations
		/// </summary>
		private bool enableEquations = true;
		/// <summary>
		/// Field insideResize
		/// </summary>
		private bool insideResize = false;
		/// <summary>
		/// Field currentErrorText
		/// </summary>
		private String currentErrorText = null;
		/// <summary>
		/// Field value
		/// </summary>
		private Object value = null;
		/// <summary>
		/// Tool tip.
		/// </summary>
		private  com.renvonix.ui.RenvonixToolTip equationToolTip = null;
		/// <summary>
		/// Creates the decorator.
		/// </summary>
		public EquationDecorator()
			: this(null, null)
		{
		}
		/// <summary>
		/// Creates the decorator.
		/// </summary>
		public EquationDecorator(IEngineeringWorkspaceEditor editor, MeasurementEdit buddy)
		{
			// Handlers are built before setBuddy runs, because setBuddy subscribes these same
			// instances to the buddy; remove calls later must get the identical delegate to
			// detach.
			buddyTextChangeHandler = new com.ms.wfc.core.EventHandler(this, "onBuddyTextChanged");
			buddyValueChangedHandler = new com.ms.wfc.core.EventHandler(this, "onBuddyValueChanged");
			buddyMouseEnterHandler = new com.ms.wfc.core.EventHandler(this, "onBuddyMouseEnter");
			buddyMouseLeaveHandler = new com.ms.wfc.core.EventHandler(this, "onBuddyMouseLeave");
			// The button is built and sized before a buddy is attached, because addButtonToParent
			// uses this control's width to shrink the buddy.
			layoutControl();
			setEditor(editor);
			setBuddy(buddy);
			// setup tool tip
			equationToolTip = new  com.renvonix.ui.RenvonixToolTip();
			// All three delays are zero, so the tooltip appears at once on hover.
			equationToolTip.setInitialDelay(0);
			equationToolTip.setAutomaticDelay(0);
			equationToolTip.setAutoPopDelay(0);
		}
		/// <summary>
		/// Field buttonClickHandler
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public com.ms.wfc.core.EventHandler buttonClickHandler = null;
		/// <summary>
		/// Method addOnButtonClick
		/// </summary>
		public virtual void addOnButtonClick(com.ms.wfc.core.EventHandler value) 
		{
			// Several listeners may be attached; combine chains them and onButtonClick calls all
			// of them before the equation editor opens.
			buttonClickHandler = (com.ms.wfc.core.EventHandler)com.ms.lang.Delegate.combine(buttonClickHandler, value);
		}
		public override void dispose()
		{
			base.dispose();
			editor = null;
		}
		/// <summary>
		/// This method gets the buddy edit box associated with this control.
		/// </summary>
		public virtual MeasurementEdit getBuddy() 
		{
			return buddy;
		}
		/// <summary>
		/// Returns wether equations are enabled for this control
		/// </summary>
		public virtual bool getEnableEquations() 
		{
			return enableEquations;
		}
		/// <summary>
		/// Method getEditorDialogResult
		/// </summary>
		public virtual int getEditorDialogResult() 
		{
			return editorDialogResult;
		}
		/// <summary>
		/// The assembly holding the decorator's resources, as designer code hands it in; resources
		/// are found through the control's own type here, so nothing is kept.
		/// </summary>
		public virtual void setAssembly(System.Reflection.Assembly assembly) 
		{
		}
		public virtual IEngineeringWorkspaceEditor getEditor()
		{
			return editor;
		}
		/// <summary>
		/// Method getNewParameterValue
		/// </summary>
		public virtual Object getNewParameterValue() 
		{
			IParameter parameter = getParameter();
			Object newObjectValue = buddy.getValue();
			// A live parameter's own type wins; the buddy's edit class is used only when no
			// parameter is linked.
			int type = parameter != null ? parameter.getType() : getParameterType();
			Pair valuePair = new Pair();
			Object result = null;
			if (newObjectValue is String) 
			{
				switch (type) 
				{
				// Text for these types is passed through unchanged as both the value and its
				// display form, with no equation preprocessing.
				case Parameter.STRING_PARAMETER:
				case Parameter.FORMLOCKED_PARAMETER:
				case ParameterHelper.LENGTH_PARAMETER:
				case ParameterHelper.MASS_PARAMETER:
					valuePair.first = newObjectValue;
					valuePair.second = newObjectValue == null ? null : newObjectValue.ToString();
					break;
				default:
					// Other types send the text through the equation preprocessor, which may also
					// mark the buddy invalid.
					valuePair = getParameterValuePair(parameter, buddy.getValue(), buddy.getMeasurementFormat());
					break;
				}
				result = valuePair;
			} 
			else 
			{
				// A value that is not a string (for example a parsed number) goes to the parameter
				// as is, not wrapped in a Pair.
				result = newObjectValue;
			}
			return result;
		}
		/// <summary>
		/// Method getParameter
		/// </summary>
		public abstract IParameter getParameter();
		/// <summary>
		/// Method setParameterValue
		/// </summary>
		public abstract void setParameterValue(Object value);
		/// <summary>
		/// Method getParameterType
		/// </summary>
		public virtual int getParameterType() 
		{
			int type;
			if (getParameter() != null) 
			{
				type = getParameter().getType();
			} 
			else if (buddy == null) 
			{
				// With no parameter and no buddy, the type falls back to 0, the same as a distance
				// box or an unknown edit class.
				type = 0;
			} 
			else if (buddy.GetType() == typeof(DistanceEdit)) 
			{
				type = 0;
			} 
			else if (buddy.GetType() == typeof(AngleEdit)) 
			{
				type = 1;
			} 
			else if (buddy.GetType() == typeof(IntegerEdit)) 
			{
				type = 2;
			} 
			else if (buddy.GetType() == typeof(DoubleEdit)) 
			{
				type = 3;
			} 
			else 
			{
				type = 0;
			}
			return type;
		}
		/// <summary>
		/// Method getParameterValuePair
		/// </summary>
		public virtual Pair getParameterValuePair(IParameter parameter, Object newObjectValue, MeasurementFormat currentFormat) 
		{
			Pair valuePair = default(Pair);
			String textValue = (newObjectValue is String)
				? (String)newObjectValue
				: (newObjectValue == null ? null : newObjectValue.ToString());
			// The raw value and its text are the fallback result, returned whenever preprocessing
			// fails or reports illegal syntax.
			valuePair =new Pair(newObjectValue, textValue);
			IEquationPreprocessor prepro = null;
			try 
			{
				prepro = getEditor().getParameterSession().getEquationPreprocessor(getParameterType(), textValue, currentFormat, buddy.getParser().getDelimiters());
				if (prepro.isSyntaxLegal()) 
				{
					// On legal syntax the pair holds the normalized model-unit form first and the
					// unit-completed display form second.
					valuePair = new Pair(prepro.getFinalNormalizedModelUnitForm(), prepro.getUnitCompletedForm());
				} 
				else 
				{
					buddy.setInvalid(LString.getLocalizedString("RENVONIX_SYNTAX_ERROR"));
					return valuePair;
				}
			} 
			catch (Exception) 
			{
				// If getEquationPreprocessor itself throws, prepro is still null here and the
				// box is marked with the unknown error.
				if (prepro == null) 
				{
					buddy.setInvalid(LString.getLocalizedString("RENVONIX_UNKNOWN_ERROR"));
				} 
				else if (!prepro.isDimensionalityValid()) 
				{
					buddy.setInvalid(LString.getLocalizedString("RENVONIX_DIMENSIONA_ERROR"));
				} 
				else if (!prepro.isSyntaxLegal()) 
				{
					buddy.setInvalid(LString.getLocalizedString("RENVONIX_SYNTAX_ERROR_1"));
				} 
				else 
				{
					buddy.setInvalid(LString.getLocalizedString("RENVONIX_UNKNOWN_ERROR"));
				}
				return valuePair;
			}
			return valuePair;
		}
		/// <summary>
		/// Method removeOnButtonClick
		/// </summary>
		public virtual void removeOnButtonClick(com.ms.wfc.core.EventHandler value) 
		{
			buttonClickHandler = (com.ms.wfc.core.EventHandler)com.ms.lang.Delegate.remove(buttonClickHandler, value);
		}
		/// <summary>
		/// This method resets the value of the box to the default value.
		/// </summary>
		public virtual void resetValue() 
		{
			IParameter currentParameter = getParameter();
			if (currentParameter != null) 
			{
				Object referenceObject = null;
				// An equation parameter shows the user's typed expression when one exists, and the
				// stored equation otherwise; a plain parameter shows its value.
				if(currentParameter.hasEquation())
				{
					referenceObject = currentParameter.getUserExpression();
					if(referenceObject == null)
					{
						referenceObject = currentParameter.getEquation();
					}
				}
				else
				{
					referenceObject = currentParameter.getValue();
				}
				buddy.setValue(referenceObject);
				// A parameter that is itself invalid keeps the invalid-equation message instead of
				// being rechecked from the text.
				if (currentParameter.isValid()) 
				{
					updateBuddyValidity();
				} 
				else 
				{
					buddy.setInvalid(LString.getLocalizedString("RENVONIX_INVALID_EQUATION"));
				}
			}
		}
		/// <summary>
		/// This method sets the buddy control, that is the MeasurementEdit that the
		/// control is decorating.
		/// </summary>
		public virtual void setBuddy(MeasurementEdit buddy) 
		{
			// Setting the same buddy again does nothing, so handlers are never subscribed twice.
			if (this.buddy != buddy) 
			{
				if (this.buddy != null) 
				{
					this.buddy.setDecorator(null);
					// The same handler object is subscribed to both equation entry and value
					// change, so both must be removed here.
					this.buddy.removeOnEquationEntered(buddyValueChangedHandler);
					this.buddy.removeOnValueChanged(buddyValueChangedHandler);
					this.buddy.getEditor().removeOnMouseEnter(buddyMouseEnterHandler);
					this.buddy.getEditor().removeOnMouseLeave(buddyMouseLeaveHandler);
					// The old buddy stops accepting equations once it has no decorator.
					this.buddy.setAcceptEquations(false);
					this.buddy.getEditor().removeOnTextChanged(buddyTextChangeHandler);
				}
				this.buddy = buddy;
				if (this.buddy != null) 
				{
					this.buddy.setDecorator(this);
					this.buddy.setAcceptEquations(true);
					buddy.addOnEquationEntered(buddyValueChangedHandler);
					buddy.addOnValueChanged(buddyValueChangedHandler);
					buddy.getEditor().addOnMouseEnter(buddyMouseEnterHandler);
					buddy.getEditor().addOnMouseLeave(buddyMouseLeaveHandler);
					this.buddy.getEditor().addOnTextChanged(buddyTextChangeHandler);
					// Adding to the parent and shrinking the buddy happen on every new buddy, so
					// each swap narrows the new buddy by this control's width again.
					addButtonToParent();
				}
			}
		}
		/// <summary>
		/// This method sets wether or not the button is visible to the user.
		/// </summary>
		public virtual void setEnableEquations(bool enableEquations) 
		{
			this.enableEquations = enableEquations;
		}
		public virtual void setEditor(IEngineeringWorkspaceEditor editor)
		{
			this.editor = editor;
		}
		public virtual String getString() 
		{
			return buddy.getDisplayString();
		}
		/// <summary>
		/// Method updateBuddyValidity
		/// </summary>
		public virtual void updateBuddyValidity() 
		{
			if (buddy == null)
				return;
			String textValue = buddy.getEditor().getText();
			IParameter currentParameter = getParameter();
			int type = currentParameter != null ? currentParameter.getType() : getParameterType();
			MeasurementFormat format = buddy.getMeasurementFormat();
			// Reset on every check, so a message from an earlier keystroke never outlives the text
			// that caused it.
			currentErrorText = "";
			try 
			{
				// Text the buddy already rejects is marked invalid with an empty reason, and no
				// equation check is run.
				if (!buddy.isChangedValueValid()) 
				{
					buddy.setInvalid("");
				} 
				else 
				{
					buddy.setValid();
					// Cleared first and set again only when the text does not parse as a number.
					buddy.setIsEditingEquation(false);
					java.lang.Double parsedValue = buddy.getParsedValue(textValue, buddy.getMeasurement(), buddy.getParser());
					if (parsedValue != null) 
					{
						// A numeric parse that gives infinity or NaN, for example from an
						// overflowing literal, counts as invalid.
						if (Double.IsInfinity(parsedValue.doubleValue()) || double.IsNaN(parsedValue.doubleValue())) 
						{
							buddy.setInvalid("");
						} 
						else 
						{
							buddy.setValid();
						}
					} 
					else 
					{
						// must be an equation
						buddy.setIsEditingEquation(true);
						// Only text that did not parse as a plain number reaches the preprocessor,
						// after being internalized.
						String expression = ParametricsHelper.internalizeEquation(textValue);
						IEquationPreprocessor prepro = editor.getParameterSession().getEquationPreprocessor(type, expression, format, buddy.getParser().getDelimiters());
						if (!prepro.isSyntaxLegal()) 
						{
							currentErrorText = LString.getLocalizedString("RENVONIX_SYNTAX_NOT_VALID");
							buddy.setInvalid(currentErrorText);
						} 
						else if (!prepro.isDimensionalityValid()) 
						{
							currentErrorText = LString.getLocalizedString("RENVONIX_DIMENSIONA_NOT_VALID");
							buddy.setInvalid(currentErrorText);
						} 
						else 
						{
							buddy.setValid();
						}
					}
				}
			} 
			catch (Exception) 
			{
				// Any failure while checking leaves the box invalid with no reason text.
				buddy.setInvalid("");
				currentErrorText = "";
			} 
			finally 
			{
				// Runs on every path so the box repaints with its new valid or invalid look.
				buddy.invalidate();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public virtual void onBuddyTextChanged(Object source, com.ms.wfc.core.Event event_) 
		{
			updateBuddyValidity();
		}
		/// <summary>
		/// Field buddyTextChangeHandler
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public com.ms.wfc.core.EventHandler buddyTextChangeHandler;
		/// <summary>
		/// Method onBuddyValueChanged
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public virtual void onBuddyValueChanged(Object sender, com.ms.wfc.core.Event event_) 
		{
			Object value = getNewParameterValue();
			setParameterValue(value);
		}
		/// <summary>
		/// Field buddyValueChangedHandler
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public com.ms.wfc.core.EventHandler buddyValueChangedHandler;
		/// <summary>
		/// Method addButtonToParent
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public virtual void addButtonToParent() 
		{
			// The buddy gives up exactly this control's width, and this control takes the freed
			// space at the buddy's right edge; for example a 120 wide buddy and a 20 wide button
			// give 100 plus 20.
			buddy.setWidth(buddy.getWidth() - getWidth());
			setLocation(buddy.getRight(), buddy.getTop());
			if (getParent() == null) 
			{
				com.ms.wfc.ui.Control par = buddy.getParent();
				if (par != null) 
				{
					par.add(this);
				}
			}
			// Placed right after the buddy in tab order so Tab moves from the box to the button.
			setTabIndex(buddy.getTabIndex() + 1);
			setTabStop(true);
		}
		/// <summary>
		/// Method childGotFocus
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public override void childGotFocus(com.ms.wfc.ui.Control child) 
		{
			// do nothing, they shouldn't really focus children somewhere.
		}
		/// <summary>
		/// Returns a String to show as the tool tip
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public virtual String getToolTipValueToDisplay() 
		{
			return buddy.getDisplayString();
		}
		[com.ms.vjsharp.cor.JavaFlags(41)] 
		public class ClassInfo : com.renvonix.ui.LocalizableUserControl.ClassInfo
		{
			/// <summary>
			/// Method getEvents
			/// </summary>
			public override void getEvents(com.ms.wfc.core.IEvents events) 
			{
				base.getEvents(events);
				events.add(buttonClick);
			}
			/// <summary>
			/// Method getProperties
			/// </summary>
			public override void getProperties(com.ms.wfc.core.IProperties props) 
			{
				base.getProperties(props);
				props.add(enableEquations);
				props.add(buddy);
			}
			/// <summary>
			/// Field enableEquations
			/// </summary>
			public static readonly com.ms.wfc.core.PropertyInfo enableEquations = null;
			/// <summary>
			/// Field buddy
			/// </summary>
			public static readonly com.ms.wfc.core.PropertyInfo buddy = null;
			/// <summary>
			/// Field buttonClick
			/// </summary>
			public static readonly com.ms.wfc.core.EventInfo buttonClick = null;
		}
		/// <summary>
		/// Method onButtonClick
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public virtual void onButtonClick(com.ms.wfc.core.Event @event) 
		{
			if (buttonClickHandler != null) 
			{
				// Outside listeners run first, even when equations are disabled and no editor
				// opens.
				buttonClickHandler.invoke(this, @event);
			}
			if (enableEquations) 
			{
				EquationEditorPage ee = new EquationEditorPage(editor);
				object originalValueAssignedToCancel = null;
				IParameter currentParameter = getParameter();
				if(currentParameter!=null)
				{
					ee.setCurrentSelectedParameter(currentParameter);
					originalValueAssignedToCancel = currentParameter.getValue();
				}
				editorDialogResult = ee.showEditorPage(true);
				// The chosen parameter is used only when the dialog ends with OK.
				IParameter lastSelectedParameter =  (editorDialogResult == com.ms.wfc.ui.DialogResult.OK) ? ee.getLastSelectedParameter() : null;
				ee = null;
				// Choosing the parameter this box already shows changes nothing.
				if((editorDialogResult == com.ms.wfc.ui.DialogResult.OK) && (lastSelectedParameter != null) && (!lastSelectedParameter.Equals(getParameter())))
				{
					// The link is written only if the current value is still the one from before
					// the dialog, or there was none; this compares references, not contents.
					if(originalValueAssignedToCancel == null || originalValueAssignedToCancel == currentParameter.getValue())
					{
						// Linking to another parameter stores its name as both the value and the
						// display text.
						setParameterValue(new Pair(lastSelectedParameter.getName(), lastSelectedParameter.getName()));
					}
				}
				// Always runs, so after OK or cancel the box shows whatever the parameter now
				// holds.
				resetValue();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public int editorDialogResult;
		/// <summary>
		/// Method onButtonClick
		/// </summary>
		private void onButtonClick(Object sender, com.ms.wfc.core.Event @event) 
		{
			onButtonClick(@event);
		}
		/// <summary>
		/// Method layoutControl
		/// </summary>
		private void layoutControl() 
		{
			// Starting size only; adjustSize resizes to the buddy's height on each paint.
			setSize(new com.ms.wfc.ui.Point(20, 20));
			setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
			setVisible(true);
			addOnPaint(new com.ms.wfc.ui.PaintEventHandler(this, "adjustSize"));
			button.setText("...");
			button.setSize(new com.ms.wfc.ui.Point(20, 20));
			button.setDock(com.ms.wfc.ui.ControlDock.FILL);
			button.addOnClick(new com.ms.wfc.core.EventHandler(this, "onButtonClick"));
			button.setLocation(0, 0);
			button.setTabIndex(0);
			button.setTabStop(true);
			button.setAnchor(com.ms.wfc.ui.ControlAnchor.ALL);
			setNewControls(new com.ms.wfc.ui.Control[]{button});
		}
		/// <summary>
		/// Method adjustSize
		/// </summary>
		private void adjustSize(Object source, com.ms.wfc.ui.PaintEvent @event) 
		{
			// Keeps the button square and as tall as the buddy on every repaint, so a buddy height
			// change reaches it; assumes a buddy is set.
			setSize(buddy.getHeight(), buddy.getHeight());
			button.setSize(getSize());
		}
		/// <summary>
		/// Method onBuddyMouseEnter: over a buddy whose parameter holds an equation, the tooltip shows
		/// it (the user's expression when there is one, as resetValue shows); onBuddyMouseLeave takes it off.
		/// </summary>
		private void onBuddyMouseEnter(Object source, com.ms.wfc.core.Event event_) 
		{
			IParameter currentParameter = getParameter();
			if (currentParameter != null && currentParameter.hasEquation())
			{
				String expression = currentParameter.getUserExpression();
				equationToolTip.setToolTip(buddy, expression != null ? expression : currentParameter.getEquation());
			}
		}
		/// <summary>
		/// Method onBuddyMouseLeave
		/// </summary>
		private void onBuddyMouseLeave(Object source, com.ms.wfc.core.Event event_) 
		{
			equationToolTip.removeAll();
		}
		/// <summary>
		/// Field buddyMouseEnterHandler
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public com.ms.wfc.core.EventHandler buddyMouseEnterHandler;
		/// <summary>
		/// Field buddyMouseLeaveHandler
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public com.ms.wfc.core.EventHandler buddyMouseLeaveHandler;
		[com.ms.vjsharp.cor.JavaFlags(0x4)] 
		public override void onGotFocus(com.ms.wfc.core.Event @event) 
		{
			base.onGotFocus(@event);
			button.setFont(com.renvonix.ui.StandardPage.BOLD_FONT);
			java.lang.System.@out.println(ApplicationContext.getShortClassNameAndHash(this));
		}
	}
}
