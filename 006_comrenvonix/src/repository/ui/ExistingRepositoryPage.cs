namespace com.renvonix.repository.ui
{
	using com.renvonix.executive.locale;
	using com.renvonix.ui;
	using com.renvonix.repository.client;
	using com.ms.wfc.ui;
	using com.ms.wfc.core;
	using com.fenvovio.jgl;

        /// <summary>
        /// The server page is visited when deserializing a server
        /// repository.  It contains a list of local repositories
        /// that can be synchronized to the server contents.
        /// 
        /// The statement new ExistingRepositoryPage(list).showPage(owner) 
        /// will display the dialog.  A call to getSelectedRepositories 
        /// will return the local repositories from the list that were
        /// checked by the user.
        /// </summary>
	/// <seealso cref="com.renvonix.ui.StandardPage"/>
	public class ExistingRepositoryPage : StandardPage, IDialogObserver
	{
                /// <summary>
                /// Client size of the form as a whole (well, actually how big 
                /// we want it to be, but since we're a page we dictate a size 
                /// for a plain old window pretty much.)
                /// </summary>
		private static readonly Point CLIENT_SIZE = new Point(490, 180);
                /// <summary>
                /// 4 pixels of padding around the form
                /// </summary>
		private const int BORDER = 4;
                /// <summary>
                /// 8 pixels of padding between outer boundaries of listed controls 
                /// </summary>
		private const int SPACING = 8;
                /// <summary>
                /// default size of select all/clear all buttons
                /// </summary>
		private static readonly Point MIN_BUTTON_SIZE = new Point(75, 23);
                /// <summary>
                /// resource ID of the informational text
                /// </summary>
		private const string INFO_TEXT_ID = "RENVONIX_RENVONIX_DESIGN_HAS";
                /// <summary>
                /// text of the label indicating what the list is below the information label
                /// </summary>
		private const string LIST_LABEL_TEXT_ID = "RENVONIX_REPOSITORI";
                /// <summary>
                /// resource ID for the column header that displays all repository names
                /// </summary>
		private const string NAME_COLUMN_ID = "RENVONIX_NAME";
                /// <summary>
                /// resource ID for the column header that displays all repository locations
                /// </summary>
		private const string LOCATION_COLUMN_ID = "RENVONIX_LOCATION";
                /// <summary>
                /// resource ID for the 'select all' button
                /// </summary>
		private const string SELECT_ALL_ID = "RENVONIX_SELECT_ALL";
                /// <summary>
                /// resource ID for the 'clear all' button
                /// </summary>
		private const string CLEAR_ALL_ID = "RENVONIX_CLEAR_ALL";

                /// <summary>
                /// Form informational label
                /// </summary>
		private readonly FlatLabel infoLabel;
                /// <summary>
                /// Form repository list
                /// </summary>
		private readonly FlatListView repoList;
                /// <summary>
                /// Label describing what the list shows
                /// </summary>
		private readonly FlatLabel repoLabel;
                /// <summary>
                /// Column header specifying which column is the name
                /// </summary>
		private readonly ColumnHeader nameColumn;
                /// <summary>
                /// Column header specifying which column is the location
                /// </summary>
		private readonly ColumnHeader locationColumn;
                /// <summary>
                /// select all button
                /// </summary>
		private readonly FlatButton selectAllButton;
                /// <summary>
                /// clear all button
                /// </summary>
		private readonly FlatButton clearAllButton;

                /// <summary>
                /// List of all names/locations selected by the user, that should 
                /// be synchronized
                /// </summary>
		private readonly Array selectedRepositories;

                /// <summary>
                /// Create the new existing repository dialog from the given list
                /// of existing local repositories.
                /// </summary>
                /// <param name="existingRepositories">List of local repositories that
                ///                                    can be synchronized as one server</param>
		public ExistingRepositoryPage(Sequence existingRepositories):base()
		{
                  this.infoLabel = new FlatLabel();
                  this.repoList = new FlatListView();
                  this.repoLabel = new FlatLabel();
                  this.nameColumn = new ColumnHeader();
                  this.locationColumn = new ColumnHeader();
                  this.selectAllButton = new FlatButton();
                  this.clearAllButton = new FlatButton();
                  this.selectedRepositories = new Array();
                		setLocalizationMode(2);
			initForm();
			// The image list and the caption label are attached only after initForm has created
			// and configured the list view.
			loadResources();

                        // Add an item for each repository form the list
			java.util.Enumeration elements = existingRepositories.elements();
			int pixels = 0;
			// The location column is sized to the widest location text. Trailing 20 pixels leave
			// room for padding; with an empty list, pixels stays 0 and the width set in initForm
			// is kept.
			Graphics graphics = repoList.createGraphics();
			while(elements.hasMoreElements())
			{
				// Every element of the sequence must be a LocalRepositoryInfo, otherwise this cast
				// throws.
				LocalRepositoryInfo info = (LocalRepositoryInfo) elements.nextElement();
				LocalRepositoryItem item = new LocalRepositoryItem(info);
				repoList.addItem(item);
				pixels = System.Math.Max(pixels, 
					graphics.getTextSize(item.repoInfo.location, 
					System.Int32.MaxValue, 
					8192).x);
			}
			graphics.dispose();
			if(pixels > 0)
			{
			  locationColumn.setWidth(pixels + 20);
			}
		}

                /// <summary>
                /// Called to find out whether the OK button can be enabled.
                /// It always can.
                /// </summary>
                /// <param name="dialog">the Standard dialog that contains this primary page</param>
                public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}

                /// <summary>
                /// Called when the user pushes OK.  Collects the repositories
                /// checked by the user and always returns true.
                /// </summary>
                /// <param name="dialog">the Standard dialog that contains this primary page</param>
                public virtual bool processOk(StandardDialog dialog)
		{
			// Each call appends the checked items without clearing the list first, so if OK is
			// processed more than once the same repository appears several times.
			foreach (LocalRepositoryItem item in repoList.getItems())
			{
				if(item.getChecked())
				{
					selectedRepositories.add(item.repoInfo);
				}
			}
			return true;
		}

                /// <summary>
                /// Called when the user pushes cancel.
                /// </summary>
                /// <param name="dialog">the Standard dialog that contains this primary page</param>
                public virtual void  processCancel(StandardDialog dialog)
		{
			// Nothing to do here
		}

                /// <summary>
                /// Returns the repositories selected by the user.
                /// </summary>
                /// <returns>
                /// List of repositories that the user selected in the dialog
                /// </returns>
                public virtual Sequence getSelectedRepositories()
                {
                        // The returned value is the live internal Array, not a copy; it stays
                        // empty until OK has been processed.
                        return selectedRepositories;
                }

		public virtual System.Int32 showPage(Form owner)
		{
                  // The dialog is closed here after showDialog returns, so callers only get the
                  // result code back.
                  StandardDialog dialog = new StandardDialog(owner, this, StandardDialog.OKCANCELAPPLY);
                  dialog.setMinimizeBox(false);
                  dialog.setMaximizeBox(false);
                  dialog.setControlBox(false);
                  dialog.setIgnorePlacement(true);
                  dialog.setShowInTaskbar(true);
                  dialog.setIcon((Icon) LImage.getLocalizedImage("RENVONIX_ICON_SMALL"));
                  int result = dialog.showDialog();
                  dialog.close();
                  return result;
		}

		/// <summary>
		/// Final layout waits until the handle exists, because text measurement needs a real
		/// window; it overrides the fixed positions set in initForm.
		/// </summary>
		public override void  onCreateHandle(Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
			customizePage();
		}

		private void  customizePage()
		{
			this.setClientSize(CLIENT_SIZE);

			// Get all localized strings for this page
			System.String infoString = LString.getLocalizedString(INFO_TEXT_ID);
			System.String listLabel = LString.getLocalizedString(LIST_LABEL_TEXT_ID);
			System.String nameColumnText = LString.getLocalizedString(NAME_COLUMN_ID);
			System.String selectAllText = LString.getLocalizedString(SELECT_ALL_ID);
			System.String clearAllText = LString.getLocalizedString(CLEAR_ALL_ID);

			// Get general information so that all controls are visible on the page
			int maxTextWidth = CLIENT_SIZE.x - SPACING;
			Point infoSize = GraphicsHelper.getTextSize(this, infoString, maxTextWidth);
			// The list label is measured in the bold font, and the page font is switched back
			// right afterwards so that later measurements use the normal font.
			this.setFont(BOLD_FONT);
			Point labelSize = GraphicsHelper.getTextSize(this, listLabel, maxTextWidth);
			this.setFont(NORMAL_FONT);
			Point nameColumnSize = GraphicsHelper.getTextSize(repoList, nameColumnText);
			Point selectAllSize = GraphicsHelper.getTextSize(selectAllButton, selectAllText);
			Point clearAllSize = GraphicsHelper.getTextSize(clearAllButton, clearAllText);

			// Do some necesary calculations to determine locations of controls
			Point buttonSize = new Point(MIN_BUTTON_SIZE);
			// Each button gets the larger of 75x23 and the widest caption plus 8 pixels of padding
			// on both sides, so both buttons end up the same size.
			buttonSize.x = System.Math.Max(buttonSize.x, SPACING + selectAllSize.x + SPACING);
			buttonSize.x = System.Math.Max(buttonSize.x, SPACING + clearAllSize.x + SPACING);
			buttonSize.y = System.Math.Max(buttonSize.y, SPACING + selectAllSize.y);
			buttonSize.y = System.Math.Max(buttonSize.y, SPACING + clearAllSize.y);

			// Begin placing all the controls down
			int nextY = BORDER;

			// Informational label
			infoLabel.setLocation(BORDER, nextY);
			infoLabel.setSize(infoSize);
			nextY += infoSize.y + (2 * SPACING);

			// repository list label
			repoLabel.setLocation(BORDER, nextY);
			repoLabel.setSize(labelSize);
			nextY += labelSize.y;

			// repository list
			int repoListWidth = maxTextWidth - (SPACING + buttonSize.x);
			// The list fills the remaining height down to the bottom border. For example, with a
			// 180-pixel-high client area and nextY of 60, the list is 180 - (4 + 60) = 116 pixels
			// high.
			int repoListHeight = CLIENT_SIZE.y - (BORDER + nextY);
			repoList.setLocation(BORDER, nextY);
			repoList.setSize(repoListWidth, repoListHeight);

			// Name/Location column
			int nameColumnWidth = SPACING + nameColumnSize.x + SPACING;
			// The name column is clamped between a third and a half of the client width, 163 to
			// 245 pixels for a 490-pixel width.
			nameColumnWidth = System.Math.Min(nameColumnWidth, CLIENT_SIZE.x / 2);
			nameColumnWidth = System.Math.Max(nameColumnWidth, CLIENT_SIZE.x / 3);
			nameColumn.setWidth(nameColumnWidth);
			// The location column fills the rest of the list width, which overrides the text-based
			// width computed in the constructor.
			locationColumn.setWidth(repoListWidth - (nameColumnWidth + BORDER));

			// Select all button
			nextY += ((repoListHeight - ((2 * buttonSize.y) + SPACING)) / 2);
			selectAllButton.setLocation(BORDER + repoListWidth + SPACING, nextY);
			selectAllButton.setSize(buttonSize);

			// Clear all button
			nextY += SPACING + buttonSize.y;
			clearAllButton.setLocation(BORDER + repoListWidth + SPACING, nextY);
			clearAllButton.setSize(buttonSize);
		}

		private void  initForm()
		{
			this.setClientSize(CLIENT_SIZE);
			setText(LString.getLocalizedString("RENVONIX_EXISTING_REPOSITORI_FOUND"));

			// Label informing user what to do
			infoLabel.setControlID("infoLabel");
			infoLabel.setSize(new Point(600, 20));
			infoLabel.setTabStop(false);
			infoLabel.setText(LString.getLocalizedString(INFO_TEXT_ID));
			
			// Label that describes what the list shows
			repoLabel.setControlID("repoLabel");
			repoLabel.setLocation(new Point(0, 25));
			repoLabel.setSize(new Point(600, 20));
			repoLabel.setTabStop(false);
			repoLabel.setText(LString.getLocalizedString(LIST_LABEL_TEXT_ID));

			// Create column headers for the list view
			nameColumn.setText(LString.getLocalizedString(NAME_COLUMN_ID));
			nameColumn.setWidth(120);
			locationColumn.setText(LString.getLocalizedString(LOCATION_COLUMN_ID));
			locationColumn.setWidth(400);

			repoList.setControlID("repoList");
			repoList.setLocation(new Point(0, 45));
			repoList.setSize(new Point(520, 142));
			repoList.setTabIndex(0);
			repoList.setText("");
			repoList.setCheckBoxes(true);
			repoList.setHeaderStyle((int) System.Windows.Forms.ColumnHeaderStyle.Nonclickable);
			repoList.setView((int) System.Windows.Forms.View.Details); 
			repoList.setColumns(new ColumnHeader[]{nameColumn, locationColumn});

			// Select all button
			selectAllButton.setControlID("selectAllButton");
			selectAllButton.setLocation(new Point(525, 88));
			selectAllButton.setSize(new Point(75, 23));
			selectAllButton.setTabIndex(1);
			selectAllButton.setText(LString.getLocalizedString(SELECT_ALL_ID));
			// Handlers are bound by method name, so onSelectAll and onClearAll must keep these
			// names even though they are private.
			selectAllButton.addOnClick(new EventHandler(this, "onSelectAll"));
			  
			// Clear all button
			clearAllButton.setControlID("clearAllButton");
			clearAllButton.setLocation(new Point(525, 123));
			clearAllButton.setSize(new Point(75, 23));
			clearAllButton.setTabIndex(2);
			clearAllButton.setText(LString.getLocalizedString(CLEAR_ALL_ID));
			clearAllButton.addOnClick(new EventHandler(this, "onClearAll"));

			this.setNewControls(new Control[]{repoLabel, infoLabel, repoList,
				  selectAllButton, clearAllButton});
		}

		private void  loadResources()
		{
			// Initialize the icon list used in the repo list view and
			// point the list to its caption label.
			ImageList imageList = LImageList.getLocalizedImageList("REPOSITORY_ICONS");
			repoList.setSmallImageList(imageList);
			repoList.setCaptionLabel(repoLabel);
		}

		private void  onClearAll(System.Object source, Event event_Renamed)
		{
			foreach (ListItem item in repoList.getItems())
			{
				item.setChecked(false);
			}
		}
		private void  onSelectAll(System.Object source, Event event_Renamed)
		{
			foreach (ListItem item in repoList.getItems())
			{
				item.setChecked(true);
			}
		}

		private class LocalRepositoryItem : ListItem
		{
			public readonly LocalRepositoryInfo repoInfo;

			public LocalRepositoryItem(LocalRepositoryInfo repoInfo)
			{
				this.repoInfo = repoInfo;
				setText(repoInfo.identifier.getLocalizedName());
				setSubItem(0, repoInfo.location);
				// Every row uses the same closed local-repository icon, looked up by index in the
				// REPOSITORY_ICONS image list.
				setImageIndex(LInteger.getLocalizedInteger("REPO_UI_REPOSITORY_LOCAL_CLOSED_ICON"));
			}
		}
	}
}
