/*
 * Lists the model's configurations, read from a ConfigurationMediator, in a check-box list view,
 * shows the current configuration's inhabitants above it, and sends every edit (add, modify,
 * delete, make current, visibility, moving selected inhabitants) back through the mediator. A
 * HashMap ties each list row to its configuration. Several methods also assume that row i matches
 * position i of mediator.getConfigurations(), so rows must be added in that sequence's order. The
 * constructor fills the list, marks the current row, and only then hooks the item-check event and
 * builds a DynamicHelper. That helper refreshes the page directly for null or Selection updates
 * and posts any other update through PostedUpdateInvoker to postedUpdate.
 */
namespace com.renvonix.engineering.app
{

	/// <summary>The Configurations page for the model.</summary>
	public class ConfigurationPage : com.renvonix.ui.StandardPage
	{
		/// <summary>Name column.</summary>
		private const int NAME = 0;
		/// <summary>Comments column.</summary>
		private const int COMMENTS = 1;
		/// <summary>Current configuration column.</summary>
		private const int CURRENT = 2;
		/// <summary>Maps configuration list items to configurations.
		/// </summary>
		private com.fenvovio.jgl.HashMap configurationMap = new com.fenvovio.jgl.HashMap();
		/// <summary>The window displaying this page.</summary>
		private com.renvonix.ui.StandardBrowser owner;
		/// <summary>The mediator controlling this page.</summary>
		private com.renvonix.engineering.client.ConfigurationMediator mediator;
		/// <summary>The adpater selector.</summary>
		private com.renvonix.utils.AdapterSelector selector;
		/// <summary>Checks if a page can be applied and closed.</summary>
		private com.renvonix.ui.PageHelper helper;
		/// <summary>This configuration is the current configuration.</summary>
		private com.ms.wfc.ui.ListItem currentConfigItem;
		/// <summary>The dialog box containing this page.</summary>
		private com.renvonix.ui.StandardDialog dialog;
		/// <summary>
		///  Name="addButton"
		/// </summary>
		private com.renvonix.ui.FlatButton addButton;
		/// <summary>
		///  Name="columnHeader1"
		///  Width="48"
		/// </summary>
		private com.ms.wfc.ui.ColumnHeader columnHeader1;
		/// <summary>
		///  Name="columnHeader2"
		/// </summary>
		private com.ms.wfc.ui.ColumnHeader columnHeader2;
		/// <summary>
		///  Name="columnHeader3"
		///  Width="160"
		/// </summary>
		private com.ms.wfc.ui.ColumnHeader columnHeader3;
		/// <summary>
		///  Name="membersLabel"
		/// </summary>
		private com.renvonix.ui.FlatLabel membersLabel;
		/// <summary>
		///  Name="makeCurrentButton"
		/// </summary>
		private com.renvonix.ui.FlatButton makeCurrentButton;
		/// <summary>
		///  Name="columnHeader6"
		///  Width="46"
		/// </summary>
		private com.ms.wfc.ui.ColumnHeader columnHeader6;
		/// <summary>
		///  Name="colorPanel"
		/// </summary>
		private com.renvonix.ui.FlatPanel colorPanel;
		/// <summary>
		///  Name="inhabitantListBox"
		/// </summary>
		private com.renvonix.ui.FlatListBox inhabitantListBox;
		/// <summary>
		///  Name="configurationListView"
		/// </summary>
		private com.renvonix.ui.FlatListView configurationListView;
		/// <summary>
		///  Name="modifyButton"
		/// </summary>
		private com.renvonix.ui.FlatButton modifyButton;
		/// <summary>
		///  Name="deleteButton"
		/// </summary>
		private com.renvonix.ui.FlatButton deleteButton;
		/// <summary>
		///  Name="includeButton"
		/// </summary>
		private com.renvonix.ui.FlatButton includeButton;
		/// <summary>
		///  The Form's constructor.
		/// </summary>
		public ConfigurationPage(com.renvonix.ui.StandardBrowser owner, com.renvonix.engineering.client.ConfigurationMediator mediator)
		{
            // Every control is created here before initForm configures and places it; initForm
            // touches all thirteen, so none may be null by then.
            addButton = new com.renvonix.ui.FlatButton();
            columnHeader1 = new com.ms.wfc.ui.ColumnHeader();
            columnHeader2 = new com.ms.wfc.ui.ColumnHeader();
            columnHeader3 = new com.ms.wfc.ui.ColumnHeader();
            membersLabel = new com.renvonix.ui.FlatLabel();
            makeCurrentButton = new com.renvonix.ui.FlatButton();
            columnHeader6 = new com.ms.wfc.ui.ColumnHeader();
            colorPanel = new com.renvonix.ui.FlatPanel();
            inhabitantListBox = new com.renvonix.ui.FlatListBox();
            configurationListView = new com.renvonix.ui.FlatListView();
            modifyButton = new com.renvonix.ui.FlatButton();
            deleteButton = new com.renvonix.ui.FlatButton();
            includeButton = new com.renvonix.ui.FlatButton();
			setLocalizationMode(2);
			this.owner = owner;
			this.mediator = mediator;
			this.selector = selector;
			// initForm must run before the list is filled, because setConfigurationList and the
			// handlers work on the configured list view.
			initForm();
			initUIScheme();
			setHelpID("Model_Layers");
			inhabitantListBox.setSelectionMode(3);
			// Rows are added in the mediator's order, because visibilityChanged and
			// updateCurrentIndicator map row i to position i of the same sequence.
			setConfigurationList(mediator.getConfigurations());
			// Marks the current row and records it in currentConfigItem, which onClosingLayers
			// later writes back.
			updateCurrentIndicator();
			// Needed after filling: each addConfigurationItem ends with selectConfiguration(...,
			// false), which empties the inhabitant list, so it is refilled here for the current
			// configuration.
			selectConfiguration(mediator.getCurrentConfiguration(), true);
			// Attached only after the rows exist, so the setChecked calls made while filling the
			// list happen before visibilityChanged is hooked up.
			configurationListView.addOnItemCheck(new com.ms.wfc.ui.ItemCheckEventHandler(this, "visibilityChanged"));
			enableButtons();
			// Created last; the same mediator is passed both as the observed mediator and as the
			// configuration mediator, and the invoker is bound by name to postedUpdate.
			helper = new DynamicHelper(this, this, mediator, mediator, new PostedUpdateInvoker(this, "postedUpdate"));
			setLayout(0);
		}
		public override void showPage()
		{
			// Kept in a field so dispose can unregister the same dialog that was registered here.
			dialog = com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper);
			if (owner is com.renvonix.collaboration.ui.CollaborationBrowser)
			{
				((com.renvonix.collaboration.ui.CollaborationBrowser) owner).registerBatonHolderForm(dialog);
			}
		}
		public override void dispose()
		{
			// Unregisters the dialog recorded by showPage after the base disposal has run.
			base.dispose();
			if (owner is com.renvonix.collaboration.ui.CollaborationBrowser)
			{
				((com.renvonix.collaboration.ui.CollaborationBrowser) owner).unregisterBatonHolderForm(dialog);
			}
		}
		/// <summary>Updates the buttons to the correct state.
		/// </summary>
		private void enableButtons()
		{
			IConfiguration defaultConfiguration = mediator.getDefaultConfiguration();
			IConfiguration selectedConfiguration = getSelectedConfiguration();
			// Include depends only on whether the mediator has selected inhabitants, not on which
			// row is selected.
			includeButton.setEnabled(!mediator.getSelectedInhabitants().isEmpty());
			// Example: with the default row selected, Equals is true and canEdit is false, so the
			// default configuration can't be modified or deleted. With no row selected,
			// selectedConfiguration is null and the item test makes canEdit false.
			bool canEdit = !defaultConfiguration.Equals(selectedConfiguration) && getSelectedListItem() != null;
			deleteButton.setEnabled(canEdit);
			modifyButton.setEnabled(canEdit);
			// Make current needs only a selected row, so the default configuration can still be
			// made current.
			makeCurrentButton.setEnabled(getSelectedListItem() != null);
		}
        /// <summary>
        /// Wraps a parameterless void method looked up by name (the "()V" signature), so it can be
        /// handed to invokeAsync; DynamicHelper uses it to run postedUpdate later.
        /// </summary>
        internal sealed class PostedUpdateInvoker : com.ms.lang.Delegate
        {
            internal delegate void Callback();
            public PostedUpdateInvoker(object @object, System.String method) :
                base(@object, method, "()V")
            {
            }
            public void invoke()
            {
                ((Callback) this.__sysDelegate).Invoke();
            }
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            public override System.Delegate createDelegateHelper(System.Object @object, System.String method)
            {
                // A null method name is rejected before CreateDelegate binds the named method on
                // the target to Callback's no-argument signature.
                if (method == null)
                {
                    throw new java.lang.NullPointerException();
                }
                return System.Delegate.CreateDelegate(typeof(Callback), @object, method);
            }
            public override System.Object dynamicInvokeHelper(System.Object[] args)
            {
                // Callback takes no parameters, so DynamicInvoke only succeeds when args is null
                // or empty.
                return ((Callback) this.__sysDelegate).DynamicInvoke(args);
            }
        }
		private void postedUpdate()
		{
			// Asks the helper to update with a null argument, which updatePageHelper handles by
			// refreshing directly instead of posting again.
			helper.update(mediator, null);
		}
		/// <summary>Applies the dialog on close.
		/// </summary>
		private void onClosingLayers(System.Object source, com.ms.wfc.core.CancelEvent @event)
		{
			// currentConfigItem is the row last marked by updateCurrentIndicator. The handler
			// never checks the cancel event and always writes that configuration back.
			IConfiguration selectedConfiguration = (IConfiguration) configurationMap.get(currentConfigItem);
			mediator.setCurrentConfiguration(selectedConfiguration);
		}

		/// <summary>
		/// Checks if a configuration has the same name as an existing layer.
		/// </summary>
		private bool isNameDuplicated(System.String name, com.ms.wfc.ui.ListItem excludeItem)
		{
			com.ms.wfc.ui.ListItem[] items = configurationListView.getItems();
			int n = configurationListView.getItemCount();
			// Compares each row's text with case-sensitive Equals and skips excludeItem by
			// reference, so a row being renamed is not matched against itself. Example: rows "A"
			// and "B", renaming B to "A" with excludeItem B returns true.
			for (int i = 0; i < n; i++)
			{
				if (items[i] != excludeItem && items[i].getText().Equals(name))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the list item for a given configuration.
		/// </summary>
		private com.ms.wfc.ui.ListItem getConfigItem(IConfiguration configuration)
		{
			// A null configuration returns null without scanning; otherwise the first row whose
			// mapped configuration Equals it is returned, or null if none does.
			if (configuration != null)
			{
				com.ms.wfc.ui.ListItem[] items = configurationListView.getItems();
				int n = configurationListView.getItemCount();
				for (int i = 0; i < n; i++)
				{
					if (configuration.Equals(configurationMap.get(items[i])))
					{
						return items[i];
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Displays the selected configuration.
		/// </summary>
		private void selectConfiguration(IConfiguration configuration, bool isCurrent)
		{
			// Cleared first, so the inhabitant list stays empty for a null configuration, for one
			// with no row, and whenever isCurrent is false.
			inhabitantListBox.removeAll();
			if (configuration != null)
			{
				com.ms.wfc.ui.ListItem[] items = configurationListView.getItems();
				int n = configurationListView.getItemCount();
				for (int i = 0; i < n; i++)
				{
					if (configuration.Equals(configurationMap.get(items[i])))
					{
						com.ms.wfc.ui.ListItem item = items[i];
						// The check box shows the inverse of the hidden flag.
						item.setChecked(!configuration.isHidden());
						item.setSubItem(0, configuration.getName());
						item.setSubItem(1, configuration.getComment());
						updateColorPanel(configuration);
						colorPanel.invalidate();
						if (isCurrent)
						{
							// Only this row gets the current marker here; clearing the marker on
							// other rows is left to updateCurrentIndicator.
							item.setSubItem(2, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MULTIPLIER"));
							com.fenvovio.jgl.ForwardIterator iterator = mediator.getInhabitants().start();
							while (!iterator.atEnd())
							{
								System.Object inhabitant = iterator.nextElement();
								// Shows the adapter the owner's selector finds for an inhabitant,
								// or the inhabitant itself when there is none.
								System.Object adapter = owner.getAdapterSelector().findAdapter(inhabitant);
								inhabitantListBox.addItem(adapter == null ? inhabitant : adapter);
							}
							// Selection is re-synced because the list was just refilled.
							updateInhabitantSelection();
						}
						// Stops at the first matching row.
						break;
					}
				}
			}
		}
		/// <summary>Moves any selected inhabitants to the current
		/// configuration.
		/// </summary>
		private void includeButtonClick(System.Object source, com.ms.wfc.core.Event e)
		{
			// The mediator does the move; this handler refreshes nothing on the page.
			mediator.moveToCurrentConfiguration();
		}
		/// <summary>
		/// Updates the selection state of the inhabitants.
		/// </summary>
		private void updateInhabitantSelection()
		{
			com.fenvovio.jgl.Sequence selectedInhabitants = mediator.getSelectedInhabitants();
			int n = inhabitantListBox.getItemCount();
			// A row is selected exactly when the object stored in it is found by indexOf in the
			// mediator's selected sequence. Each lookup is a linear search.
			for (int i = 0; i < n; i++)
			{
				System.Object inhabitant = inhabitantListBox.getItem(i);
				inhabitantListBox.setSelected(i, selectedInhabitants.indexOf(inhabitant) >= 0);
			}
		}
		/// <summary>Updates the configuration and inhabitant lists
		/// with the current configuration.
		/// </summary>
		private void setConfigurationList(com.fenvovio.jgl.Sequence configurations)
		{
			// The map and the rows are cleared together, so every key in the map is a row that is
			// still shown.
			configurationMap.clear();
			configurationListView.removeAllItems();
			com.fenvovio.jgl.ForwardIterator iterator = configurations.start();
			while (!iterator.atEnd())
			{
				// Iteration order becomes row order, which positional lookups elsewhere depend on.
				addConfigurationItem((IConfiguration) iterator.nextElement());
			}
		}
		/// <summary>
		/// Returns the list item of the selected configuration
		/// or null if none is selected.
		/// </summary>
		private com.ms.wfc.ui.ListItem getSelectedListItem()
		{
			com.ms.wfc.ui.ListItem[] items = configurationListView.getSelectedItems();
			// A null or empty array gives null; multi-select is off, so at most one row is
			// selected.
			return (items == null || items.Length <= 0) ? null : items[0];
		}
		/// <summary>Returns the configuration selected.
		/// </summary>
		private IConfiguration getSelectedConfiguration()
		{
			com.ms.wfc.ui.ListItem item = getSelectedListItem();
			return item == null ? null : (IConfiguration) configurationMap.get(item);
		}
		/// <summary>Sets the current configuration.
		/// </summary>
		private void onMakeCurrentClick(System.Object source, com.ms.wfc.core.Event @event)
		{
			com.ms.wfc.ui.ListItem item = getSelectedListItem();
			IConfiguration configuration = getSelectedConfiguration();
			// Both must be present. The indicator and colour are updated here, but the inhabitant
			// list is not refilled.
			if (item != null && configuration != null)
			{
				mediator.setCurrentConfiguration(configuration);
				updateColorPanel(configuration);
				updateCurrentIndicator();
			}
		}
		/// <summary>Updates the color panel and buttons.
		/// </summary>
		private void configurationListViewClick(System.Object source, com.ms.wfc.core.Event @event)
		{
			IConfiguration configuration = getSelectedConfiguration();
			// Runs only when a row is selected; clicking empty space leaves the buttons as they
			// were.
			if (configuration != null)
			{
				updateColorPanel(configuration);
				enableButtons();
			}
		}
		/// <summary>Updates the color panel and buttons.
		/// </summary>
		private void configurationListViewKeyDown(System.Object source, com.ms.wfc.ui.KeyEvent @event)
		{
			IConfiguration configuration = getSelectedConfiguration();
			// Wired to KeyUp in initForm; arrow keys can move the selection, so the colour panel
			// and buttons follow it.
			if (configuration != null)
			{
				updateColorPanel(configuration);
				enableButtons();
			}
		}
		/// <summary>Deletes the selected configuration.
		/// </summary>
		private void onDeleteClick(System.Object source, com.ms.wfc.core.Event @event)
		{
			IConfiguration configuration = getSelectedConfiguration();
			// The row is removed only when the mediator accepts the removal. Either way the
			// current configuration is reselected, which refills the inhabitant list.
			if (configuration != null && mediator.removeConfiguration(configuration))
			{
				configurationListView.removeItem(getSelectedListItem());
			}
			selectConfiguration(mediator.getCurrentConfiguration(), true);
		}
		/// <summary>
		/// Adds a configuration item to the list.
		/// </summary>
		private void addConfigurationItem(IConfiguration configuration)
		{
			System.String[] subItems = new System.String[] { configuration.getName(), configuration.getComment() };
			// The item text is empty; the name and comment go into sub items 0 and 1, and the
			// current marker into sub item 2.
			com.ms.wfc.ui.ListItem item = configurationListView.addItem("", 0, subItems);
			item.setChecked(!configuration.isHidden());
			item.setSubItem(2, configuration.Equals(mediator.getCurrentConfiguration()) ? com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MULTIPLIER") : "");
			updateColorPanel(configuration);
			// The map entry must exist before selectConfiguration, which finds the row through the
			// map; that call also empties the inhabitant list.
			configurationMap.add(item, configuration);
			selectConfiguration(configuration, false);
		}
		/// <summary>Handles the Modify button.
		/// </summary>
		private void modifyLayer(System.Object source, com.ms.wfc.core.Event @event)
		{
			// The page is built even when nothing is selected, and its dialog is disposed at the
			// end in both cases.
			AddLayerPage layerPage = new AddLayerPage(this, mediator);
			IConfiguration configuration = getSelectedConfiguration();
			if (configuration != null)
			{
				layerPage.setText(com.renvonix.executive.locale.LString.getLocalizedString("Modify_Layer"));
				layerPage.setHelpID("Modify_Layer");
				layerPage.setLayerColor(new com.ms.wfc.ui.Color(configuration.getColor()));
				layerPage.setName(configuration.getName());
				layerPage.setComment(configuration.getComment());
				layerPage.setLayerVisibility(!configuration.isHidden());
				// Only a result of 1 applies the edits; any other result leaves the configuration
				// unchanged.
				if (layerPage.showPageModal() == 1)
				{
					System.String name = layerPage.getName();
					System.String comment = layerPage.getComment();
					// Colours pass through testForBlackLayer before they are stored, so the top
					// byte is always set.
					int color = testForBlackLayer(layerPage.getLayerColor().getValue());
					bool visible = layerPage.getLayerVisibility();
					// The dialog's visibility is inverted into the mediator's hidden flag.
					mediator.modifyConfiguration(configuration, name, !visible, color, comment);
					selectConfiguration(configuration, false);
				}
			}
			layerPage.getDialog().dispose();
		}
		/// <summary>Handles adding a layer
		/// </summary>
		private void addLayer(System.Object source, com.ms.wfc.core.Event @event)
		{
			AddLayerPage layerPage = new AddLayerPage(this, mediator);
			layerPage.setText(com.renvonix.executive.locale.LString.getLocalizedString("Add_Layer"));
			layerPage.setHelpID("Add_Layer");
			// A new layer starts with the default configuration's colour.
			layerPage.setLayerColor(new com.ms.wfc.ui.Color(mediator.getDefaultConfiguration().getColor()));
			if (layerPage.showPageModal() == 1)
			{
				System.String name = layerPage.getName();
				System.String comment = layerPage.getComment();
				int color = testForBlackLayer(layerPage.getLayerColor().getValue());
				bool visible = layerPage.getLayerVisibility();
				// These setters stage the values that newCurrentConfiguration uses, so they must
				// come before it.
				mediator.setName(name);
				mediator.setComment(comment);
				mediator.setColor(color);
				mediator.setHidden(!visible);
				// The new configuration becomes current, which is why its row is added from
				// getCurrentConfiguration and the indicator moves to it.
				mediator.newCurrentConfiguration();
				addConfigurationItem(mediator.getCurrentConfiguration());
				updateCurrentIndicator();
			}
			// This path closes the dialog, while modifyLayer disposes it.
			layerPage.getDialog().close();
		}

		/// <summary>Handles the change of visibility of a configuration.
		/// </summary>
		private void visibilityChanged(System.Object source, com.ms.wfc.ui.ItemCheckEvent @event)
		{
			// The event index is a row index and is used directly as a position in
			// mediator.getConfigurations().
			int index = @event.index;
			if (index < configurationListView.getItemCount())
			{
				IConfiguration configuration = (IConfiguration) mediator.getConfigurations().at(index);
				// The toggled row also becomes the selected row.
				configurationListView.getItem(index).setSelected(true);
				// A newValue of 1 (checked) means visible, and any other value means hidden.
				// Example: unchecking row 2 sets hidden true on the configuration at position 2.
				bool hidden = @event.newValue != 1;
				// Name, colour and comment are passed back unchanged, so only the hidden flag
				// changes.
				mediator.modifyConfiguration(configuration, configuration.getName(), hidden, configuration.getColor(), configuration.getComment());
			}
		}
		/// <summary>
		/// Initializes the UI-specific code.
		/// </summary>
		private void initUIScheme()
		{
			// Hooks the handler that writes the current row back to the mediator when the page
			// closes.
			this.addOnClosing(new com.ms.wfc.core.CancelEventHandler(this, "onClosingLayers"));
		}
		/// <summary>
		/// Displays the current configuration indicator.
		/// </summary>
		private void updateCurrentIndicator()
		{
			IConfiguration currentConfiguration = mediator.getCurrentConfiguration();
			com.ms.wfc.ui.ListItem[] items = configurationListView.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				// Positional lookup: row i is compared with configuration i of the mediator's
				// sequence.
				IConfiguration configuration = (IConfiguration) mediator.getConfigurations().at(i);
				if (configuration != null && configuration.Equals(currentConfiguration))
				{
					// currentConfigItem changes only when a matching row is found; otherwise it
					// keeps its earlier value.
					currentConfigItem = items[i];
					items[i].setSubItem(2, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MULTIPLIER"));
				}
				else
				{
					// Every non-matching row has its marker cleared, so at most the matching rows
					// carry it.
					items[i].setSubItem(2, "");
				}
			}
		}
		/// <summary>
		/// Determines the appropriate color to use for 'black' (the default setting)
		/// </summary>
		private int testForBlackLayer(int colorValue)
		{
			// Sets the top byte and keeps the low 24 bits. Example: black 0x000000 becomes
			// -16777216 (0xFF000000), and 0x00FF00 becomes 0xFF00FF00, so a stored colour is never
			// zero.
			return colorValue | -16777216;
		}
		/// <summary>
		/// Sets the color panel to the given color
		/// </summary>
		private void updateColorPanel(IConfiguration configuration)
		{
			// Masks off the top byte so only the 24-bit colour is shown. Example: -16777216 &
			// 0xFFFFFF gives 0, which is black.
			colorPanel.setBackColor(new com.ms.wfc.ui.Color(configuration.getColor() & 16777215));
		}
		/// <summary>
		/// Set the Form's properties.
		/// </summary>
		private void initForm()
		{
			setSize(new com.ms.wfc.ui.Point(332, 302));
			setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LAYERS"));

			addButton.setControlID("addButton");
			addButton.setLocation(new com.ms.wfc.ui.Point(8, 272));
			addButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			addButton.setTabIndex(5);
			addButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CustomOrientationDialog_401"));
			addButton.setDialogResult(0);
			// Handlers here are bound by method-name strings, so renaming a handler method breaks
			// its binding without a compile error.
			addButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "addLayer"));

			columnHeader1.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_AddLayerPage_861"));
			columnHeader1.setWidth(48);
			columnHeader2.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1003"));
			columnHeader3.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1004"));
			columnHeader3.setWidth(160);

			membersLabel.setControlID("membersLabel");
			membersLabel.setLocation(new com.ms.wfc.ui.Point(8, 8));
			membersLabel.setSize(new com.ms.wfc.ui.Point(184, 16));
			membersLabel.setTabIndex(0);
			membersLabel.setTabStop(false);
			membersLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1005"));
			membersLabel.setTextAlign(17);

			makeCurrentButton.setControlID("makeCurrentButton");
			makeCurrentButton.setLocation(new com.ms.wfc.ui.Point(203, 56));
			makeCurrentButton.setSize(new com.ms.wfc.ui.Point(120, 23));
			makeCurrentButton.setTabIndex(3);
			makeCurrentButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1006"));
			makeCurrentButton.setDialogResult(0);
			makeCurrentButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onMakeCurrentClick"));

			columnHeader6.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1007"));
			columnHeader6.setWidth(46);

			colorPanel.setControlID("colorPanel");
			colorPanel.setLocation(new com.ms.wfc.ui.Point(248, 272));
			colorPanel.setSize(new com.ms.wfc.ui.Point(75, 23));
			colorPanel.setTabIndex(8);
			colorPanel.setText("");
			colorPanel.setBorderStyle(1);

			inhabitantListBox.setControlID("inhabitantListBox");
			inhabitantListBox.setLocation(new com.ms.wfc.ui.Point(8, 24));
			inhabitantListBox.setSize(new com.ms.wfc.ui.Point(184, 56));
			inhabitantListBox.setTabIndex(1);
			inhabitantListBox.setText("");
			inhabitantListBox.setIntegralHeight(false);
			inhabitantListBox.setUseTabStops(true);

			configurationListView.setControlID("configurationListView");
			configurationListView.setLocation(new com.ms.wfc.ui.Point(8, 88));
			configurationListView.setSize(new com.ms.wfc.ui.Point(315, 176));
			configurationListView.setTabIndex(4);
			configurationListView.setText("");
			configurationListView.setGridLines(false);
			// Check boxes raise the item-check event that visibilityChanged handles.
			configurationListView.setCheckBoxes(true);
			configurationListView.setFullRowSelect(true);
			configurationListView.setHeaderStyle(1);
			configurationListView.setHideSelection(false);
			// Single selection, which getSelectedListItem relies on when it takes the first
			// selected item.
			configurationListView.setMultiSelect(false);
			configurationListView.setView(1);
			// Column order: columnHeader1 sits over the empty item text, and the next three sit
			// over sub items 0 to 2.
			configurationListView.setColumns(new com.ms.wfc.ui.ColumnHeader[] {
				columnHeader1,
				columnHeader2,
				columnHeader3,
				columnHeader6});
			configurationListView.addOnClick(new com.ms.wfc.core.EventHandler(this, "configurationListViewClick"));
			// KeyUp is bound to the handler named configurationListViewKeyDown.
			configurationListView.addOnKeyUp(new com.ms.wfc.ui.KeyEventHandler(this, "configurationListViewKeyDown"));

			modifyButton.setControlID("modifyButton");
			modifyButton.setLocation(new com.ms.wfc.ui.Point(88, 272));
			modifyButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			modifyButton.setTabIndex(6);
			modifyButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1008"));
			modifyButton.setDialogResult(0);
			modifyButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "modifyLayer"));

			deleteButton.setControlID("deleteButton");
			deleteButton.setLocation(new com.ms.wfc.ui.Point(168, 272));
			deleteButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			deleteButton.setTabIndex(7);
			deleteButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_MailboxTreeView_34"));
			deleteButton.setDialogResult(0);
			deleteButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDeleteClick"));

			includeButton.setControlID("includeButton");
			includeButton.setLocation(new com.ms.wfc.ui.Point(203, 24));
			includeButton.setSize(new com.ms.wfc.ui.Point(120, 23));
			includeButton.setTabIndex(2);
			includeButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1009"));
			includeButton.setDialogResult(0);
			includeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "includeButtonClick"));

			// Adds all nine visible controls to the page in this order.
			setNewControls(new com.ms.wfc.ui.Control[] {
				makeCurrentButton,
				includeButton,
				membersLabel,
				inhabitantListBox,
				colorPanel,
				configurationListView,
				modifyButton,
				deleteButton,
				addButton});
		}
        public class DynamicHelper : com.renvonix.ui.PageHelper
        {
            private ConfigurationPage forms;
            public readonly com.renvonix.engineering.client.ConfigurationMediator mediator;
            private PostedUpdateInvoker updateInvoker;
            public override void updatePageHelper(System.Object argument)
            {
                // Null and Selection arguments refresh the page at once; any other argument is
                // posted.
                if (argument == null || argument is com.renvonix.utils.Selection)
                {
                    this.forms.enableButtons();
                    // The list is rebuilt only when it is empty; otherwise the existing rows are
                    // kept and only refreshed.
                    if (this.forms.configurationListView.getItemCount() == 0)
                    {
                        this.forms.setConfigurationList(this.mediator.getConfigurations());
                    }
                    // Reselecting the current configuration refills its inhabitants before the
                    // indicator and selection are updated.
                    this.forms.selectConfiguration(this.mediator.getCurrentConfiguration(), true);
                    this.forms.updateCurrentIndicator();
                    this.forms.updateInhabitantSelection();
                    this.forms.configurationListView.update();
                    // Reaches this helper through the page's helper field, which is set once the
                    // page constructor finishes.
                    this.forms.helper.checkDialogOk();
                }
                else
                {
                    // The invoker runs postedUpdate later through invokeAsync, and postedUpdate
                    // then requests an update with a null argument, which takes the direct branch
                    // above.
                    this.forms.invokeAsync(this.updateInvoker);
                }
            }
            internal DynamicHelper(ConfigurationPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator observedMediator, com.renvonix.engineering.client.ConfigurationMediator mediator, PostedUpdateInvoker updateInvoker) :
                base(control, observedMediator)
            {
                // Keeps the page for direct field access; the base receives the control and the
                // mediator being observed.
                this.forms = page;
                this.mediator = mediator;
                this.updateInvoker = updateInvoker;
            }
        }
	}
}
