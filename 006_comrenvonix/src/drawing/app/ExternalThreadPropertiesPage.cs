/*
 * Shows a dialog page for editing the drawing properties of the external threads in the current
 * selection, and passes each edit to an ExternalThreadPropertiesMediator, which commits them when
 * the dialog closes with a result of 1. The static show method builds the page. Its constructor
 * lays out the controls, collects the selected threads into the mediator, fills the three layer
 * lists, and then lets ThreadPageHelper either cancel or copy the mediator's values into the
 * controls. After that, each control's change handler writes its value straight back to the
 * mediator. The shared insideChange flag stops handlers from echoing values while the page is
 * filling its own controls.
 */
namespace com.renvonix.drawing.app
{
	using com.renvonix.utils;

	public class ExternalThreadPropertiesPage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// Window that owns the selection and the active sheet viewer. It must be assigned before
		/// initMediator runs, because initMediator reads both of these through it.
		/// </summary>
		private DrawingBrowser browser;

		/// <summary>
		/// Created in initMediator as a ThreadPageHelper; it decides whether the page is populated
		/// or the dialog is cancelled.
		/// </summary>
		private com.renvonix.ui.PageHelper helper;

		/// <summary>
		/// Re-entrancy guard shared by the fill methods and every change handler. While it is true,
		/// handlers return at once, so selection or value events raised by removeAll, setValue or
		/// setSelectedItem are not written back to the mediator.
		/// </summary>
		private bool insideChange;

		/// <summary>
		/// Holds the edited thread settings. Each handler writes into it immediately, but the
		/// values only reach the drawing when commit is called from doApplyAction.
		/// </summary>
		private com.renvonix.drawing.client.ExternalThreadPropertiesMediator mediator;

		/// <summary>
		/// Container released in dispose after the base page.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components;

		private com.renvonix.ui.FlatCheckBox useDefaultValuesCheckBox;

		private com.renvonix.ui.FlatGroupBox externalThreadGroupBox;

		private com.renvonix.ui.FlatPictureBox extAxialThreadPictureBox;

		private com.renvonix.ui.FlatCheckBox extRunoutVisibleCheckBox;

		private com.renvonix.ui.FlatComboBox extThreadEndLayerComboBox;

		private com.renvonix.ui.FlatComboBox extMinorDiaAxialLayerComboBox;

		private com.renvonix.ui.FlatLabel extStartAngleLabel;

		private com.renvonix.engineering.ui.AngleEdit extStartAngleEdit;

		private com.renvonix.ui.FlatLabel extEmptyAngleLabel;

		private com.renvonix.engineering.ui.AngleEdit extEmptyAngleEdit;

		private com.renvonix.ui.FlatPictureBox extRadialThreadPictureBox;

		private com.renvonix.ui.FlatComboBox extMinorDiaRadialLayerComboBox;

		/// <summary>
		/// Order matters here: the angle edits receive the browser context before initForm, and
		/// initForm wires the event handlers before initMediator fills and populates the controls.
		/// Those fills run under insideChange, so no handler pushes values to the mediator during
		/// construction.
		/// </summary>
		public ExternalThreadPropertiesPage(DrawingBrowser browser, com.renvonix.drawing.client.ExternalThreadPropertiesMediator mediator) :
			base()
		{		
			components = new com.ms.wfc.core.Container();
			useDefaultValuesCheckBox = new com.renvonix.ui.FlatCheckBox();
			externalThreadGroupBox = new com.renvonix.ui.FlatGroupBox();
			extAxialThreadPictureBox = new com.renvonix.ui.FlatPictureBox();
			extRunoutVisibleCheckBox = new com.renvonix.ui.FlatCheckBox();
			extThreadEndLayerComboBox = new com.renvonix.ui.FlatComboBox();
			extMinorDiaAxialLayerComboBox = new com.renvonix.ui.FlatComboBox();
			extStartAngleLabel = new com.renvonix.ui.FlatLabel();
			extStartAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
			extEmptyAngleLabel = new com.renvonix.ui.FlatLabel();
			extEmptyAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
			extRadialThreadPictureBox = new com.renvonix.ui.FlatPictureBox();
			extMinorDiaRadialLayerComboBox = new com.renvonix.ui.FlatComboBox();
			this.setLocalizationMode(2);
			this.browser = browser;
			extStartAngleEdit.setContext(browser.getContext());
			extEmptyAngleEdit.setContext(browser.getContext());
			this.initForm();
			this.initMediator(mediator);
			this.setHelpID("EXTERNAL_THREAD_PROPERTIES");
			this.setLayout(0);
		}

		/// <summary>
		/// Opens the page modally. The mediator comes from the browser's context, so the page edits
		/// that shared mediator rather than a private copy.
		/// </summary>
		public static void show(DrawingBrowser browser)
		{
			com.renvonix.drawing.client.ExternalThreadPropertiesMediator externalThreadMediator = browser.getContext().getExternalThreadPropertiesMediator();
			ExternalThreadPropertiesPage extThreadPropertiesPage = new ExternalThreadPropertiesPage(browser, externalThreadMediator);
			com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(browser, extThreadPropertiesPage);
			// Only a dialog result of 1 commits the edits; any other result leaves them
			// uncommitted, and the dialog is disposed either way.
			if (dialog.showDialog() == 1)
			{
				extThreadPropertiesPage.doApplyAction();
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
		/// Pushes everything the handlers have stored in the mediator to the drawing in one step.
		/// </summary>
		public virtual void doApplyAction()
		{
			mediator.commit();
		}

		/// <summary>
		/// Every control inside the group box, and the group box itself, takes the inverse of the
		/// flag, while the use-default-values check box stays enabled so the user can switch back.
		/// This also re-enables the two picture boxes that initForm creates disabled, once defaults
		/// are off.
		/// </summary>
		private void enableThreadPropertiesFields(bool useDefaultValues)
		{
			extAxialThreadPictureBox.setEnabled(!useDefaultValues);
			extRunoutVisibleCheckBox.setEnabled(!useDefaultValues);
			extMinorDiaAxialLayerComboBox.setEnabled(!useDefaultValues);
			extThreadEndLayerComboBox.setEnabled(!useDefaultValues);
			extStartAngleLabel.setEnabled(!useDefaultValues);
			extStartAngleEdit.setEnabled(!useDefaultValues);
			extEmptyAngleLabel.setEnabled(!useDefaultValues);
			extEmptyAngleEdit.setEnabled(!useDefaultValues);
			extRadialThreadPictureBox.setEnabled(!useDefaultValues);
			extMinorDiaRadialLayerComboBox.setEnabled(!useDefaultValues);
			externalThreadGroupBox.setEnabled(!useDefaultValues);
		}

        /// <summary>
        /// Builds the display text for a layer from a localized format that takes the layer's name
        /// and its line pattern's name.
        /// </summary>
        private string getLayerLinePatternString(com.renvonix.engineering.EntityLayer layer)
        {
            return com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_DETAIL_VIEW_BORDER_LAYER_NAME_AND_LINEPATTERN", layer.getName(), layer.getLinePattern().getName());
        }

        /// <summary>
        /// Loads a localized image and makes its white pixels transparent, so the picture sits on
        /// the page background.
        /// </summary>
        private com.ms.wfc.ui.Bitmap getTransparentBitmap(string bitmapName)
        {
            com.ms.wfc.ui.Bitmap bitmap = (com.ms.wfc.ui.Bitmap)com.renvonix.executive.locale.LImage.getLocalizedImage(bitmapName);
            bitmap.setTransparentColor(ms.wfc.ui.Color.WHITE);
            bitmap.setTransparent(true);
            return bitmap;
        }

		/// <summary>
		/// Clears and refills the three layer lists from the drawing context's entity layers, in
		/// the same order in each. Index 0 is therefore the first layer in every list, which
		/// populate relies on for its fallback.
		/// </summary>
		private void initLayersComboBox()
		{
            if (insideChange)
            {
                return;
            }
			// removeAll can change the selected index, so the flag keeps the layer handlers from
			// writing a missing selection to the mediator.
			insideChange = true;
			extMinorDiaRadialLayerComboBox.removeAll();
			extMinorDiaAxialLayerComboBox.removeAll();
			extThreadEndLayerComboBox.removeAll();
			com.fenvovio.jgl.Sequence layers = ((com.renvonix.drawing.client.DrawingContext)mediator.getEngineeringContext()).getEntityLayers();
            for (java.util.Enumeration _enum = layers.start(); _enum.hasMoreElements(); )
			{
                com.renvonix.engineering.EntityLayer layer = (com.renvonix.engineering.EntityLayer)_enum.nextElement();
					// One helper object per layer is shared by all three lists, pairing the
					// display text with the EntityLayer that the handlers read back through
					// getValue.
					com.renvonix.utils.ComboBoxHelper layerHelper = new com.renvonix.utils.ComboBoxHelper(this.getLayerLinePatternString(layer), layer);
					extMinorDiaRadialLayerComboBox.addItem(layerHelper);
					extMinorDiaAxialLayerComboBox.addItem(layerHelper);
					extThreadEndLayerComboBox.addItem(layerHelper);
			}
			insideChange = false;
		}

        /// <summary>
        /// For each selected element that is an external-thread decorator primitive, every
        /// primitive in its holder is mapped to its drafting component from the active sheet's
        /// scene builder. That includes the holder's other primitives, not just the one that was
        /// selected.
        /// </summary>
        private void initMediator(com.renvonix.drawing.client.ExternalThreadPropertiesMediator externalThreadMediator)
        {
			com.fenvovio.jgl.HashMap externalThreads = new com.fenvovio.jgl.HashMap();
            mediator = externalThreadMediator;
            com.renvonix.drawing.ui.DrawingSceneBuilder sceneBuilder = (com.renvonix.drawing.ui.DrawingSceneBuilder)browser.getActiveSheetViewer().getSceneBuilder();
			com.fenvovio.jgl.Sequence elements = browser.getContext().getCurrentSelectedElements();
            for (java.util.Enumeration _enum = elements.start(); _enum.hasMoreElements(); )
			{
				object element = _enum.nextElement();
				if (element is com.renvonix.engineering.IDecoratorPrimitive)
				{
					com.renvonix.engineering.IDecoratorPrimitive decoratorPrimitive = (com.renvonix.engineering.IDecoratorPrimitive)element;
					if (decoratorPrimitive.isExternalThread())
					{
						com.renvonix.engineering.IDecoratorPrimitiveHolder primitiveHolder = decoratorPrimitive.getDecoratorPrimitiveHolder();
						com.fenvovio.jgl.Sequence primitives = primitiveHolder.getDecoratorPrimitives();
						for (java.util.Enumeration primitivesEnumerator = primitives.start(); primitivesEnumerator.hasMoreElements(); )
						{
                            com.renvonix.engineering.IDecoratorPrimitive primitive = (com.renvonix.engineering.IDecoratorPrimitive)primitivesEnumerator.nextElement();
							{
								// The scene builder is cast to DrawingSceneBuilder above, so the
								// active sheet viewer must be using that builder.
								externalThreads.add(primitive, sceneBuilder.getDraftingComponent(primitive));
							}
						}
					}
				}
			}
			mediator.setExternalThreads(externalThreads);
			// The layer lists read the layers through the mediator, and are filled before
			// populate selects items in them.
			this.initLayersComboBox();
			// The page is passed both as the owning page and as the UserControl base that
			// PageHelper works with.
			helper = new ThreadPageHelper(this, this, mediator);
			// Immediately either cancels the dialog or populates the controls, depending on
			// whether the mediator is active.
			helper.updatePageHelper(null);
		}

		/// <summary>
		/// Copies the mediator's values into the controls. It runs from
		/// ThreadPageHelper.updatePageHelper, after the layer lists have been filled.
		/// </summary>
		private void populate()
		{
            if (insideChange)
            {
                return;
            }
			insideChange = true;
			extStartAngleEdit.setValue(mediator.getStartAngle());
			extEmptyAngleEdit.setValue(mediator.getEmptyAngle());
                       useDefaultValuesCheckBox.setChecked(mediator.getUseDefaultValues());
			extRunoutVisibleCheckBox.setChecked(mediator.getRunoutVisible());
			com.fenvovio.jgl.Sequence layers = ((com.renvonix.drawing.client.DrawingContext)mediator.getEngineeringContext()).getEntityLayers();
            for (java.util.Enumeration _enum = layers.start(); _enum.hasMoreElements(); )
			{
				com.renvonix.engineering.EntityLayer layer = (com.renvonix.engineering.EntityLayer)_enum.nextElement();
					// A fresh helper is built here rather than taking the one stored in the list,
					// so whether setSelectedItem finds a match depends on how the combo box
					// compares items.
					com.renvonix.utils.ComboBoxHelper layerHelper = new com.renvonix.utils.ComboBoxHelper(this.getLayerLinePatternString(layer), layer);
					int layerId = layer.getId();
					// Matching is by layer ID. For example, with layers whose IDs are 2, 5 and 7
					// and a stored radial ID of 5, the second item is selected.
					if (mediator.getMinorDiaRadialLayerID() == layerId)
					{
						extMinorDiaRadialLayerComboBox.setSelectedItem(layerHelper);
					}
					if (mediator.getMinorDiaAxialLayerID() == layerId)
					{
						extMinorDiaAxialLayerComboBox.setSelectedItem(layerHelper);
					}
					if (mediator.getThreadEndLayerID() == layerId)
					{
						extThreadEndLayerComboBox.setSelectedItem(layerHelper);
					}
			}
			// If no layer matched, such as a stored ID of 9 with layers 2, 5 and 7, the first
			// layer is shown. Because insideChange is still true, the mediator keeps ID 9 until
			// the user picks a layer.
			if (extMinorDiaRadialLayerComboBox.getSelectedItem() == null)
			{
				extMinorDiaRadialLayerComboBox.setSelectedIndex(0);
			}
			if (extMinorDiaAxialLayerComboBox.getSelectedItem() == null)
			{
				extMinorDiaAxialLayerComboBox.setSelectedIndex(0);
			}
			if (extThreadEndLayerComboBox.getSelectedItem() == null)
			{
				extThreadEndLayerComboBox.setSelectedIndex(0);
			}
			// The enabled state follows the mediator's stored flag rather than the check box,
			// although the two were just made equal above.
			this.enableThreadPropertiesFields(mediator.getUseDefaultValues());
			insideChange = false;
		}

		/// <summary>
		/// Only enables or disables the fields and stores the flag. The field values stay as they
		/// are and are not reloaded from defaults here.
		/// </summary>
		private void onUseDefaultValuesCheckStateChanged(object source, com.ms.wfc.core.Event _event)
		{
                if (insideChange)
                {
                    return;
                }
			insideChange = true;
			bool useDefaultValues = ((com.renvonix.ui.FlatCheckBox)source).getChecked();
			this.enableThreadPropertiesFields(useDefaultValues);
			mediator.setUseDefaultValues(useDefaultValues);
			insideChange = false;
		}

		/// <summary>
		/// All three layer lists are owner-drawn with fixed-height items and share this drawing
		/// routine.
		/// </summary>
		private void onDrawLayerTypeComboBox(object source, com.ms.wfc.ui.DrawItemEvent _event)
		{
			ThreadRepresentationOptionsPage.drawLayerItem(source, _event);
		}

		/// <summary>
		/// The selected item's value is the EntityLayer stored by initLayersComboBox; only its ID
		/// reaches the mediator. An empty selection leaves the mediator unchanged.
		/// </summary>
		private void onExtMinorDiaRadialLayerChanged(object source, com.ms.wfc.core.Event _event)
		{
                if (insideChange)
                {
                    return;
                }
			insideChange = true;
			object selectedItem = extMinorDiaRadialLayerComboBox.getSelectedItem();
			if (selectedItem != null)
			{
				object layer = ((com.renvonix.utils.ComboBoxHelper)selectedItem).getValue();
				mediator.setMinorDiaRadialLayerID(((com.renvonix.engineering.EntityLayer)layer).getId());
			}
			insideChange = false;
		}

		/// <summary>
		/// Same pattern as the radial handler, for the axial minor-diameter layer.
		/// </summary>
		private void onExtMinorDiaAxialLayerChanged(object source, com.ms.wfc.core.Event _event)
		{
                if (insideChange)
                {
                    return;
                }
			insideChange = true;
			object selectedItem = extMinorDiaAxialLayerComboBox.getSelectedItem();
			if (selectedItem != null)
			{
				object layer = ((com.renvonix.utils.ComboBoxHelper)selectedItem).getValue();
				mediator.setMinorDiaAxialLayerID(((com.renvonix.engineering.EntityLayer)layer).getId());
			}
			insideChange = false;
		}

		/// <summary>
		/// Same pattern as the radial handler, for the thread-end layer.
		/// </summary>
		private void onExtThreadEndLayerChanged(object source, com.ms.wfc.core.Event _event)
		{
                if (insideChange)
                {
                    return;
                }
			insideChange = true;
			object selectedItem = extThreadEndLayerComboBox.getSelectedItem();
			if (selectedItem != null)
			{
				object layer = ((com.renvonix.utils.ComboBoxHelper)selectedItem).getValue();
				mediator.setThreadEndLayerID(((com.renvonix.engineering.EntityLayer)layer).getId());
			}
			insideChange = false;
		}

		/// <summary>
		/// Reads the angle from the edit control itself instead of from the event source.
		/// </summary>
		private void onExtStartAngleValueChanged(object source, com.ms.wfc.core.Event _event)
		{
                if (insideChange)
                {
                    return;
                }
			insideChange = true;
			mediator.setStartAngle(extStartAngleEdit.getAngle());
			insideChange = false;
		}

		private void onExtEmptyAngleValueChanged(object source, com.ms.wfc.core.Event _event)
		{
		if (insideChange)
		{
            			return;
		}
			insideChange = true;
			mediator.setEmptyAngle(extEmptyAngleEdit.getAngle());
			insideChange = false;
		}

		/// <summary>
		/// The source is the runout check box, since this handler is only attached to that control.
		/// </summary>
		private void onRunoutVisibleCheckStateChanged(object source, com.ms.wfc.core.Event _event)
		{
                if (insideChange)
                {
                    return;
                }
			insideChange = true;
			mediator.setRunoutVisible(((com.renvonix.ui.FlatCheckBox)source).getChecked());
			insideChange = false;
		}

		/// <summary>
		/// Lays out the fixed-size page: the use-default-values check box on top, and a group box
		/// with the thread pictures, layer lists and angle edits below it. Tab indexes run from 1
		/// to 12 in visual order.
		/// </summary>
		private void initForm()
		{
			#region Controls
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("EXTERNAL_THREAD_PROPERTIES"));
            // The page is 361 high; the group box starts at 31 and is 325 high, so it ends at 356.
            this.setClientSize(new ms.wfc.ui.Point(280, 361));

            useDefaultValuesCheckBox.setControlID("useDefaultValuesCheckBox");
            useDefaultValuesCheckBox.setLocation(new ms.wfc.ui.Point(8, 8));
            useDefaultValuesCheckBox.setSize(new ms.wfc.ui.Point(130, 18));
            useDefaultValuesCheckBox.setTabIndex(1);
            useDefaultValuesCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("USE_DEFAULT_VALUES"));
            useDefaultValuesCheckBox.setChecked(false);
            useDefaultValuesCheckBox.addOnCheckStateChanged(new ms.wfc.core.EventHandler(this, "onUseDefaultValuesCheckStateChanged"));

            externalThreadGroupBox.setControlID("externalThreadGroupBox");
            externalThreadGroupBox.setLocation(new ms.wfc.ui.Point(8, 31));
            externalThreadGroupBox.setSize(new ms.wfc.ui.Point(268, 325));
            externalThreadGroupBox.setTabIndex(2);
            externalThreadGroupBox.setTabStop(false);
            externalThreadGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("EXTERNAL_THREADS"));

            extAxialThreadPictureBox.setControlID("extAxialThreadPictureBox");
            // Starts disabled and is enabled by enableThreadPropertiesFields when defaults are
            // off.
            extAxialThreadPictureBox.setEnabled(false);
            extAxialThreadPictureBox.setLocation(new ms.wfc.ui.Point(8, 16));
            extAxialThreadPictureBox.setSize(new ms.wfc.ui.Point(100, 110));
            extAxialThreadPictureBox.setTabIndex(3);
            extAxialThreadPictureBox.setTabStop(false);
            extAxialThreadPictureBox.setImage(this.getTransparentBitmap("EXTERNAL_THREAD_AXIAL"));

            extRunoutVisibleCheckBox.setControlID("extRunoutVisibleCheckBox");
            extRunoutVisibleCheckBox.setLocation(new ms.wfc.ui.Point(115, 30));
            extRunoutVisibleCheckBox.setSize(new ms.wfc.ui.Point(120, 18));
            extRunoutVisibleCheckBox.setTabIndex(4);
            extRunoutVisibleCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("VISIBLE_RUNOUT"));
            extRunoutVisibleCheckBox.setChecked(false);
            extRunoutVisibleCheckBox.addOnCheckStateChanged(new ms.wfc.core.EventHandler(this, "onRunoutVisibleCheckStateChanged"));

            extThreadEndLayerComboBox.setControlID("extThreadEndLayerComboBox");
            extThreadEndLayerComboBox.setLocation(new ms.wfc.ui.Point(115, 63));
            extThreadEndLayerComboBox.setSize(new ms.wfc.ui.Point(100, 21));
            extThreadEndLayerComboBox.setTabIndex(5);
            // Drop-down-list style lets the user pick only an existing layer, never type a name.
            extThreadEndLayerComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			extThreadEndLayerComboBox.setVariableListWidth(true);
            extThreadEndLayerComboBox.addOnSelectedIndexChanged(new ms.wfc.core.EventHandler(this, "onExtThreadEndLayerChanged"));
			extThreadEndLayerComboBox.setDrawMode(ms.wfc.ui.DrawMode.OWNER_DRAW_FIXED);
            extThreadEndLayerComboBox.addOnDrawItem(new ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

            extMinorDiaAxialLayerComboBox.setControlID("extMinorDiaAxialLayerComboBox");
            extMinorDiaAxialLayerComboBox.setLocation(new ms.wfc.ui.Point(115, 95));
            extMinorDiaAxialLayerComboBox.setSize(new ms.wfc.ui.Point(100, 21));
            extMinorDiaAxialLayerComboBox.setTabIndex(6);
            extMinorDiaAxialLayerComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			extMinorDiaAxialLayerComboBox.setVariableListWidth(true);
            extMinorDiaAxialLayerComboBox.addOnSelectedIndexChanged(new ms.wfc.core.EventHandler(this, "onExtMinorDiaAxialLayerChanged"));
			extMinorDiaAxialLayerComboBox.setDrawMode(ms.wfc.ui.DrawMode.OWNER_DRAW_FIXED);
            extMinorDiaAxialLayerComboBox.addOnDrawItem(new ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

            extStartAngleLabel.setControlID("extStartAngleLabel");
            extStartAngleLabel.setLocation(new ms.wfc.ui.Point(8, 147));
            extStartAngleLabel.setSize(new ms.wfc.ui.Point(80, 16));
            extStartAngleLabel.setTabIndex(7);
            extStartAngleLabel.setTabStop(false);
            extStartAngleLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("START_ANGLE"));

            extStartAngleEdit.setControlID("extStartAngleEdit");
            extStartAngleEdit.setLocation(new ms.wfc.ui.Point(8, 165));
            extStartAngleEdit.setSize(new ms.wfc.ui.Point(64, 21));
            extStartAngleEdit.setTabIndex(8);
            extStartAngleEdit.setTabStop(true);
            // Placeholder until populate loads the mediator's start angle.
            extStartAngleEdit.setValue(0D);
            extStartAngleEdit.setBorderStyle(ms.wfc.ui.BorderStyle.FIXED_SINGLE);
            extStartAngleEdit.addOnValueChanged(new ms.wfc.core.EventHandler(this, "onExtStartAngleValueChanged"));

            extEmptyAngleLabel.setControlID("extEmptyAngleLabel");
            extEmptyAngleLabel.setLocation(new ms.wfc.ui.Point(100, 147));
            extEmptyAngleLabel.setSize(new ms.wfc.ui.Point(80, 16));
            extEmptyAngleLabel.setTabIndex(9);
            extEmptyAngleLabel.setTabStop(false);
            extEmptyAngleLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("EMPTY_ANGLE"));

            extEmptyAngleEdit.setControlID("extEmptyAngleEdit");
            extEmptyAngleEdit.setLocation(new ms.wfc.ui.Point(100, 165));
            extEmptyAngleEdit.setSize(new ms.wfc.ui.Point(64, 21));
            extEmptyAngleEdit.setTabIndex(10);
            extEmptyAngleEdit.setTabStop(true);
            extEmptyAngleEdit.setValue(0D);
            extEmptyAngleEdit.setBorderStyle(ms.wfc.ui.BorderStyle.FIXED_SINGLE);
            extEmptyAngleEdit.addOnValueChanged(new ms.wfc.core.EventHandler(this, "onExtEmptyAngleValueChanged"));

            extRadialThreadPictureBox.setControlID("extRadialThreadPictureBox");
            extRadialThreadPictureBox.setEnabled(false);
            extRadialThreadPictureBox.setLocation(new ms.wfc.ui.Point(8, 191));
            extRadialThreadPictureBox.setSize(new ms.wfc.ui.Point(145, 125));
            extRadialThreadPictureBox.setTabIndex(11);
            extRadialThreadPictureBox.setTabStop(false);
            extRadialThreadPictureBox.setImage(this.getTransparentBitmap("EXTERNAL_THREAD_RADIAL"));

            extMinorDiaRadialLayerComboBox.setControlID("extMinorDiaRadialLayerComboBox");
            extMinorDiaRadialLayerComboBox.setLocation(new ms.wfc.ui.Point(160, 212));
            extMinorDiaRadialLayerComboBox.setSize(new ms.wfc.ui.Point(100, 21));
            extMinorDiaRadialLayerComboBox.setTabIndex(12);
            extMinorDiaRadialLayerComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			extMinorDiaRadialLayerComboBox.setVariableListWidth(true);
            extMinorDiaRadialLayerComboBox.addOnSelectedIndexChanged(new ms.wfc.core.EventHandler(this, "onExtMinorDiaRadialLayerChanged"));
			extMinorDiaRadialLayerComboBox.setDrawMode(ms.wfc.ui.DrawMode.OWNER_DRAW_FIXED);
            extMinorDiaRadialLayerComboBox.addOnDrawItem(new ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

            // Group-box coordinates are relative to the group box, not the page.
            externalThreadGroupBox.setNewControls(new ms.wfc.ui.Control[] {
                    this.extAxialThreadPictureBox,
                    this.extRunoutVisibleCheckBox,
                    this.extThreadEndLayerComboBox,
                    this.extMinorDiaAxialLayerComboBox,
                    this.extStartAngleLabel,
                    this.extEmptyAngleLabel,
                    this.extStartAngleEdit,
                    this.extEmptyAngleEdit,
                    this.extRadialThreadPictureBox,
                    this.extMinorDiaRadialLayerComboBox});
            this.setNewControls(new ms.wfc.ui.Control[] {
                    this.useDefaultValuesCheckBox,
                    this.externalThreadGroupBox});
			#endregion
		}

        /// <summary>
        /// Nested helper that lets the generic PageHelper logic reach the page's private mediator,
        /// helper field and populate method.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class ThreadPageHelper : com.renvonix.ui.PageHelper
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ExternalThreadPropertiesPage page;

            /// <summary>
            /// When the mediator is not active, the dialog is cancelled instead of being filled.
            /// Otherwise the controls are refreshed and the dialog's OK state is rechecked. The
            /// argument is not used here; initMediator passes null.
            /// </summary>
            public override void updatePageHelper(object argument)
            {
                if (!page.mediator.isActive())
                {
					this.processCancel(this.getDialog());
                }
                else
                {
                    page.populate();
					page.helper.checkDialogOk();
                }
            }

            /// <summary>
            /// The same page object is passed on as the control, and the mediator as the base
            /// PageHelper's mediator.
            /// </summary>
            public ThreadPageHelper(ExternalThreadPropertiesPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator pageMediator)
                :
               base(control, pageMediator)
            {
                this.page = page;
            }

        }

	}
}
