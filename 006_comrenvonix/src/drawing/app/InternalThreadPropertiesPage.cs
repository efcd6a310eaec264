using System;
using com.renvonix.ui;
using com.renvonix.drawing.client;
using com.renvonix.utils;
using com.renvonix.engineering.ui;
using com.renvonix.drawing.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app 
{

	public class InternalThreadPropertiesPage : StandardPage
	{
		private DrawingBrowser browser;
		private PageHelper helper;
		private bool insideChange;
		private InternalThreadPropertiesMediator mediator;

		//*** Control snippet starts here: DO NOT EDIT!
        public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
        private FlatCheckBox useDefaultValuesCheckBox = new FlatCheckBox();
        private FlatGroupBox internalThreadGroupBox = new FlatGroupBox();
        private FlatPictureBox intAxialThreadPictureBox = new FlatPictureBox();
        private FlatComboBox intMinorDiaAxialLayerComboBox = new FlatComboBox();
        private FlatLabel intStartAngleLabel = new FlatLabel();
        private AngleEdit intStartAngleEdit = new AngleEdit();
        private FlatLabel intEmptyAngleLabel = new FlatLabel();
        private AngleEdit intEmptyAngleEdit = new AngleEdit();
        private FlatPictureBox intRadialThreadPictureBox = new FlatPictureBox();
        private FlatComboBox intMinorDiaRadialLayerComboBox = new FlatComboBox();
		//*** Control snippet ends here

		public InternalThreadPropertiesPage(DrawingBrowser browser,
			InternalThreadPropertiesMediator mediator) : base()
		{
			// Make sure localization occurs
			setLocalizationMode(2);

			this.browser = browser;

			intStartAngleEdit.setContext(browser.getContext());
			intEmptyAngleEdit.setContext(browser.getContext());

			// Ui Auto Generated
			initForm();
			//-------------------
			
			// Also fills the layer combo boxes (they need the mediator's drafting context) and
			// updates the helper.
			initMediator(mediator);

			// Register help text
			setHelpID("INTERNAL_THREAD_PROPERTIES");

			setLayout(0);
		}

		public static void show(DrawingBrowser browser)
		{
			InternalThreadPropertiesMediator mediator =
				browser.getContext().getInternalThreadPropertiesMediator();
			InternalThreadPropertiesPage page = new InternalThreadPropertiesPage(browser, mediator);

			// Use a customized dialog here so we get Ok/Cancel on dialog level instead of page level
			StandardDialog dialog = new StandardDialog(browser, page);

			if (dialog.showDialog() == com.ms.wfc.ui.DialogResult.OK)
			{
				// commit all changes in each page
				page.doApplyAction();
			}
			dialog.dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
            components.dispose();
		}
		
		/// <summary>
		/// Called when the OK button is pressed in order to do any necessary page updating
		/// </summary>
		public virtual void doApplyAction()
		{
			mediator.commit();
		}

		private void enableThreadPropertiesFields(bool useDefaultValues)
		{
			bool enabledValue = true;

			internalThreadGroupBox.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intAxialThreadPictureBox.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intMinorDiaAxialLayerComboBox.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intStartAngleLabel.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intStartAngleEdit.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intEmptyAngleLabel.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intEmptyAngleEdit.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intRadialThreadPictureBox.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
			intMinorDiaRadialLayerComboBox.setEnabled((useDefaultValues) ? !enabledValue : enabledValue);
		}

		private String getLayerLinePatternString(EntityLayer layer)
		{
			String layerName = LString.getLocalizedString("RENVONIX_DETAIL_VIEW_BORDER_LAYER_NAME_AND_LINEPATTERN",
				layer.getName(),
				layer.getLinePattern().getName());
			return layerName;
		}

		private com.ms.wfc.ui.Bitmap getTransparentBitmap(String bitmapName)
		{
			com.ms.wfc.ui.Bitmap bmp = (com.ms.wfc.ui.Bitmap)LImage.getLocalizedImage(bitmapName);
			bmp.setTransparentColor(com.ms.wfc.ui.Color.WHITE);
			bmp.setTransparent(true);

			return bmp;
		}

		/// <summary>
		/// Initializes the Layers combo boxes
		/// </summary>
		private void initLayersComboBox()
		{
  			if (insideChange)
				return;
  			insideChange = true;

			intMinorDiaRadialLayerComboBox.removeAll();
			intMinorDiaAxialLayerComboBox.removeAll();

			// Get handle to a drafting context
			com.fenvovio.jgl.Sequence entityLayers = ((DrawingContext)mediator.getEngineeringContext()).getEntityLayers();
 			com.fenvovio.jgl.ForwardIterator eLayerIterator = entityLayers.start();

            while (eLayerIterator.hasMoreElements())
			{
				EntityLayer currentLayer = (EntityLayer)eLayerIterator.nextElement();
				ComboBoxHelper comboBoxHelper = new ComboBoxHelper(getLayerLinePatternString(currentLayer), currentLayer);
				intMinorDiaRadialLayerComboBox.addItem(comboBoxHelper);
				intMinorDiaAxialLayerComboBox.addItem(comboBoxHelper);
			}
			insideChange = false;
		}

		private void initMediator(InternalThreadPropertiesMediator internalThreadMediator)
		{
			mediator = internalThreadMediator;

			com.fenvovio.jgl.HashMap newInternalThreads = new com.fenvovio.jgl.HashMap();
			DrawingSceneBuilder editSheetBuilder = (DrawingSceneBuilder)browser.getActiveSheetViewer().getSceneBuilder();

			// Get Current Selected object
			com.fenvovio.jgl.Sequence currentSelection = browser.getContext().getCurrentSelectedElements();
			com.fenvovio.jgl.ForwardIterator currentSelectionIterator = currentSelection.start();
			while (currentSelectionIterator.hasMoreElements())
			{
				Object selectedElement = currentSelectionIterator.nextElement();
				if (selectedElement is IDecoratorPrimitive)
				{
					IDecoratorPrimitive selDecoratorPrimitive = (IDecoratorPrimitive)selectedElement;
					if (selDecoratorPrimitive.isInternalThread())
					{
						// Put all the internal threads and their movable scenes in a mediator
						newInternalThreads.add(selDecoratorPrimitive, editSheetBuilder.getDraftingComponent(selDecoratorPrimitive));
					}
				}
			}
			mediator.setInternalThreads(newInternalThreads);

			// Fill the layer combo boxes before the helper populates the page
			initLayersComboBox();

			helper = new PageHelper2(this, this, mediator);
			helper.updatePageHelper(null);
		}


		/// <summary>
		/// Transfers the mediator model to the UI controls
		/// </summary>
		private void populate()
		{
			if (insideChange)
				return;
  			insideChange = true;

  			// Set standard controls
			intStartAngleEdit.setValue(mediator.getStartAngle());
			intEmptyAngleEdit.setValue(mediator.getEmptyAngle());
			useDefaultValuesCheckBox.setChecked(mediator.getUseDefaultValues());

			// Get handle to a drafting context
			com.fenvovio.jgl.Sequence entityLayers = ((DrawingContext)mediator.getEngineeringContext()).getEntityLayers();
 			com.fenvovio.jgl.ForwardIterator eLayerIterator = entityLayers.start();

			while (eLayerIterator.hasMoreElements())
			{
				EntityLayer currentLayer = (EntityLayer)eLayerIterator.nextElement();
				ComboBoxHelper comboBoxHelper = new ComboBoxHelper(getLayerLinePatternString(currentLayer), currentLayer);
				int layerId = currentLayer.getId();
				if (mediator.getMinorDiaRadialLayerID() == layerId)
				{
					intMinorDiaRadialLayerComboBox.setSelectedItem(comboBoxHelper);
				}
				if (mediator.getMinorDiaAxialLayerID() == layerId)
				{
					intMinorDiaAxialLayerComboBox.setSelectedItem(comboBoxHelper);
				}
			}
			if(intMinorDiaRadialLayerComboBox.getSelectedItem() == null)
			{
				intMinorDiaRadialLayerComboBox.setSelectedIndex (0);
			}
			if(intMinorDiaAxialLayerComboBox.getSelectedItem() == null)
			{
				intMinorDiaAxialLayerComboBox.setSelectedIndex (0);
			}
			//------
			this.enableThreadPropertiesFields(mediator.getUseDefaultValues());
			insideChange = false;
		}


		#region Events Handling

		// UI Auto Generated
		private void onUseDefaultValuesCheckStateChanged(object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return;
			insideChange = true;

  			bool checkValue = useDefaultValuesCheckBox.getChecked();
			this.enableThreadPropertiesFields(checkValue);
			mediator.setUseDefaultValues(checkValue);
			insideChange = false;
		}

		private void onDrawLayerTypeComboBox(object source, com.ms.wfc.ui.DrawItemEvent e)
		{
			ThreadRepresentationOptionsPage.drawLayerItem(source, e);
		}

		private void onIntMinorDiaRadialLayerChanged(object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return;
			insideChange = true;

			ComboBoxHelper selectedItem = (ComboBoxHelper)intMinorDiaRadialLayerComboBox.getSelectedItem();
			if (selectedItem != null)
			{
				mediator.setMinorDiaRadialLayerID(((EntityLayer)selectedItem.getValue()).getId());
			}
			insideChange = false;
		}

		private void onIntMinorDiaAxialLayerChanged(object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return;
			insideChange = true;

			ComboBoxHelper selectedItem = (ComboBoxHelper)intMinorDiaAxialLayerComboBox.getSelectedItem();
			if (selectedItem != null)
			{
				mediator.setMinorDiaAxialLayerID(((EntityLayer)selectedItem.getValue()).getId());
			}
			insideChange = false;
		}

		private void onIntStartAngleValueChanged(object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return;
			insideChange = true;

			mediator.setStartAngle(intStartAngleEdit.getAngle());
			insideChange = false;
		}

		private void onIntEmptyAngleValueChanged(object source, com.ms.wfc.core.Event e)
		{
			if (insideChange)
				return;
			insideChange = true;

			mediator.setEmptyAngle(intEmptyAngleEdit.getAngle());
			insideChange = false;
		}

		#endregion

		#region Wfc Designer generated code

		//**** Auto UI Generation 

		private void initForm()
		{

			// Main Form
			this.setText(LString.getLocalizedString("INTERNAL_THREAD_PROPERTIES"));
			this.setClientSize(new com.ms.wfc.ui.Point(280, 361));

			// useDefaultValuesCheckBox
			this.useDefaultValuesCheckBox.setControlID("useDefaultValuesCheckBox");
			this.useDefaultValuesCheckBox.setLocation(new com.ms.wfc.ui.Point(8, 8));
			this.useDefaultValuesCheckBox.setSize(new com.ms.wfc.ui.Point(130, 18));
			this.useDefaultValuesCheckBox.setTabIndex(1);
			this.useDefaultValuesCheckBox.setText(LString.getLocalizedString("USE_DEFAULT_VALUES"));
			this.useDefaultValuesCheckBox.setChecked(false);
			this.useDefaultValuesCheckBox.addOnCheckStateChanged(new com.ms.wfc.core.EventHandler(this, "onUseDefaultValuesCheckStateChanged"));
			
			// internalThreadGroupBox
			this.internalThreadGroupBox.setControlID("internalThreadGroupBox");
			this.internalThreadGroupBox.setLocation(new com.ms.wfc.ui.Point(8, 31));
			this.internalThreadGroupBox.setSize(new com.ms.wfc.ui.Point(268, 325));
			this.internalThreadGroupBox.setTabIndex(2);
			this.internalThreadGroupBox.setTabStop(false);
			this.internalThreadGroupBox.setText(LString.getLocalizedString("INTERNAL_THREADS"));
			
			// intAxialThreadPictureBox
			this.intAxialThreadPictureBox.setControlID("intAxialThreadPictureBox");
			this.intAxialThreadPictureBox.setEnabled(false);
			this.intAxialThreadPictureBox.setLocation(new com.ms.wfc.ui.Point(8, 24));
			this.intAxialThreadPictureBox.setSize(new com.ms.wfc.ui.Point(110, 95));
			this.intAxialThreadPictureBox.setTabIndex(3);
			this.intAxialThreadPictureBox.setTabStop(false);
			this.intAxialThreadPictureBox.setImage(this.getTransparentBitmap("INTERNAL_THREAD_AXIAL"));
			
			// intMinorDiaAxialLayerComboBox
			this.intMinorDiaAxialLayerComboBox.setControlID("intMinorDiaAxialLayerComboBox");
			this.intMinorDiaAxialLayerComboBox.setLocation(new com.ms.wfc.ui.Point(122, 35));
			this.intMinorDiaAxialLayerComboBox.setSize(new com.ms.wfc.ui.Point(100, 21));
			this.intMinorDiaAxialLayerComboBox.setTabIndex(4);
			this.intMinorDiaAxialLayerComboBox.setStyle(2);
			this.intMinorDiaAxialLayerComboBox.setVariableListWidth(true);
			this.intMinorDiaAxialLayerComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onIntMinorDiaAxialLayerChanged"));
			this.intMinorDiaAxialLayerComboBox.setDrawMode(1);
			this.intMinorDiaAxialLayerComboBox.addOnDrawItem(new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));
			
			// intStartAngleLabel
			this.intStartAngleLabel.setControlID("intStartAngleLabel");
			this.intStartAngleLabel.setLocation(new com.ms.wfc.ui.Point(8, 147));
			this.intStartAngleLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			this.intStartAngleLabel.setTabIndex(5);
			this.intStartAngleLabel.setTabStop(false);
			this.intStartAngleLabel.setText(LString.getLocalizedString("START_ANGLE"));
			
			// intStartAngleEdit
			this.intStartAngleEdit.setControlID("intStartAngleEdit");
			this.intStartAngleEdit.setLocation(new com.ms.wfc.ui.Point(8, 167));
			this.intStartAngleEdit.setSize(new com.ms.wfc.ui.Point(64, 21));
			this.intStartAngleEdit.setTabIndex(6);
			this.intStartAngleEdit.setTabStop(true);
			this.intStartAngleEdit.setValue(0d);
			this.intStartAngleEdit.setBorderStyle(1);
			this.intStartAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onIntStartAngleValueChanged"));
			
			// intEmptyAngleLabel
			this.intEmptyAngleLabel.setControlID("intEmptyAngleLabel");
			this.intEmptyAngleLabel.setLocation(new com.ms.wfc.ui.Point(100, 147));
			this.intEmptyAngleLabel.setSize(new com.ms.wfc.ui.Point(80, 16));
			this.intEmptyAngleLabel.setTabIndex(7);
			this.intEmptyAngleLabel.setTabStop(false);
			this.intEmptyAngleLabel.setText(LString.getLocalizedString("EMPTY_ANGLE"));

			// intEmptyAngleEdit
			this.intEmptyAngleEdit.setControlID("intEmptyAngleEdit");
			this.intEmptyAngleEdit.setLocation(new com.ms.wfc.ui.Point(100, 167));
			this.intEmptyAngleEdit.setSize(new com.ms.wfc.ui.Point(64, 21));
			this.intEmptyAngleEdit.setTabIndex(8);
			this.intEmptyAngleEdit.setTabStop(true);
			this.intEmptyAngleEdit.setValue(0d);
			this.intEmptyAngleEdit.setBorderStyle(1);
			this.intEmptyAngleEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this, "onIntEmptyAngleValueChanged"));

			// intRadialThreadPictureBox
			this.intRadialThreadPictureBox.setControlID("intRadialThreadPictureBox");
			this.intRadialThreadPictureBox.setEnabled(false);
			this.intRadialThreadPictureBox.setLocation(new com.ms.wfc.ui.Point(8, 191));
			this.intRadialThreadPictureBox.setSize(new com.ms.wfc.ui.Point(145, 125));
			this.intRadialThreadPictureBox.setTabIndex(9);
			this.intRadialThreadPictureBox.setTabStop(false);
			this.intRadialThreadPictureBox.setImage(this.getTransparentBitmap("INTERNAL_THREAD_RADIAL"));
			
			// intMinorDiaRadialLayerComboBox
			this.intMinorDiaRadialLayerComboBox.setControlID("intMinorDiaRadialLayerComboBox");
			this.intMinorDiaRadialLayerComboBox.setLocation(new com.ms.wfc.ui.Point(160, 209));
			this.intMinorDiaRadialLayerComboBox.setSize(new com.ms.wfc.ui.Point(100, 21));
			this.intMinorDiaRadialLayerComboBox.setTabIndex(10);
			this.intMinorDiaRadialLayerComboBox.setStyle(2);
			this.intMinorDiaRadialLayerComboBox.setVariableListWidth(true);
			this.intMinorDiaRadialLayerComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onIntMinorDiaRadialLayerChanged"));
			this.intMinorDiaRadialLayerComboBox.setDrawMode(1);
			this.intMinorDiaRadialLayerComboBox.addOnDrawItem(new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));
			
			// Group controls
			this.internalThreadGroupBox.setNewControls(new com.ms.wfc.ui.Control [] {this.intAxialThreadPictureBox,this.intMinorDiaAxialLayerComboBox,this.intStartAngleLabel,this.intEmptyAngleLabel,this.intStartAngleEdit,this.intEmptyAngleEdit,this.intRadialThreadPictureBox,this.intMinorDiaRadialLayerComboBox});
			
			// Add main controls into Form
			this.setNewControls(new com.ms.wfc.ui.Control [] {this.useDefaultValuesCheckBox,this.internalThreadGroupBox});
		}

		#endregion

		public class PageHelper2 : PageHelper
        {
			private InternalThreadPropertiesPage outerInstance;

            /// <summary>
			/// Updates the PageHelper .
			/// </summary>
			/// <param name="argument">context specific information; in this case not used</param>
			public override void updatePageHelper(object argument)
			{
				// Check if mediator is active ( ie. can be edit or commit)
				if(!outerInstance.mediator.isActive())
				{	// if not, cancel
					processCancel(getDialog());
					return;
				}
				this.outerInstance.populate();
				outerInstance.helper.checkDialogOk();
			}

			public PageHelper2(InternalThreadPropertiesPage page, com.ms.wfc.ui.UserControl pageControl, Mediator pageMediator) : base (pageControl, pageMediator)
			{
				this.outerInstance = page;
			}
		}
	}
}
