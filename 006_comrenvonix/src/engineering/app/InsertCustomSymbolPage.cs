/*
 * Runs a dialog page for inserting a stored block as a symbol, where the user fills in the block's
 * tagged text fields and sets its X/Y scale and rotation, and every change is pushed at once into
 * a StoredBlockMediator. The constructor pairs each tagged field definition with an instance,
 * taken from an existing block instance or from the mediator's current block definition. It then
 * lays out the controls, fills the field list, and initializes the mediator together with the page
 * helper. show() builds the page, copies an existing instance's placement into it, and opens it in
 * a dialog; the nested CustomSymbolPageHelper applies the mediator's changes on OK and cancels
 * them on Cancel. A single insideChange flag keeps the control event handlers from reacting while
 * the page itself is writing to those controls.
 */
namespace com.renvonix.engineering.app
{
	using System;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.renvonix.engineering.client;
	using com.renvonix.engineering.ui;
	using com.renvonix.geometry;
	using com.ms.vjsharp.lang;
	using com.renvonix.ui;
	using com.renvonix.utils;
	using com.renvonix.executive.locale;
	using java.util;
	using com.fenvovio.jgl;
	
	public class InsertCustomSymbolPage : com.renvonix.engineering.app.SymbolInsertionPage
	{
		private StoredBlockMediator mediator;
		/// <summary>
		/// Maps each tagged field definition to the instance that holds its current value;
		/// getInstanceForDefinition fills it lazily and getTaggedFieldInstances reads it.
		/// </summary>
		private com.fenvovio.jgl.HashMap taggedDefinitionInstanceMap = new com.fenvovio.jgl.HashMap();
		private double xScale = 1.0;
		private double yScale = 1.0;
		/// <summary>
		/// Scale and rotation start at 1.0, 1.0 and zero, and initDialog writes these values into
		/// the edits before any instance placement is applied.
		/// </summary>
		private AngleUV symbolRotationAngle = AngleUV.ZERO;
		/// <summary>
		/// Set while the page writes to its own controls or the mediator, so that the value-changed
		/// handlers and the guarded setters return early instead of re-entering.
		/// </summary>
		private bool insideChange;
		private PageHelper helper;
		private BlockListener listener;
		private IBlockInstance blockInstance;
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatLabel promptLabel = new FlatLabel();
		private FlatRichEdit taggedFieldRichEdit = new FlatRichEdit();
		private FlatListBox taggedFieldListBox = new FlatListBox();
		private FlatLabel selectTagFieldLabel = new FlatLabel();
		private DoubleEdit yScaleEdit = new DoubleEdit();
		private DoubleEdit xScaleEdit = new DoubleEdit();
		private FlatLabel xScalelabel = new FlatLabel();
		private FlatLabel yScaleLabel = new FlatLabel();
		private FlatLabel symbolRotationAngleLabel = new FlatLabel();
		private AngleEdit symbolRotationAngleEdit = new AngleEdit();
		private FlatGroupBox symbolScaleAndRotationGroupBox = new FlatGroupBox();
		
		public InsertCustomSymbolPage(IBlockInstance blockInstance, StoredBlockMediator mediator, BlockListener listener)
		{
			this.setLocalizationMode(2);

			this.mediator = mediator;
			this.blockInstance = blockInstance;
			this.listener = listener;
			// Stays an empty sequence when there is neither a block instance nor a mediator
			// definition, which leaves the list empty and its controls disabled.
			Sequence taggedFieldDefinitions = new com.fenvovio.jgl.Array();
			if (blockInstance != null)
			{
				mediator.setBlockInstance(blockInstance);
				taggedFieldDefinitions = blockInstance.getDefinition().getTaggedFieldDefinitions();
				
				// Seeds the map with the instance's existing field values so that
				// getInstanceForDefinition reuses them instead of creating defaults.
				ForwardIterator instancesIt = blockInstance.getTaggedFieldInstances().start();
				while (!(instancesIt.atEnd()))
				{
					TaggedFieldInstance instance = (TaggedFieldInstance)instancesIt.nextElement();
					taggedDefinitionInstanceMap.add(instance.getTaggedFieldDefinition(), instance);

				}
			}
			else
				if (mediator.getBlockDefinition() != null)
			{
				taggedFieldDefinitions = mediator.getBlockDefinition().getTaggedFieldDefinitions();
			}
			// The scale edits use the current distance precision of the mediator's context.
			int distancePrecision = mediator.getContext().getDistanceFactory().getCurrentPrecision();
			this.xScaleEdit.setPrecision(distancePrecision);
			this.yScaleEdit.setPrecision(distancePrecision);
			this.xScaleEdit.setContext(mediator.getContext());
			this.yScaleEdit.setContext(mediator.getContext());
			this.symbolRotationAngleEdit.setContext(mediator.getContext());
			// Order matters: the controls must exist before initList loads them, initList must
			// fill the map before initMediator passes its instances on, and initMediator creates
			// the helper that show() later needs.
			this.initForm();
			this.setSymbolReceiver(this.taggedFieldRichEdit);
			this.initList(taggedFieldDefinitions);
			this.initDialog();
			this.initResources();
			initMediator();
			setHelpID("INSERT_CUSTOM_SYMBOL");
            this.setLayout(0);
			

		}
		
		public static void  show(StandardBrowser owner, IBlockInstance blockInstance, StoredBlockMediator mediator, BlockListener listener, System.String pageTitle)
		{
			InsertCustomSymbolPage page = new InsertCustomSymbolPage(blockInstance, mediator, listener);
			page.setPageTitle(pageTitle);
			// The owner must be an EngineeringBrowser, otherwise this cast throws.
			if (((EngineeringBrowser) owner).allowTextColor())
			{
				page.initUIScheme(((EngineeringBrowser) owner).getColorScheme());
			}
			// Runs after the constructor, when insideChange is false, so the guarded setters do
			// update the edits and the mediator.
			if (blockInstance != null)
			{
				page.initializeInstanceFields(blockInstance);
			}
			PageHelper.showPageInDialog(owner, page, page.helper);
		}
		public virtual Sequence getTaggedFieldInstances()
		{
			// Returns a new Array filled with the map's values, including instances for preset
			// definitions that the list does not show; the order follows the map's enumeration.
			Sequence result = new com.fenvovio.jgl.Array();
			Enumeration instanceElements = taggedDefinitionInstanceMap.elements();
			while (instanceElements.hasMoreElements())
			{
				TaggedFieldInstance instance = (TaggedFieldInstance) instanceElements.nextElement();
				result.add(instance);
			}
			return result;
		}
		public virtual bool hasFillableTaggedFieldDefinitions()
		{
			// True only when initList added at least one non-preset definition.
			return taggedFieldListBox.getItemCount() > 0;
		}
		public virtual void  initializeInstanceFields(IBlockInstance blockInstance)
		{
			InsertCustomSymbolPage page = this;
			// Pushes the instance's rotation, scales and position into both the edits and the
			// mediator, overwriting the defaults that initMediator sent.
			mediator.setTaggedFieldInstances(getTaggedFieldInstances());
			page.setRotationAngle(blockInstance.getRotationAngle());
			page.setXScale(blockInstance.getxScale());
			page.setYScale(blockInstance.getyScale());
			mediator.setPositionPoint(blockInstance.getPositionPoint());
		}
		public virtual void  initMediator()
		{
			// Activates the mediator before its state is set; updatePageHelper later cancels the
			// dialog if the mediator is no longer active.
			mediator.activate();
			mediator.setTaggedFieldInstances(getTaggedFieldInstances());
			mediator.setRotationAngle(symbolRotationAngle);
			mediator.setXScale(xScale);
			mediator.setYScale(yScale);
			if (this.blockInstance != null)
			{
				mediator.setBlockDefinition(this.blockInstance.getDefinition());
			}
			// The page serves as both the helper's control and the outer page, and the mediator is
			// what the helper observes.
			PageHelper pageHelper = new InsertCustomSymbolPage.CustomSymbolPageHelper(this, this, this.mediator);
			this.helper = pageHelper;
		}
		public virtual void  setPageTitle(System.String pageTitle)
		{
			this.setText(pageTitle);
		}
		public override void  childGotFocus(Control child)
		{
			base.childGotFocus(child);
		}
		private TaggedFieldInstance getInstanceForDefinition(ITaggedFieldDefinition definition)
		{
			// When the definition has no instance yet, one is built with the definition's tag and
			// default value and then stored, so later calls return that same object.
			object result = taggedDefinitionInstanceMap.get(definition);
			if (result == null)
			{
				TaggedFieldInstance instance = new TaggedFieldInstance();
				instance.setTag(definition.getTag());
				instance.setValue(definition.getDefaultValue());
				taggedDefinitionInstanceMap.add(definition, instance);
				return instance;
			}
			else
			{
				return (TaggedFieldInstance) result;
			}
		}
		private void  initDialog()
		{
			// Guards the value-changed handlers while the edits are filled; the rotation edit
			// takes its value in radians.
			insideChange = true;
			this.xScaleEdit.setValue(xScale);
			this.yScaleEdit.setValue(yScale);
			this.symbolRotationAngleEdit.setValue(symbolRotationAngle.getRadians());
			insideChange = false;
		}
		private void  initList(Sequence taggedFieldDefinitions)
		{
			if (insideChange)
				return ;
			insideChange = true;
			this.taggedFieldListBox.removeAll();
			ForwardIterator instancesIt = taggedFieldDefinitions.start();
			// Every definition gets an instance in the map, but only non-preset ones become list
			// items.
			while (instancesIt.hasMoreElements())
			{
				ITaggedFieldDefinition definition = (ITaggedFieldDefinition)instancesIt.nextElement();
				TaggedFieldInstance instance = this.getInstanceForDefinition(definition);
				if (!definition.isPreset())
				{
					taggedFieldListBox.addItem(new InsertCustomSymbolPage.TaggedFieldListHelper(this, definition, instance));
				}
			}
			// Sends the mediator the full set of instances, including defaults created just above.
			this.mediator.setTaggedFieldInstances(getTaggedFieldInstances());
			if (taggedFieldListBox.getItemCount() > 0)
			{
				// The selection handler returns early here because insideChange is set, so the
				// editor for the first item is loaded below instead.
				taggedFieldListBox.setSelectedIndex(0);
				bool designTag = false;
				TaggedFieldListHelper helper = (TaggedFieldListHelper) taggedFieldListBox.getSelectedItem();
				if (helper != null)
				{
					ITaggedFieldDefinition definition = helper.getTaggedFieldDefinition();
					if (definition != null)
					{
						designTag = definition.isDesignTag();
					}
				}
				TextBundle tb = helper.instance.getTextBundle();
				// A design tag shows the localized default text, and the editor and insert button
				// are disabled for it.
				if (designTag)
				{
					System.String defaultRichText = RichTextHelper.makeRichText(LString.getLocalizedString("DEFAULT_VALUE_TEXT"), tb.getFormat(), tb.getFont());
					this.taggedFieldRichEdit.setRTF(defaultRichText);
				}
				else
				{
					System.String rtfText = helper.getValue();
					if (rtfText != null && StringImpl.length(rtfText) > 0)
					{
						// Values that do not start with an RTF header are treated as plain text
						// and wrapped as rich text using the text bundle's format and font.
						if (!(StringImpl.startsWith(rtfText, "{\\rtf")))
						{
							rtfText = RichTextHelper.makeRichText(rtfText, tb.getFormat(), tb.getFont());
						}
						// setRTF runs while insideChange is set, so onTagFieldEditTextChanged does
						// not write the loaded text back into the instance.
						this.taggedFieldRichEdit.setRTF(rtfText);
					}
					else
					{
						// An empty value clears the editor and applies the bundle's font and
						// horizontal alignment so that typed text uses them.
						this.taggedFieldRichEdit.setText("");
						this.taggedFieldRichEdit.setFont(tb.getFont().getFont());
						this.taggedFieldRichEdit.setTextAlign(tb.getHorizontalFormat());
					}
				}

				this.setPrompt(helper.getPrompt());
				this.insertSymbolButton.setEnabled(!designTag);
				this.taggedFieldRichEdit.setEnabled(!designTag);
			}
			else
			{
				// With no fillable fields, all tag-entry controls are disabled and only scale and
				// rotation stay editable.
				this.taggedFieldListBox.setEnabled(false);
				this.promptLabel.setEnabled(false);
				this.taggedFieldRichEdit.setEnabled(false);
				this.insertSymbolButton.setEnabled(false);
				this.selectTagFieldLabel.setEnabled(false);
			}
			insideChange = false;
		}
		private void  initResources()
		{
			this.xScaleEdit.setCaptionLabel(this.xScalelabel);
			this.yScaleEdit.setCaptionLabel(this.yScaleLabel);
			this.symbolRotationAngleEdit.setCaptionLabel(this.symbolRotationAngleLabel);
			this.taggedFieldRichEdit.setCaptionLabel(this.promptLabel);
			this.taggedFieldListBox.setCaptionLabel(this.selectTagFieldLabel);
		}
		private void  initUIScheme(ColorScheme colorScheme)
		{
			if (insideChange)
				return ;
			insideChange = true;
			// The RTF is captured before the colors change and written back afterwards when there
			// is text, so the field's content ends up as it was before the recoloring.
			System.String rtf = taggedFieldRichEdit.getRTF();
			this.taggedFieldRichEdit.setBackColor(ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(ColorScheme.BACKGROUND_COLOR_INDEX)));
			this.taggedFieldRichEdit.setForeColor(ColorScheme.convertColorIntToWFCColor(colorScheme.getColor(ColorScheme.ANNOTATION_COLOR_INDEX)));
			if (StringImpl.length(taggedFieldRichEdit.getText()) > 0)
			{
				this.taggedFieldRichEdit.setRTF(rtf);
			}
			insideChange = false;
		}
		private void  onRotationAngleValueChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			// The angle read from the edit becomes both the page's value and the mediator's.
			symbolRotationAngle = symbolRotationAngleEdit.getAngle();
			mediator.setRotationAngle(symbolRotationAngle);
			insideChange = false;
		}
		private void  onTagFieldEditTextChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			TaggedFieldListHelper taggedFieldListHelper = (TaggedFieldListHelper) taggedFieldListBox.getSelectedItem();
			if (taggedFieldListHelper.instance != null)
			{
				// Stores the editor's RTF, not plain text, in the selected item's instance; that
				// object is the one held in the map, so getTaggedFieldInstances returns the edited
				// value.
				taggedFieldListHelper.instance.setValue(this.taggedFieldRichEdit.getRTF());
			}
			insideChange = false;
		}
		private void  onTagFieldListSelectedIndexChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			TaggedFieldListHelper helper = (TaggedFieldListHelper) taggedFieldListBox.getSelectedItem();
			this.setPrompt(helper.getPrompt());
			bool designTag = helper.getTaggedFieldDefinition().isDesignTag();
			this.insertSymbolButton.setEnabled(!designTag);
			this.taggedFieldRichEdit.setEnabled(!designTag);
			// Clearing runs while insideChange is set, so the text-changed handler cannot
			// overwrite the newly selected instance's value with an empty string.
			this.taggedFieldRichEdit.clear();
			TextBundle tb = helper.instance.getTextBundle();
			if (designTag)
			{
				System.String defaultRichText = RichTextHelper.makeRichText(LString.getLocalizedString("DEFAULT_VALUE_TEXT"), tb.getFormat(), tb.getFont());
				this.taggedFieldRichEdit.setRTF(defaultRichText);
			}
			else
			{
			System.String rtfText = helper.getValue();
			if (rtfText != null && StringImpl.length(rtfText) > 0)
			{
				if (!(StringImpl.startsWith(rtfText, "{\\rtf")))
				{
					rtfText = RichTextHelper.makeRichText(rtfText, tb.getFormat(), tb.getFont());
				}
				this.taggedFieldRichEdit.setRTF(rtfText);
			}
			else
			{
				this.taggedFieldRichEdit.setText("");
				this.taggedFieldRichEdit.setFont(tb.getFont().getFont());
				this.taggedFieldRichEdit.setTextAlign(tb.getHorizontalFormat());
			}
			}
			
			// Selecting everything and then moving the selection start to its end leaves the caret
			// after the text with nothing selected.
			this.taggedFieldRichEdit.selectAll();
			this.taggedFieldRichEdit.setSelectionStart(this.taggedFieldRichEdit.getSelectionEnd());
			this.insideChange = false;
		}
		private void  onXScaleEditValueChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			// Only valid entries are stored; an invalid entry leaves the last good value in both
			// the field and the mediator. The edit also rejects zero and negative values.
			if (xScaleEdit.valueIsValid())
			{
				xScale = xScaleEdit.getDoubleValue();
				mediator.setXScale(xScale);
			}
			insideChange = false;
		}
		private void  onYScaleEditValueChanged(System.Object source, Event e)
		{
			if (insideChange)
				return ;
			insideChange = true;
			if (yScaleEdit.valueIsValid())
			{
				yScale = yScaleEdit.getDoubleValue();
				mediator.setYScale(yScale);
			}
			insideChange = false;
		}
		
		private void  setPrompt(System.String prompt)
		{
			this.promptLabel.setText(prompt);
		}
		private void  setRotationAngle(AngleUV symbolRotationAngle)
		{
			// Guarded so that setting the edit's angle does not trigger
			// onRotationAngleValueChanged; the field, the edit and the mediator all receive the
			// same angle.
			if (insideChange)
				return ;
			insideChange = true;
			this.symbolRotationAngle = symbolRotationAngle;
			this.symbolRotationAngleEdit.setAngle(symbolRotationAngle);
			mediator.setRotationAngle(symbolRotationAngle);
			insideChange = false;
		}
		private void  setXScale(double xScale)
		{
			// Works like setRotationAngle: the guard stops the edit's value-changed handler from
			// re-applying the value.
			if (insideChange)
				return ;
			insideChange = true;
			this.xScale = xScale;
			this.xScaleEdit.setValue(xScale);
			mediator.setXScale(xScale);
			insideChange = false;
		}
		private void  setYScale(double yScale)
		{
			if (insideChange)
				return ;
			insideChange = true;
			this.yScale = yScale;
			yScaleEdit.setValue(yScale);
			mediator.setYScale(yScale);
			insideChange = false;
		}
		/// Clean up any resources being used.
		public override void  dispose()
		{
			// Detaches the text-changed handler before the controls are disposed.
			taggedFieldRichEdit.removeOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTagFieldEditTextChanged"));
			base.dispose();
			this.components.dispose();
		}
		private void  initForm()
		{
			this.setText(LString.getLocalizedString("DLG_INSERT_CUSTOM_SYMBOL"));
			this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
			this.setSize(new com.ms.wfc.ui.Point(440, 250));
			// selectTagFieldLabel
			// 
			this.selectTagFieldLabel.setControlID("selectTagFieldLabel");
			this.selectTagFieldLabel.setAllowDrop(true);
			this.selectTagFieldLabel.setLocation(new com.ms.wfc.ui.Point(8, 2));
			this.selectTagFieldLabel.setSize(new com.ms.wfc.ui.Point(132, 16));
			this.selectTagFieldLabel.setTabIndex(0);
			this.selectTagFieldLabel.setTabStop(false);
			this.selectTagFieldLabel.setText(LString.getLocalizedString("SELECT_TAG_FIELD_LABEL"));
			// 
			// taggedFieldListBox
			// 
			this.taggedFieldListBox.setControlID("taggedFieldListBox");			
			this.taggedFieldListBox.setLocation(new com.ms.wfc.ui.Point(8, 20));
			this.taggedFieldListBox.setSize(new com.ms.wfc.ui.Point(132, 240));
			this.taggedFieldListBox.setTabIndex(1);
			this.taggedFieldListBox.setUseTabStops(true);
			this.taggedFieldListBox.setBorderStyle(BorderStyle.FIXED_SINGLE);
			// Event handlers are bound by method-name string, so renaming a handler method breaks
			// that binding.
			this.taggedFieldListBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTagFieldListSelectedIndexChanged"));
			// 
			// promptLabel
			// 
			this.promptLabel.setControlID("promptLabel");
			this.promptLabel.setLocation(new com.ms.wfc.ui.Point(158, 20));
			this.promptLabel.setSize(new com.ms.wfc.ui.Point(200, 16));
			this.promptLabel.setTabIndex(3);
			this.promptLabel.setTabStop(false);
			this.promptLabel.setText(LString.getLocalizedString("PROMPT_LABEL"));
			// 
			// insertSymbolButton
			// 
			this.insertSymbolButton.setLocation(new com.ms.wfc.ui.Point(364, 15));
			this.insertSymbolButton.setSize(new com.ms.wfc.ui.Point(70, 23));
			this.insertSymbolButton.setTabIndex(10);
			this.insertSymbolButton.setTabStop(false);
			this.insertSymbolButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onInsertSymbolButtonClicked"));
			// 
			// taggedFieldRichEdit
			// 
			this.taggedFieldRichEdit.setControlID("taggedFieldRichEdit");
			this.taggedFieldRichEdit.setLocation(new com.ms.wfc.ui.Point(158, 42));
			this.taggedFieldRichEdit.setSize(new com.ms.wfc.ui.Point(276, 76));
			this.taggedFieldRichEdit.setTabIndex(4);
			this.taggedFieldRichEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
			// Editor text changes flow into the selected instance through this handler.
			this.taggedFieldRichEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTagFieldEditTextChanged"));
			// 
			// symbolScaleAndRotationGroupBox
			// 
			this.symbolScaleAndRotationGroupBox.setControlID("symbolScaleAndRotationGroupBox");
			this.symbolScaleAndRotationGroupBox.setLocation(new com.ms.wfc.ui.Point(158, 127));
			this.symbolScaleAndRotationGroupBox.setSize(new com.ms.wfc.ui.Point(256, 130));
			this.symbolScaleAndRotationGroupBox.setTabIndex(7);
			this.symbolScaleAndRotationGroupBox.setTabStop(false);
			this.symbolScaleAndRotationGroupBox.setText(LString.getLocalizedString("SYMBOL_SCALE_AND_ROTATION"));
			// 
			// xScalelabel
			// 
			this.xScalelabel.setControlID("xScalelabel");
			this.xScalelabel.setAllowDrop(true);
			this.xScalelabel.setLocation(new com.ms.wfc.ui.Point(28, 20));
			this.xScalelabel.setSize(new com.ms.wfc.ui.Point(48, 16));
			this.xScalelabel.setTabIndex(0);
			this.xScalelabel.setTabStop(false);
			this.xScalelabel.setText(LString.getLocalizedString("X_SCALE_LABEL"));
			// 
			// xScaleEdit
			// 
			this.xScaleEdit.setControlID("xScaleEdit");
			// These locations are relative to the group box, because the scale and rotation
			// controls are its children (see setNewControls below).
			this.xScaleEdit.setLocation(new com.ms.wfc.ui.Point(108, 20));
			this.xScaleEdit.setSize(new com.ms.wfc.ui.Point(64, 21));
			this.xScaleEdit.setTabIndex(1);
			this.xScaleEdit.setValue(1.0);
			this.xScaleEdit.setAllowNegativeValues(false);
			this.xScaleEdit.setAllowZeroValues(false);
			this.xScaleEdit.setAcceptEquations(false);
			this.xScaleEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.xScaleEdit.setShowSpinner(false);
			this.xScaleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onXScaleEditValueChanged"));
			this.xScaleEdit.setSpinnerIncrement(1.0);
			// 
			// yScaleLabel
			// 
			this.yScaleLabel.setControlID("yScaleLabel");
			this.yScaleLabel.setAllowDrop(true);
			this.yScaleLabel.setLocation(new com.ms.wfc.ui.Point(28, 51));
			this.yScaleLabel.setSize(new com.ms.wfc.ui.Point(48, 16));
			this.yScaleLabel.setTabIndex(2);
			this.yScaleLabel.setTabStop(false);
			this.yScaleLabel.setText(LString.getLocalizedString("Y_SCALE_LABEL"));
			// 
			// yScaleEdit
			// 
			this.yScaleEdit.setControlID("yScaleEdit");
			this.yScaleEdit.setLocation(new com.ms.wfc.ui.Point(108, 51));
			this.yScaleEdit.setSize(new com.ms.wfc.ui.Point(64, 21));
			this.yScaleEdit.setTabIndex(3);
			this.yScaleEdit.setValue(1.0);
			this.yScaleEdit.setAllowNegativeValues(false);
			this.yScaleEdit.setAllowZeroValues(false);
			this.yScaleEdit.setAcceptEquations(false);
			this.yScaleEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.yScaleEdit.setShowSpinner(false);
			this.yScaleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onYScaleEditValueChanged"));
			this.yScaleEdit.setSpinnerIncrement(1.0);
			// 
			// symbolRotationAngleLabel
			// 
			this.symbolRotationAngleLabel.setControlID("symbolRotationAngleLabel");
			this.symbolRotationAngleLabel.setLocation(new com.ms.wfc.ui.Point(28, 82));
			this.symbolRotationAngleLabel.setSize(new com.ms.wfc.ui.Point(100, 16));
			this.symbolRotationAngleLabel.setTabIndex(5);
			this.symbolRotationAngleLabel.setTabStop(false);
			this.symbolRotationAngleLabel.setText(LString.getLocalizedString("ROTATION_ANGLE_LABEL"));
			// 
			// symbolRotationAngleEdit
			// 
			this.symbolRotationAngleEdit.setControlID("symbolRotationAngleEdit");
			this.symbolRotationAngleEdit.setLocation(new com.ms.wfc.ui.Point(108, 100));
			this.symbolRotationAngleEdit.setSize(new com.ms.wfc.ui.Point(64, 21));
			this.symbolRotationAngleEdit.setTabIndex(6);
			this.symbolRotationAngleEdit.setTabStop(true);
			symbolRotationAngleEdit .setValue(0.0);
			symbolRotationAngleEdit .setBorderStyle(BorderStyle.FIXED_SINGLE);
			symbolRotationAngleEdit .addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onRotationAngleValueChanged"));
			// The final size replaces the earlier one: the width is 132 + 256 + 60 = 448 and the
			// height is 240 + 40 = 280.
			int cWidth = this.taggedFieldListBox.getWidth() + this.symbolScaleAndRotationGroupBox.getWidth() + 60;
			int cHeight = this.taggedFieldListBox.getHeight() + 40;
			setSize(cWidth, cHeight);

            // Only the top-level controls are added to the page; the scale and rotation controls
            // are added inside the group box.
            this.setNewControls(new com.ms.wfc.ui.Control[] { this.selectTagFieldLabel, this.taggedFieldListBox, this.taggedFieldRichEdit, 
                this.promptLabel, this.insertSymbolButton, this.symbolScaleAndRotationGroupBox });
            this.symbolScaleAndRotationGroupBox.setNewControls(new com.ms.wfc.ui.Control[] { this.xScalelabel, 
                this.xScaleEdit, this.yScaleLabel, this.yScaleEdit, this.symbolRotationAngleLabel, 
                this.symbolRotationAngleEdit });
		}
		
		/// <summary>
		/// List item pairing a definition with its instance; the list box displays it through
		/// ToString, which uses the definition's text.
		/// </summary>
		private class TaggedFieldListHelper
		{
			private InsertCustomSymbolPage outer;
			public ITaggedFieldDefinition definition;
			public TaggedFieldInstance instance;

			public TaggedFieldListHelper(InsertCustomSymbolPage enclosing_Renamed, ITaggedFieldDefinition definition, TaggedFieldInstance instance):base()
			{
				InitBlock(enclosing_Renamed);
				this.definition = definition;
				this.instance = instance;
			}
			
			private void  InitBlock(InsertCustomSymbolPage enclosing_Renamed)
			{
				this.outer = enclosing_Renamed;
			}
			
			public override System.String ToString()
			{
				System.String result = definition.ToString();

				return result;
			}
			public virtual ITaggedFieldDefinition getTaggedFieldDefinition()
			{
				return definition;
			}
			public virtual System.String getValue()
			{
				// Reads the instance's current value, which the text-changed handler keeps updated
				// as RTF.
				return instance.getValue();
			}
			public virtual System.String getPrompt()
			{
				return definition.getPrompt();
			}
		}


		/// <summary>
		/// Ties the dialog's OK and Cancel to the mediator and closes the silent plugin afterwards
		/// when the listener is in silent mode.
		/// </summary>
		public class CustomSymbolPageHelper:PageHelper
		{
			private InsertCustomSymbolPage outer;
			public CustomSymbolPageHelper(InsertCustomSymbolPage enclosing_Renamed, UserControl dummy0, com.renvonix.utils.Mediator dummy1):base(dummy0, dummy1)
			{
				InitBlock(enclosing_Renamed);
			}
			private void InitBlock(InsertCustomSymbolPage enclosing_Renamed)
			{
				this.outer = enclosing_Renamed;
			}
			public override void updatePageHelper(System.Object argument)
			{
				// Called on mediator updates: an inactive mediator cancels the dialog, otherwise
				// the OK state is re-checked.
				if (!outer.mediator.isActive())
				{
					this.processCancel(getDialog());
				}
				else
				{
					checkDialogOk();
				}
			}
			public override  bool processOk(StandardDialog dialog)
			{
				// Bitmap recreation is forced before apply, and the helper stops observing first
				// so that notifications raised by apply no longer reach updatePageHelper.
				this.outer.listener.forceTaggedFieldInstanceBitmapRecreation(true);
				this.outer.mediator.deleteObserver(this);
				this.outer.mediator.apply();
				dialog.close();

				if (this.outer.listener.isInSilentMode())
				{
					this.outer.listener.shutdownSilentPlugin();
				}
				return true;
			}
			public override  void processCancel(StandardDialog dialog)
			{
				this.outer.mediator.deleteObserver(this);
				this.outer.mediator.cancelApply();
				// The dialog may be null when this is reached from updatePageHelper through
				// getDialog().
				if (dialog != null)
				{
					dialog.close();
				}
				if (this.outer.listener.isInSilentMode())
				{
					this.outer.listener.shutdownSilentPlugin();
				}
			}
		}
	}
}
