/*
 * Implements two steps of the PDF publishing wizard: a page where the user ticks physical and
 * design properties to include, and a page for publishing to HTML. The properties page keeps two
 * hash maps keyed by display text. Each map value is a Pair of a numeric property ID and a checked
 * flag. initializePropertiesMaps fills the maps, populateLists copies them into two checked list
 * boxes, and storeControlsData reads the ticks back into both the maps and the publisher's ID
 * arrays. The HTML page creates its controls in its constructor and is required only when the
 * wizard was started for HTML publishing.
 */
using com.ms.wfc.ui;
using com.ms.wfc.core;
using java.lang;
using com.renvonix.executive.locale;
namespace com.renvonix.ui
{
	public partial class PDFPublishingWizard : com.renvonix.ui.StandardPage
	{
		private partial class DesignAndPhysicalPropertiesPage : com.renvonix.ui.PDFPublishingWizard.StepPage
		{
			/// <summary> 
			/// Stores the value of properties from UI controls
			/// back to the wizard page properties.
			/// </summary>
			public override void storeControlsData()
			{
				// Items are read back in the list's display order. For the design list, which is
				// sorted, that order can differ from the order entries were added to the map.
				object[] items = physicalPropetiesList.getItems();
				int[] checkedIndices = physicalPropetiesList.getCheckedIndices();
				if (checkedIndices != null && checkedIndices.Length > 0)
				{
					// The array length equals the checked count. For example, 3 of 12 items
					// ticked gives a length of 3. When nothing is checked, physicalPropertiesIDs
					// is set to an empty array.
					this.pdfPublisher.physicalPropertiesIDs = new int[checkedIndices.Length];
				}
				else
				{
					this.pdfPublisher.physicalPropertiesIDs = new int[0];
				}
				int idIndex = 0;
				int index;
				// Each item's display text is looked up in the map. An item whose text isn't a key
				// is skipped entirely: its pair is untouched and it takes no slot in the ID array.
				// Checked items fill the array from slot 0 in list order. For example, with items
				// A, B and C where A and C are ticked, the array holds A's ID and then C's ID.
				for (index = 0; index < items.Length; ++index)
				{
					string name = (string)items[index];
					com.fenvovio.jgl.HashMapIterator iterator = this.PHYSICAL_PROPERTIES_MAP.find(name);
					if (!iterator.atEnd())
					{
						com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.value();
						bool isChecked = physicalPropetiesList.getItemChecked(index);
						// Writes the tick state back into the pair held by the map, so a later
						// populateLists call shows the same ticks again.
						pair.second = new Boolean(isChecked);
						if (this.pdfPublisher.physicalPropertiesIDs != null)
						{
							if (isChecked)
							{
								// pair.first holds the property ID as a boxed Integer, as built in
								// initializePropertiesMaps.
								int propertyID = ((Integer)pair.first).intValue();
								this.pdfPublisher.physicalPropertiesIDs[idIndex] = propertyID;
								idIndex++;
							}
						}
					}
				}

				// The design list goes through the same steps. idIndex is reset below, so design
				// IDs also start at slot 0 of their own array.
				object[] designItems = designPropetiesList.getItems();
				int[] designCheckedIndices = designPropetiesList.getCheckedIndices();
				if (designCheckedIndices != null && designCheckedIndices.Length > 0)
				{
					this.pdfPublisher.designPropertiesIDs = new int[designCheckedIndices.Length];
				}
				else
				{
					this.pdfPublisher.designPropertiesIDs = new int[0];
				}
				idIndex = 0;
				for (index = 0; index < designItems.Length; ++index)
				{
					string name = (string)designItems[index];
					com.fenvovio.jgl.HashMapIterator iterator = this.DESIGN_PROPERTIES_MAP.find(name);
					if (!iterator.atEnd())
					{
						com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.value();
						bool isChecked = designPropetiesList.getItemChecked(index);
						pair.second = new Boolean(isChecked);
						if (this.pdfPublisher.designPropertiesIDs != null)
						{
							if (isChecked)
							{
								int propertyID = ((Integer)pair.first).intValue();
								this.pdfPublisher.designPropertiesIDs[idIndex] = propertyID;
								idIndex++;
							}
						}
					}
				}
			}

			/// <summary>
			/// Updates the user interface according to the current scheme.
			/// </summary>
			public override void initUIScheme()
			{
			}

			/// <summary>
			/// Tells if the page is required
			/// by checking the application scheme.
			/// </summary>
			/// <returns>True if required, otherwise false.</returns>
			public override bool isRequired()
			{
				// The page takes part in the wizard only when selectedTemplate equals 5; with any
				// other template it is skipped.
				return this.pdfPublisher.selectedTemplate == 5;
			}

			/// <summary>
			/// Populates the physical and design properties list
			/// from the stored hash maps.
			/// </summary>
			private void populateLists()
			{
				// Clearing first means a repeated call rebuilds the list instead of appending
				// duplicate items. A null map leaves the list empty.
				physicalPropetiesList.removeAll();
				if (this.PHYSICAL_PROPERTIES_MAP != null)
				{
					com.fenvovio.jgl.HashMapIterator iterator = this.PHYSICAL_PROPERTIES_MAP.begin();
					while (!iterator.atEnd())
					{
						com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.value();
						// The key becomes the item text and pair.second becomes its tick. Each
						// item therefore shows the state saved by the last storeControlsData call,
						// or unticked on the first fill, because every entry starts false. Items
						// are added in the map's iteration order.
						physicalPropetiesList.addItem((string)iterator.key(), ((Boolean)pair.second).booleanValue());
						iterator.advance();
					}
				}
	
				designPropetiesList.removeAll();
				if (this.DESIGN_PROPERTIES_MAP != null)
				{
					com.fenvovio.jgl.HashMapIterator iterator = this.DESIGN_PROPERTIES_MAP.begin();
					while (!iterator.atEnd())
					{
						com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)iterator.value();
						designPropetiesList.addItem((string)iterator.key(), ((Boolean)pair.second).booleanValue());
						iterator.advance();
					}
				}
			}

			/// <summary>
			/// Selects all in the physical properties part list.
			/// </summary>
			/// <param name="source">Event source.</param>
			/// <param name="e">Event.</param>
			private void onPhyPropsSelectAllChecked(object source, Event e)
			{
				// Passes the checkbox's new state, so clearing the box also unticks every item in
				// the physical list.
				this.selectAllInList(true, phyPropsSelectAllCheckBox.getChecked());
			}

			/// <summary>
			/// Selects all in the design properties part list.
			/// </summary>
			/// <param name="source">Event source.</param>
			/// <param name="e">Event.</param>
			private void onDsnPropsSelectAllChecked(object source, Event e)
			{
				// Same as the physical handler, but false selects the design list in
				// selectAllInList.
				this.selectAllInList(false, dsnPropsSelectAllCheckBox.getChecked());
			}

			/// <summary>
			/// Selects all in the physical or design properties part list.
			/// </summary>
			/// <param name="phyProps">To populate physical properties list or design properties list.</param>
			/// <param name="select">To select all or deselect all.</param>
			private void selectAllInList(bool phyProps, bool select)
			{
				// false picks the design list and true picks the physical list.
				com.renvonix.ui.FlatCheckedListBox list = phyProps == false ? designPropetiesList : physicalPropetiesList;
				int index = 0;
				// Only the ticks in the list box change here. The maps and the publisher arrays
				// are updated later, when storeControlsData runs. An empty list makes the loop do
				// nothing.
				while (index < list.getItemCount())
				{
					list.setItemChecked(index, select);
					index++;
				}
			}

			/// <summary>
			/// Adds all the properties in hash maps.
			/// </summary>
			private void initializePropertiesMaps()
			{
				// Keys are localized strings. storeControlsData can match list text back to
				// entries only while the same localization is in effect. Each entry starts
				// unticked. The ID in each pair does not depend on the add order: for example,
				// Mass gets 14 and Volume gets 13.
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Part_Count"), new com.fenvovio.jgl.Pair(new Integer(8), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Face_Count"), new com.fenvovio.jgl.Pair(new Integer(9), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Edge_Count"), new com.fenvovio.jgl.Pair(new Integer(10), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Vertex_Count"), new com.fenvovio.jgl.Pair(new Integer(11), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Unique_Part_Count"), new com.fenvovio.jgl.Pair(new Integer(12), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Mass"), new com.fenvovio.jgl.Pair(new Integer(14), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Volume"), new com.fenvovio.jgl.Pair(new Integer(13), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Center_Of_Gravity"), new com.fenvovio.jgl.Pair(new Integer(15), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Mass_Moment_Of_Inertia"), new com.fenvovio.jgl.Pair(new Integer(17), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Principal_Axes"), new com.fenvovio.jgl.Pair(new Integer(18), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Principal_Axes_Inertia"), new com.fenvovio.jgl.Pair(new Integer(19), new Boolean(false)));
				this.PHYSICAL_PROPERTIES_MAP.add(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties_Surface_Area"), new com.fenvovio.jgl.Pair(new Integer(16), new Boolean(false)));

				com.renvonix.engineering.StandardDesignProperties standardProperties = new com.renvonix.engineering.StandardDesignProperties();
				// Design entries are keyed by the localized text looked up for each ID string.
				// They also start unticked, and the sorted list box, not the add order, decides
				// where they appear on screen.
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_703E63AD_2069_4CFC_B884_E876EFCBBA62"), new com.fenvovio.jgl.Pair(new Integer(20), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_E310F753_638C_4FD4_B4C1_E6E290F95FA8"), new com.fenvovio.jgl.Pair(new Integer(25), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_3C5166E4_AD01_4766_A78E_6C797A0FC039"), new com.fenvovio.jgl.Pair(new Integer(26), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_4CB7AABE_C9E9_4faa_8082_F9C3934B1D72"), new com.fenvovio.jgl.Pair(new Integer(28), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_B879C5D5_23A7_40ab_9B39_DC47E96AA659"), new com.fenvovio.jgl.Pair(new Integer(27), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_21D13FF4_60F5_4dca_8178_67E25A0865C0"), new com.fenvovio.jgl.Pair(new Integer(29), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_5140E82D_BD86_4688_8FEA_B95AE66C105C"), new com.fenvovio.jgl.Pair(new Integer(30), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_C7A7C85C_2799_4d21_B30F_9112639A48F9"), new com.fenvovio.jgl.Pair(new Integer(31), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_48BEDB45_76D6_486a_85C6_35DC4EF14B53"), new com.fenvovio.jgl.Pair(new Integer(32), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_321C9A1F_1AB2_45b1_8A32_849027F0D4D3"), new com.fenvovio.jgl.Pair(new Integer(33), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_D6332117_4AD2_49c5_AB02_46CD4300145E"), new com.fenvovio.jgl.Pair(new Integer(34), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_242BA30D_CE86_4acf_B1E4_62D713F51E90"), new com.fenvovio.jgl.Pair(new Integer(WIZARD_BOTTOM_MARGIN), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_1BBAA1AE_4252_4788_8DB0_11B0452E9AE6"), new com.fenvovio.jgl.Pair(new Integer(21), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_75B0C521_4D1B_417c_89E6_4728FD9E4947"), new com.fenvovio.jgl.Pair(new Integer(36), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_F40BEF92_8A2E_41c5_9CF1_AEE44C34F7E3"), new com.fenvovio.jgl.Pair(new Integer(37), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_9E3BE6A3_4B14_4a85_AB53_902F81C9EA87"), new com.fenvovio.jgl.Pair(new Integer(38), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_4B076A93_C9BF_4269_96AF_C29594B76B4C"), new com.fenvovio.jgl.Pair(new Integer(39), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_75C0FA48_F849_468c_821F_7DCA927CD4D7"), new com.fenvovio.jgl.Pair(new Integer(40), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_15A5CE98_780F_455C_9268_6E60571591E1"), new com.fenvovio.jgl.Pair(new Integer(22), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_E063E6DB_F5FB_405D_8809_814412957B9D"), new com.fenvovio.jgl.Pair(new Integer(41), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_B10871FD_4858_4E25_9615_6A368AE53A8F"), new com.fenvovio.jgl.Pair(new Integer(23), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_050FB185_45EB_4fda_9DFA_2C70E6A49063"), new com.fenvovio.jgl.Pair(new Integer(42), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_A048931E_476A_4AFB_B148_563BD18CDB64"), new com.fenvovio.jgl.Pair(new Integer(24), new Boolean(false)));
				this.DESIGN_PROPERTIES_MAP.add(LString.getLocalizedString("ID_D2DD516E_B836_49d3_9979_23D317918408"), new com.fenvovio.jgl.Pair(new Integer(43), new Boolean(false)));
			}

			/// <summary>
			/// Designer supported method. You can not edit the contents of
			/// this method within the code editor. The Microsoft WFC Designer will
			/// correctly remove any code you edit in this method.
			/// </summary>
			public virtual void initStepPage()
			{
				// Lays out a title label above two columns. Physical properties sit at about x 40
				// to 46 and design properties at about x 212 to 222. Each column has a bold
				// heading at y 45, a select-all checkbox at y 65 and a 126 by 200 checked list at
				// y 98.
				selectPropertiesLabel.setControlID("selectPropertiesLabel");
				selectPropertiesLabel.setEnabled(true);
				setControlLocation(selectPropertiesLabel, new Point(37, 9));
				setControlSize(selectPropertiesLabel, new Point(319, SE_ERR_SHARE));
				selectPropertiesLabel.setVisible(true);
				selectPropertiesLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Design"));

				physicalPropertiesLabel.setControlID("physicalPropertiesLabel");
				physicalPropertiesLabel.setEnabled(true);
				setControlLocation(physicalPropertiesLabel, new Point(46, 45));
				setControlSize(physicalPropertiesLabel, new Point(115, 13));
				physicalPropertiesLabel.setVisible(true);
				physicalPropertiesLabel.setBold(true);
				physicalPropertiesLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Physical_Properties"));

				designPropertiesLabel.setControlID("designPropertiesLabel");
				designPropertiesLabel.setEnabled(true);
				setControlLocation(designPropertiesLabel, new Point(222, 45));
				setControlSize(designPropertiesLabel, new Point(115, 13));
				designPropertiesLabel.setVisible(true);
				designPropertiesLabel.setBold(true);
				designPropertiesLabel.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Design_Properties"));

				phyPropsSelectAllCheckBox.setControlID("phyPropsSelectAllCheckBox");
				phyPropsSelectAllCheckBox.setEnabled(true);
				setControlLocation(phyPropsSelectAllCheckBox, new Point(46, 65));
				setControlSize(phyPropsSelectAllCheckBox, new Point(80, 22));
				phyPropsSelectAllCheckBox.setVisible(true);
				phyPropsSelectAllCheckBox.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Properties_Select_All"));
				// Wires the checkbox to onPhyPropsSelectAllChecked, which ticks or clears the
				// whole physical list on every change.
				phyPropsSelectAllCheckBox.addOnCheckedChanged(new EventHandler(this.onPhyPropsSelectAllChecked));

				dsnPropsSelectAllCheckBox.setControlID("dsnPropsSelectAllCheckBox");
				dsnPropsSelectAllCheckBox.setEnabled(true);
				setControlLocation(dsnPropsSelectAllCheckBox, new Point(222, 65));
				setControlSize(dsnPropsSelectAllCheckBox, new Point(80, 22));
				dsnPropsSelectAllCheckBox.setVisible(true);
				dsnPropsSelectAllCheckBox.setText(LString.getLocalizedString("DLG_PDFPublishingWizard_Properties_Select_All"));
				// Wires the design select-all box. Both select-all boxes share one localized
				// caption.
				dsnPropsSelectAllCheckBox.addOnCheckedChanged(new EventHandler(this.onDsnPropsSelectAllChecked));

				physicalPropetiesList.setControlID("physicalPropetiesList");
				physicalPropetiesList.setEnabled(true);
				setControlLocation(physicalPropetiesList, new Point(40, 98));
				setControlSize(physicalPropetiesList, new Point(126, 200));
				physicalPropetiesList.setVisible(true);
				// Check-on-click lets a single click toggle an item's tick instead of first
				// selecting it.
				physicalPropetiesList.setCheckOnClick(true);
				physicalPropetiesList.setMultiColumn(false);
				physicalPropetiesList.setScrollAlwaysVisible(false);

				designPropetiesList.setControlID("designPropetiesList");
				designPropetiesList.setEnabled(true);
				setControlLocation(designPropetiesList, new Point(212, 98));
				setControlSize(designPropetiesList, new Point(126, 200));
				designPropetiesList.setVisible(true);
				designPropetiesList.setCheckOnClick(true);
				designPropetiesList.setMultiColumn(false);
				designPropetiesList.setScrollAlwaysVisible(false);
				// Only the design list is sorted. Its display order, and so the order of
				// designPropertiesIDs, follows the sorted display text rather than the map's
				// order.
				designPropetiesList.setSorted(true);
				// Hands all seven configured controls to the page in one array, including both
				// labels, both checkboxes and both lists.
				setNewControls(new Control[] {selectPropertiesLabel,physicalPropertiesLabel,designPropertiesLabel,dsnPropsSelectAllCheckBox,phyPropsSelectAllCheckBox,physicalPropetiesList,designPropetiesList});
			}

			/// <summary>
			/// Label subclass that adds one extra style bit to the creation parameters of the base
			/// FlatLabel.
			/// </summary>
			public class EditStyleLabel : com.renvonix.ui.FlatLabel
			{
				private com.renvonix.ui.PDFPublishingWizard.DesignAndPhysicalPropertiesPage page;

				///  <summary>  Gets the class flags.
				///  </summary>
				public override CreateParams getCreateParams()
				{
					CreateParams createParams = base.getCreateParams();
					// ORs 8192 into the inherited style, so every flag FlatLabel already sets is
					// kept.
					createParams.style = createParams.style | 8192;
					return createParams;
				}

				/// <summary>
				/// Keeps a reference to the owning properties page.
				/// </summary>
				public EditStyleLabel(com.renvonix.ui.PDFPublishingWizard.DesignAndPhysicalPropertiesPage page)
				{
					this.page = page;
				}
			}
		}

		private partial class PublishToHTMLPage : PDFPublishingWizard.StepPage
		{
			/// <summary>
			/// Controls of the HTML publishing page. The constructor creates each one before
			/// initStepPage is called.
			/// </summary>
			private FlatLabel chooseLocationLabel;
			private FlatLabel saveLocationLabel;
			private FlatEdit directoryEdit;
			private FlatLabel fileNamesLabel;
			private FlatEdit PDFFileNameEdit;
			private FlatLabel PDFExtensionLabel;
			private FlatEdit HTMLFileNameEdit;
			private FlatLabel HTMLExtensionLabel;
			private FlatButton browseButton;
			private FlatLabel noteLabel;
			/// <summary>
			/// The constructor sets folderPath to null and pdfNamechangedCounter to 0.
			/// </summary>
			private string folderPath;
			private int pdfNamechangedCounter;
			/// <summary>
			/// Kept so isRequired can read the wizard's executedFrom value.
			/// </summary>
			private com.renvonix.ui.PDFPublishingWizard wizard;

			public PublishToHTMLPage(PDFPublishingWizard wizard, com.renvonix.ui.StandardPage parentForm) : 
				base(wizard, parentForm)
			{
				// Every control is created before initStepPage is called, so that call finds all
				// these fields set.
				this.wizard = wizard;
				chooseLocationLabel=new FlatLabel();
				saveLocationLabel=new FlatLabel();
				directoryEdit=new FlatEdit();
				fileNamesLabel=new FlatLabel();
				PDFFileNameEdit=new FlatEdit();
				PDFExtensionLabel=new FlatLabel();
				HTMLFileNameEdit=new FlatEdit();
				HTMLExtensionLabel=new FlatLabel();
				browseButton=new FlatButton();
				noteLabel=new FlatLabel();

				this.folderPath=null;
				this.pdfNamechangedCounter=0;

				initStepPage();
				// setLayout is called last, after the controls have been created and configured.
				setLayout(0);
			}

			/// <summary>
			/// Loads the page controls data
			/// from wizard page properties.
			/// </summary>
			public override void loadControlsData()
			{
			}

			/// <summary>
			/// Stores the value of properties from UI controls
			/// back to the wizard page properties.
			/// </summary>
			public override void storeControlsData()
			{
			}

			/// <summary>
			/// Updates the user interface according to the current scheme.
			/// </summary>
			public override void initUIScheme()
			{
			}

			/// <summary>
			/// Tells if the page is required
			/// by checking the application scheme.
			/// </summary>
			/// <returns>True if required, otherwise false.</returns>
			public override bool isRequired()
			{
				// This page is required only when the wizard's executedFrom value is PUBLISH_TO_HTML.
				return this.wizard.executedFrom == PublishPDFCommandFactory.PUBLISH_TO_HTML;
			}
		}
	}
}
