/*
 * Shows read-only statistics for one repository folder. The public constructor runs the private
 * one first, which creates the controls, lays them out in initForm and then gives them localized
 * captions and colours in initUIScheme. It then looks up the folder's repository and that
 * repository's thumbnail, makes one getFolderProperties call, and passes each value to a setter
 * that writes formatted text into a read-only edit box. The setters dereference the edit fields,
 * so they only work after the private constructor has run.
 */
using java.lang;
using com.renvonix.ui;
using com.renvonix.admin;
using com.renvonix.repository.client;
using com.renvonix.client;
using com.renvonix.executive.locale;
using com.renvonix.utils;

namespace com.renvonix.repository.app
{
	/// <summary>
	/// Property page that pairs each FlatLabel caption with a borderless, read-only FlatEdit that
	/// shows a value.
	/// </summary>
	public class FolderPropertiesPage : StandardPage
	{
		/** Required by the visual designer */
		private com.ms.wfc.core.Container components;

		/// <summary>
		/// Each FlatEdit below is the value box for the FlatLabel declared near it; all edits are
		/// read-only and out of the tab order, set in initForm.
		/// </summary>
		private FlatEdit nameEdit;
		private FlatLabel ownerLabel;
		private FlatLabel containsLabel;
		private FlatLabel sizeLabel;
		private FlatEdit containsEdit;
		/// <summary>
		/// A 272 by 4 pixel strip at y=80 that splits the name, owner, contents and size rows from
		/// the count grid; it also takes focus in onCreateControl.
		/// </summary>
		private FlatGroupBox groupBox1;
		private FlatEdit sizeEdit;
		private FlatLabel nameLabel;
		private FlatEdit ownerEdit;
		private FlatLabel assembliesLabel;
		private FlatLabel partsLabel;
		private FlatLabel drawingsLabel;
		private FlatEdit assembliesEdit;
		private FlatEdit partsEdit;
		private FlatEdit drawingsEdit;
		private FlatLabel symbolsLabel;
		private FlatLabel unknownsLabel;
		private FlatEdit symbolsEdit;
		private FlatEdit unknownsEdit;
		private FlatLabel bomsLabel;
		private FlatEdit bomsEdit;
		private FlatLabel sheetMetalLabel;
		private FlatEdit sheetMetalEdit;
		private FlatLabel catalogFeatureLabel;
		private FlatEdit catalogFeatureEdit;

		/** Creates new form FolderPropertiesPage */
		public FolderPropertiesPage(FolderThumbnail folder) : this()
		{
			// The user context is passed to getFolderProperties, so the repository can resolve the
			// request for the current user.
			UserContext userContext = ClientContext.getSingleton().getUserContext();
			// The repository and its thumbnail are both looked up by the folder's repository
			// identifier.
			IRepository repository = RepositoryContext.getSingleton().getRepository(folder.getRepositoryIdentifier());
			DesignRepositoryThumbnail repositoryThumbnail = RepositoryContext.getSingleton().getRepositoryThumbnail(folder.getRepositoryIdentifier());
			// One call supplies every statistic shown; the calls below only format and display its
			// values.
			FolderProperties folderProperties = repository.getFolderProperties(userContext, folder.getReference());
			// A root folder shows the repository's localized name instead of its own folder name.
			setName(!folder.isRootFolder() ? folder.getName() : folder.getRepositoryIdentifier().getLocalizedName());
			// The owner shown is the owner of the repository thumbnail, not one read from the
			// folder's properties.
			setOwnerName(repositoryThumbnail.getOwner().getUserName());
			// Item count first, folder count second; setContains fills the localized pattern's
			// arguments in this order.
			setContains(folderProperties.getItemCount(), folderProperties.getFolderCount());
			setSize(folderProperties.getSizeInBytes());
			setAssemblies(folderProperties.getAssemblyCount());
			setParts(folderProperties.getPartCount());
			setDrawings(folderProperties.getDrawingCount());
			setSymbols(folderProperties.getSymbolCount());
			setUnknowns(folderProperties.getUnknownCount());
			setBillOfMaterials(folderProperties.getBillOfMaterialCount());
			setSheetMetal(folderProperties.getSheetMetalCount());
			setCatalogFeatures(folderProperties.getCatalogFeatureCount());
		}

		/// <summary>
		/// Runs through this() before the public constructor's body, so every control exists before
		/// any setter is called.
		/// </summary>
		private FolderPropertiesPage()
		{
			// Required by Forms Designer
			components = new com.ms.wfc.core.Container();
		   	// Every control is constructed before initForm, because initForm configures each field
		   	// and none may be null.
		   	nameEdit = new FlatEdit();
		   	ownerLabel = new FlatLabel();
		   	containsLabel = new FlatLabel();
		   	sizeLabel = new FlatLabel();
	   		containsEdit = new FlatEdit();
			groupBox1 = new FlatGroupBox();
			sizeEdit = new FlatEdit();
			nameLabel = new FlatLabel();
			ownerEdit = new FlatEdit();
			assembliesLabel = new FlatLabel();
			partsLabel = new FlatLabel();
			drawingsLabel = new FlatLabel();
			assembliesEdit = new FlatEdit();
			partsEdit = new FlatEdit();
			drawingsEdit = new FlatEdit();
			symbolsLabel = new FlatLabel();
			unknownsLabel = new FlatLabel();
			symbolsEdit = new FlatEdit();
			unknownsEdit = new FlatEdit();
			bomsLabel = new FlatLabel();
			bomsEdit = new FlatEdit();
			sheetMetalLabel = new FlatLabel();
			sheetMetalEdit = new FlatEdit();
			catalogFeatureLabel = new FlatLabel();
			catalogFeatureEdit = new FlatEdit();

			setLocalizationMode(2);
			// This call is required by the Forms Designer. Do not modify it
			// or move it into a different method.
			initForm();

			// Must follow initForm: initForm sets each control's text to its own ID, and this call
			// replaces the label captions with localized strings and sets the edit colours.
			initUIScheme();

			// Key that ties this page to its help topic.
			setHelpID("Folder_Properties");

			setLayout(0);
		}

		/// <summary>
		/// Plain Integer.toString with no number formatting, as in most count setters; setUnknowns
		/// and setContains use NumberFormatter instead.
		/// </summary>
		public virtual void setAssemblies(int amount)
		{
			assembliesEdit.setText(Integer.toString(amount));
		}

		public virtual void setBillOfMaterials(int amount)
		{
			bomsEdit.setText(Integer.toString(amount));
		}

		public virtual void setCatalogFeatures(int amount)
		{
			catalogFeatureEdit.setText(Integer.toString(amount));
		}

		/// <summary>
		/// Both counts go through NumberFormatter.formatAsInt before being placed in the localized
		/// pattern; for example items=1234 and folders=5 become the first and second arguments in
		/// that order.
		/// </summary>
		public virtual void setContains(int items, int folders)
		{
			containsEdit.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_ITEMS_FOLDERS", new object[]{NumberFormatter.formatAsInt(new Integer(items).ToString()), NumberFormatter.formatAsInt(new Integer(folders).ToString())}));
		}

		public virtual void setDrawings(int amount)
		{
			drawingsEdit.setText(Integer.toString(amount));
		}

		/// <summary>
		/// Overrides the base setName without calling it, so the call only sets the name box's
		/// text; the constructor relies on this to display the folder name.
		/// </summary>
		public override void setName(string text)
		{
			nameEdit.setText(text);
		}

		public virtual void setOwnerName(string text)
		{
			ownerEdit.setText(text);
		}

		public virtual void setParts(int amount)
		{
			partsEdit.setText(Integer.toString(amount));
		}

		public virtual void setSheetMetal(int amount)
		{
			sheetMetalEdit.setText(Integer.toString(amount));
		}

		/// <summary>
		/// This overload takes a byte count and shows the text from
		/// ControlTextFormatter.getKBStringFromBytes; it is separate from the Point overload that
		/// initForm uses for the page size.
		/// </summary>
		public virtual void setSize(long sizeInBytes)
		{
			sizeEdit.setText(ControlTextFormatter.getKBStringFromBytes(sizeInBytes));
		}

		public virtual void setSymbols(int amount)
		{
			symbolsEdit.setText(Integer.toString(amount));
		}

		/// <summary>
		/// The only single-count setter that uses NumberFormatter, so the unknowns value can be
		/// formatted differently from the other counts.
		/// </summary>
		public virtual void setUnknowns(int amount)
		{
			unknownsEdit.setText(NumberFormatter.formatAsInt(new Integer(amount).ToString()));
		}

		/// <summary>
		/// The base call creates the control first; focus then moves to the separator strip rather
		/// than to one of the read-only edit boxes.
		/// </summary>
		public override void onCreateControl()
		{
			base.onCreateControl();
			groupBox1.focus();
		}

		// NOTE: The following code is required by the Visual J# Forms Designer
		// It can be modified using the Visual J# Forms designer.
		// Do not modify it using the code editor.
		private void initForm()
		{
			// The page is 277 by 173. Left captions sit at x=4 with values at x=84, and the
			// right-hand captions sit at x=132 with values at x=232. Rows are 20 pixels apart:
			// y=0, 20, 40 and 60 above the separator, then y=92 to 152 below it, where 92 = 80 + 4
			// + 8.
			this.setSize(new com.ms.wfc.ui.Point(277, 173));
			this.setText("");
			nameEdit.setControlID("nameEdit");
			nameEdit.setBorderStyle(0);
			nameEdit.setLocation(new com.ms.wfc.ui.Point(84, 20));
			nameEdit.setReadOnly(true);
			nameEdit.setSize(new com.ms.wfc.ui.Point(188, 20));
			nameEdit.setTabIndex(18);
			nameEdit.setTabStop(false);
			// Placeholder text equal to the control ID; the constructor's setter later replaces it
			// with the real value.
			nameEdit.setText("nameEdit");
			ownerLabel.setControlID("ownerLabel");
			ownerLabel.setLocation(new com.ms.wfc.ui.Point(4, 0));
			ownerLabel.setSize(new com.ms.wfc.ui.Point(76, 16));
			ownerLabel.setTabIndex(12);
			ownerLabel.setTabStop(false);
			ownerLabel.setText("ownerLabel");
			containsLabel.setControlID("containsLabel");
			containsLabel.setLocation(new com.ms.wfc.ui.Point(4, 40));
			containsLabel.setSize(new com.ms.wfc.ui.Point(76, 16));
			containsLabel.setTabIndex(5);
			containsLabel.setTabStop(false);
			containsLabel.setText("containsLabel");
			sizeLabel.setControlID("sizeLabel");
			sizeLabel.setLocation(new com.ms.wfc.ui.Point(4, 60));
			sizeLabel.setSize(new com.ms.wfc.ui.Point(76, 16));
			sizeLabel.setTabIndex(1);
			sizeLabel.setTabStop(false);
			sizeLabel.setText("sizeLabel");
			containsEdit.setControlID("containsEdit");
			containsEdit.setBorderStyle(0);
			containsEdit.setLocation(new com.ms.wfc.ui.Point(84, 40));
			containsEdit.setReadOnly(true);
			containsEdit.setSize(new com.ms.wfc.ui.Point(188, 20));
			containsEdit.setTabIndex(17);
			containsEdit.setTabStop(false);
			containsEdit.setText("containsEdit");
			groupBox1.setControlID("groupBox1");
			// Width 272 from x=4 reaches x=276, which spans the 277-wide page.
			groupBox1.setSize(new com.ms.wfc.ui.Point(272, 4));
			groupBox1.setLocation(new com.ms.wfc.ui.Point(4, 80));
			groupBox1.setTabIndex(20);
			groupBox1.setTabStop(false);
			groupBox1.setText("");
			sizeEdit.setControlID("sizeEdit");
			sizeEdit.setBorderStyle(0);
			sizeEdit.setLocation(new com.ms.wfc.ui.Point(84, 60));
			sizeEdit.setReadOnly(true);
			sizeEdit.setSize(new com.ms.wfc.ui.Point(188, 20));
			sizeEdit.setTabIndex(16);
			sizeEdit.setTabStop(false);
			sizeEdit.setText("sizeEdit");
			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new com.ms.wfc.ui.Point(4, 20));
			nameLabel.setSize(new com.ms.wfc.ui.Point(76, 16));
			nameLabel.setTabIndex(11);
			nameLabel.setTabStop(false);
			nameLabel.setText("nameLabel");
			ownerEdit.setControlID("ownerEdit");
			ownerEdit.setBorderStyle(0);
			ownerEdit.setLocation(new com.ms.wfc.ui.Point(84, 0));
			ownerEdit.setReadOnly(true);
			ownerEdit.setSize(new com.ms.wfc.ui.Point(188, 20));
			ownerEdit.setTabIndex(19);
			ownerEdit.setTabStop(false);
			ownerEdit.setText("ownerEdit");
			// The count grid starts here; left caption boxes are 74 wide, right ones 92, and value
			// boxes 40.
			assembliesLabel.setControlID("assembliesLabel");
			assembliesLabel.setLocation(new com.ms.wfc.ui.Point(4, 92));
			assembliesLabel.setSize(new com.ms.wfc.ui.Point(74, 16));
			assembliesLabel.setTabIndex(9);
			assembliesLabel.setTabStop(false);
			assembliesLabel.setText("assembliesLabel");
			partsLabel.setControlID("partsLabel");
			partsLabel.setLocation(new com.ms.wfc.ui.Point(4, 112));
			partsLabel.setSize(new com.ms.wfc.ui.Point(74, 16));
			partsLabel.setTabIndex(4);
			partsLabel.setTabStop(false);
			partsLabel.setText("partsLabel");
			drawingsLabel.setControlID("drawingsLabel");
			drawingsLabel.setLocation(new com.ms.wfc.ui.Point(4, 132));
			drawingsLabel.setSize(new com.ms.wfc.ui.Point(74, 16));
			drawingsLabel.setTabIndex(0);
			drawingsLabel.setTabStop(false);
			drawingsLabel.setText("drawingsLabel");
			assembliesEdit.setControlID("assembliesEdit");
			assembliesEdit.setBorderStyle(0);
			assembliesEdit.setLocation(new com.ms.wfc.ui.Point(84, 92));
			assembliesEdit.setReadOnly(true);
			// Count boxes are 40 wide, against 188 for the name, owner, contains and size boxes
			// above the separator.
			assembliesEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			assembliesEdit.setTabIndex(15);
			assembliesEdit.setTabStop(false);
			assembliesEdit.setText("assembliesEdit");
			partsEdit.setControlID("partsEdit");
			partsEdit.setBorderStyle(0);
			partsEdit.setLocation(new com.ms.wfc.ui.Point(84, 112));
			partsEdit.setReadOnly(true);
			partsEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			partsEdit.setTabIndex(14);
			partsEdit.setTabStop(false);
			partsEdit.setText("partsEdit");
			drawingsEdit.setControlID("drawingsEdit");
			drawingsEdit.setBorderStyle(0);
			drawingsEdit.setLocation(new com.ms.wfc.ui.Point(84, 132));
			drawingsEdit.setReadOnly(true);
			drawingsEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			drawingsEdit.setTabIndex(13);
			drawingsEdit.setTabStop(false);
			drawingsEdit.setText("drawingsEdit");
			symbolsLabel.setControlID("symbolsLabel");
			symbolsLabel.setLocation(new com.ms.wfc.ui.Point(132, 132));
			symbolsLabel.setSize(new com.ms.wfc.ui.Point(92, 16));
			symbolsLabel.setTabIndex(7);
			symbolsLabel.setTabStop(false);
			symbolsLabel.setText("symbolsLabel");
			unknownsLabel.setControlID("unknownsLabel");
			unknownsLabel.setLocation(new com.ms.wfc.ui.Point(132, 152));
			unknownsLabel.setSize(new com.ms.wfc.ui.Point(92, 16));
			unknownsLabel.setTabIndex(3);
			unknownsLabel.setTabStop(false);
			unknownsLabel.setText("unknownsLabel");
			symbolsEdit.setControlID("symbolsEdit");
			symbolsEdit.setBorderStyle(0);
			symbolsEdit.setLocation(new com.ms.wfc.ui.Point(232, 132));
			symbolsEdit.setReadOnly(true);
			symbolsEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			symbolsEdit.setTabIndex(10);
			symbolsEdit.setTabStop(false);
			symbolsEdit.setText("symbolsEdit");
			unknownsEdit.setControlID("unknownsEdit");
			unknownsEdit.setBorderStyle(0);
			unknownsEdit.setLocation(new com.ms.wfc.ui.Point(232, 152));
			unknownsEdit.setReadOnly(true);
			unknownsEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			unknownsEdit.setTabIndex(8);
			unknownsEdit.setTabStop(false);
			unknownsEdit.setText("unknownsEdit");
			bomsLabel.setControlID("bomsLabel");
			bomsLabel.setLocation(new com.ms.wfc.ui.Point(132, 112));
			bomsLabel.setSize(new com.ms.wfc.ui.Point(92, 16));
			bomsLabel.setTabIndex(2);
			bomsLabel.setTabStop(false);
			bomsLabel.setText("bomsLabel");
			bomsEdit.setControlID("bomsEdit");
			bomsEdit.setBorderStyle(0);
			bomsEdit.setLocation(new com.ms.wfc.ui.Point(232, 112));
			bomsEdit.setReadOnly(true);
			bomsEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			bomsEdit.setTabIndex(6);
			bomsEdit.setTabStop(false);
			bomsEdit.setText("bomsEdit");
			sheetMetalLabel.setControlID("sheetMetalLabel");
			sheetMetalLabel.setLocation(new com.ms.wfc.ui.Point(4, 152));
			sheetMetalLabel.setSize(new com.ms.wfc.ui.Point(74, 16));
			// Tab indices 21 to 24 go to the sheet metal and catalog feature controls; the other
			// controls use 0 to 20.
			sheetMetalLabel.setTabIndex(21);
			sheetMetalLabel.setTabStop(false);
			sheetMetalLabel.setText("sheetMetalLabel");
			sheetMetalEdit.setControlID("sheetMetalEdit");
			sheetMetalEdit.setBorderStyle(0);
			sheetMetalEdit.setLocation(new com.ms.wfc.ui.Point(84, 152));
			sheetMetalEdit.setReadOnly(true);
			sheetMetalEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			sheetMetalEdit.setTabIndex(22);
			sheetMetalEdit.setTabStop(false);
			sheetMetalEdit.setText("sheetMetalEdit");
			catalogFeatureLabel.setControlID("catalogFeatureLabel");
			catalogFeatureLabel.setLocation(new com.ms.wfc.ui.Point(132, 92));
			catalogFeatureLabel.setSize(new com.ms.wfc.ui.Point(92, 16));
			catalogFeatureLabel.setTabIndex(23);
			catalogFeatureLabel.setTabStop(false);
			catalogFeatureLabel.setText("catalogFeatureLabel");
			catalogFeatureEdit.setControlID("catalogFeatureEdit");
			catalogFeatureEdit.setBorderStyle(0);
			catalogFeatureEdit.setLocation(new com.ms.wfc.ui.Point(232, 92));
			catalogFeatureEdit.setReadOnly(true);
			catalogFeatureEdit.setSize(new com.ms.wfc.ui.Point(40, 20));
			catalogFeatureEdit.setTabIndex(24);
			catalogFeatureEdit.setTabStop(false);
			catalogFeatureEdit.setText("catalogFeatureEdit");
			// Registers all 25 controls with the page; a control created above but left out of
			// this array would be configured without being added to the page.
			this.setNewControls(new com.ms.wfc.ui.Control[] {
				bomsEdit,
				bomsLabel,
				nameLabel,
				nameEdit,
				unknownsEdit,
				symbolsEdit,
				unknownsLabel,
				symbolsLabel,
				drawingsEdit,
				partsEdit,
				assembliesEdit,
				drawingsLabel,
				partsLabel,
				assembliesLabel,
				groupBox1,
				sizeEdit,
				containsEdit,
				ownerEdit,
				sizeLabel,
				containsLabel,
				ownerLabel,
				sheetMetalLabel,
				sheetMetalEdit,
				catalogFeatureLabel,
				catalogFeatureEdit});
		}

		/// <summary>
		/// Sets the page title and the captions from localized string keys, then gives every value
		/// box the labels' background colour so the values read as plain text.
		/// </summary>
		private void initUIScheme()
		{
			// The page title uses the same key as the help ID set in the constructor.
			setText(LString.getLocalizedString("Folder_Properties"));

			nameLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_NAME_LABEL"));
			ownerLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_OWNER_LABEL"));
			containsLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_CONTAINS_LABEL"));
			sizeLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_SIZE_LABEL"));
			assembliesLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_ASSEMBLIES_LABEL"));
			partsLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_PARTS_LABEL"));
			drawingsLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_DRAWINGS_LABEL"));
			symbolsLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_SYMBOLS_LABEL"));
			unknownsLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_UNKNOWNS_LABEL"));
			bomsLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_BILL_OF_MATERIALS_LABEL"));
			sheetMetalLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_SHEET_METAL_LABEL"));
			catalogFeatureLabel.setText(LString.getLocalizedString("DLG_FOLDER_PROPERTIES_CATALOG_FEATURES_LABEL"));
			
			// The colour is read from a label after initForm has run, and each of the 12 value
			// boxes is given the same colour.
			com.ms.wfc.ui.Color backColor = nameLabel.getBackColor();		
			containsEdit.setBackColor(backColor);
			sizeEdit.setBackColor(backColor);		
			nameEdit.setBackColor(backColor);
			assembliesEdit.setBackColor(backColor);
			partsEdit.setBackColor(backColor);
			drawingsEdit.setBackColor(backColor);		
			symbolsEdit.setBackColor(backColor);
			unknownsEdit.setBackColor(backColor);
			ownerEdit.setBackColor(backColor);
			bomsEdit.setBackColor(backColor);
			sheetMetalEdit.setBackColor(backColor);
			catalogFeatureEdit.setBackColor(backColor);
		}

		/// <summary>
		/// Nested ClassInfo that derives from UserControl.ClassInfo and adds no members of its own.
		/// </summary>
		public class ClassInfo : com.ms.wfc.ui.UserControl.ClassInfo
		{
		}
	}
}
