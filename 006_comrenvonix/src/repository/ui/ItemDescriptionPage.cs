/*
 * Shows read-only properties of a repository item, namely its location-qualified name, number,
 * description, version count and type, each beside a caption label. initForm sets designer
 * positions, and when the window handle is created customizePage recomputes the caption column
 * width from the localized texts and restacks the five rows. The description box then follows page
 * resizes, and the background colour is reapplied from the style sheet whenever application
 * settings change, until dispose unsubscribes. Callers fill the values through the two setter
 * methods.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;


using com.renvonix.executive.locale;


using com.renvonix.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.repository.ui
{
	public class ItemDescriptionPage : ResourceControl
	{

		// Required by the Win Form Designer
		private Container components = new Container();
		private FlatEdit itemNameEdit = new FlatEdit();
		private FlatLabel numberLabel = new FlatLabel();
		private FlatEdit numberEdit = new FlatEdit();
		private FlatLabel descriptionLabel = new FlatLabel();
		private FlatEdit descriptionEdit = new FlatEdit();
		private FlatLabel itemNameLabel = new FlatLabel();
		private FlatLabel versionsLabel = new FlatLabel();

		private FlatEdit versionsValue = new FlatEdit();
		private FlatLabel typeLabel = new FlatLabel();
		private FlatEdit typeValue = new FlatEdit();

		/// <summary>
		/// Caption texts are localized once at construction; customizePage measures these same
		/// strings to size the caption column.
		/// </summary>
		private System.String numberString =
				LString.getLocalizedString("RENVONIX_VERSION_NUMBER");
		private System.String versionString =
				LString.getLocalizedString("RENVONIX_NUMBER_OF_VERSIONS");
		private System.String typeString =
				LString.getLocalizedString("RENVONIX_TYPE_1");
		private System.String descriptionString =
				LString.getLocalizedString("DLG_SavePropertiesPage_1311");
		private System.String itemString =
				LString.getLocalizedString("DLG_ItemCachingPage_Item");

		private Font NORMAL_FONT = Font.DEFAULT_GUI;
		/// <summary>
		/// Bold variant of the GUI font, used only while measuring the caption texts.
		/// </summary>
		private Font BOLD_FONT = new Font ( Font.DEFAULT_GUI, FontWeight.BOLD, false, false, false );

		public ItemDescriptionPage()
		{
			//! A gratuitous Page (tm) must do this fist.
			setLocalizationMode(2);

			// done before localization
			initForm();
			// Must follow initForm, which sets the description and item name captions to empty
			// text.
			initResource();

			// The colours are applied once here as well, since refreshStyleSheetSettings runs only
			// on later setting changes.
			setColorScheme();

			itemNameEdit.setCaptionLabel(itemNameLabel);
			numberEdit.setCaptionLabel(numberLabel);
			descriptionEdit.setCaptionLabel(descriptionLabel);
			versionsValue.setCaptionLabel(versionsLabel);
			typeValue.setCaptionLabel(typeLabel);

			// Subscribes so a style sheet change recolours the page; dispose removes the
			// subscription before base disposal.
			Application.addOnSettingChange( new EventHandler( this.refreshStyleSheetSettings ) );

		}

		// Required by the Win Form Designer
		public override void  dispose()
		{
			Application.removeOnSettingChange( new EventHandler( this.refreshStyleSheetSettings ) );
			base.dispose();
		}


		/// <summary>
		/// Only the name, number and description edits raise the handler; the version and type
		/// fields do not.
		/// </summary>
		public virtual void  addOnChildrenGotFocus(EventHandler handler)
		{
			itemNameEdit.addOnGotFocus(handler);
			numberEdit.addOnGotFocus(handler);
			descriptionEdit.addOnGotFocus(handler);
		}

		public virtual void  setColorScheme()
		{
			StyleSheet sheet = StyleSheet.getSingleton();
			// The page and the borderless value fields share the dialog background;
			// descriptionEdit keeps its own background and the black foreground set in initForm.
			Color backgroundColor = sheet.getDialogBackgroundColor();

			// common
			this.setBackColor(backgroundColor);

			itemNameEdit.setBackColor(backgroundColor);
			numberEdit.setBackColor(backgroundColor);

			typeValue.setBackColor(backgroundColor);
			versionsValue.setBackColor(backgroundColor);
		}

		public virtual void  setItemNameLocationNumberDescription(System.String itemName, System.String location, System.String number, System.String description)
		{


			// Shown as the location directly followed by the name, with no separator added; a null
			// part concatenates as empty.
			itemNameEdit.setText(location + itemName);


			numberEdit.setText(number);
			descriptionEdit.setText(description);
		}

		public virtual void  setNumberOfVersionsAndType(int versions, System.String type)
		{
			versionsValue.setText(versions.ToString());
			typeValue.setText(type);
		}

		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			// Runs the measured layout once the handle is created, after the base handling.
			customizePage();
		}

		private void customizePage()
		{

			// The page font is bold only while measuring, so the widths are those of bold text;
			// the normal font is set back right after.
			setFont(BOLD_FONT);
			Point numberSize = GraphicsHelper.getTextSize(this, numberString);
			Point versionSize = GraphicsHelper.getTextSize(this, versionString);
			Point typeSize = GraphicsHelper.getTextSize(this, typeString);
			Point descriptionSize = GraphicsHelper.getTextSize(this, descriptionString);
			Point itemSize = GraphicsHelper.getTextSize(this, itemString);
			setFont(NORMAL_FONT);

			// x
			int width = Math.Max(Math.Max(Math.Max(Math.Max(numberSize.x, versionSize.x), typeSize.x), descriptionSize.x), itemSize.x);
			// y
			int height = Math.Max(numberSize.y, 16);

			itemNameLabel.setSize(width, height);
			numberLabel.setSize(width, height);
			versionsLabel.setSize(width, height);
			typeLabel.setSize(width, height);
			descriptionLabel.setSize(width, height);

			int shiftVer = 6;

			int shiftHor = 12;
			// Value fields start 28 pixels right of the caption column; with width 100 they land
			// at 12 + 128 = 140, the designer x.
			int edgeShift = width + 28;
			itemNameLabel.setLocation(shiftHor, shiftVer);
			// Row n, counting from 0, sits at n * height + (n + 1) * 6, so with height 16 the rows
			// fall at 6, 28, 50, 72 and 94.
			numberLabel.setLocation(shiftHor, height + 2 * shiftVer);
			versionsLabel.setLocation(shiftHor, 2 * height + 3 * shiftVer);
			typeLabel.setLocation(shiftHor, 3 * height + 4 * shiftVer);
			descriptionLabel.setLocation(shiftHor, 4 * height + 5 * shiftVer);

			itemNameEdit.setLocation(shiftHor + edgeShift, shiftVer);
			numberEdit.setLocation(shiftHor + edgeShift, height + 2 * shiftVer);
			versionsValue.setLocation(shiftHor + edgeShift, 2 * height + 3 * shiftVer);
			typeValue.setLocation(shiftHor + edgeShift, 3 * height + 4 * shiftVer);
			descriptionEdit.setLocation(shiftHor + edgeShift, 4 * height + 5 * shiftVer);

			// Shrinks descriptionEdit by how far it moved from its designer position (140, 88),
			// keeping its right and bottom edges; width 100 and height 16 leave the width alone
			// and cut the height by 94 - 88 = 6, from 50 to 44.
			descriptionEdit.setWidth(descriptionEdit.getWidth() - (shiftHor + edgeShift - 140));
			descriptionEdit.setHeight(descriptionEdit.getHeight() - (4 * height + 5 * shiftVer - 88));
		}


		private void  initResource()
		{
			descriptionLabel.setText(descriptionString);
			itemNameLabel.setText(itemString);//from LString
		}



		private void  onPageResize(System.Object source, Event e)
		{
			// Stretches the description to 8 pixels short of the page's right and bottom edges.
			int edge = 8;
			int newHeight = this.getHeight();


			int newWidth = this.getWidth();
			descriptionEdit.setWidth(newWidth - descriptionEdit.getLeft() - edge);
			int height = newHeight - descriptionEdit.getTop() - edge;
			// The height is applied only above 24 pixels, so a small page does not collapse the
			// box; below that the previous height stays.
			if (height > 3 * edge)
			{
				descriptionEdit.setHeight(height);
			}

		}

		private void  refreshStyleSheetSettings(System.Object source, Event e)
		{
			setColorScheme();
		}

		private void  initForm()
		{
			this.setText("");
			setBorderStyle(FormBorderStyle.NONE);
			this.setClientSize(new Point(580, 140));
			// Resizing is handled here for the description only; the name and number edits stretch
			// through their anchors instead.
			this.addOnResize(new EventHandler(this.onPageResize));

			this.itemNameEdit.setControlID("itemNameEdit");
			this.itemNameEdit.setLocation(new Point(140, 4));
			this.itemNameEdit.setSize(new Point(420, 16));
			this.itemNameEdit.setTabIndex(2);
			this.itemNameEdit.setText("");
			this.itemNameEdit.setTextAlign(HorizontalAlignment.LEFT);
			this.itemNameEdit.setReadOnly(true);
			this.itemNameEdit.setBorderStyle(BorderStyle.NONE);
			this.itemNameEdit.setAnchor(ControlAnchor.RIGHT | ControlAnchor.TOP | ControlAnchor.LEFT);

			this.numberLabel.setControlID("numberLabel");
			this.numberLabel.setLocation(new Point(12, 26));
			this.numberLabel.setSize(new Point(100, 16));
			this.numberLabel.setTabIndex(6);
			this.numberLabel.setTabStop(false);
			// The number, versions and type captions get their text here, while the description
			// and item name captions start empty until initResource fills them.
			this.numberLabel.setText(numberString);
			this.numberLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			this.numberEdit.setControlID("numberEdit");
			this.numberEdit.setLocation(new Point(140, 26));
			this.numberEdit.setSize(new Point(420, 16));
			this.numberEdit.setTabIndex(9);
			this.numberEdit.setText("");
			this.numberEdit.setReadOnly(true);
			this.numberEdit.setBorderStyle(BorderStyle.NONE);
			this.numberEdit.setAnchor(ControlAnchor.RIGHT | ControlAnchor.TOP | ControlAnchor.LEFT);

			this.descriptionLabel.setControlID("descriptionLabel");
			this.descriptionLabel.setLocation(new Point(12, 88));
			this.descriptionLabel.setSize(new Point(96, 16));
			this.descriptionLabel.setTabIndex(10);
			this.descriptionLabel.setTabStop(false);
			this.descriptionLabel.setText("");
			this.descriptionLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			this.descriptionEdit.setControlID("descriptionEdit");
			this.descriptionEdit.setForeColor(Color.BLACK);
			this.descriptionEdit.setLocation(new Point(140, 88));
			this.descriptionEdit.setSize(new Point(420, 50));
			this.descriptionEdit.setTabIndex(11);
			this.descriptionEdit.setText("");
			this.descriptionEdit.setMultiline(true);
			this.descriptionEdit.setReadOnly(true);
			this.descriptionEdit.setScrollBars(ScrollBars.VERTICAL);

			this.itemNameLabel.setControlID("itemNameLabel");
			this.itemNameLabel.setLocation(new Point(12, 4));
			this.itemNameLabel.setSize(new Point(72, 16));
			this.itemNameLabel.setTabIndex(0);
			this.itemNameLabel.setTabStop(false);
			this.itemNameLabel.setText("");
			this.itemNameLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			this.versionsLabel.setControlID("versionsLabel");
			this.versionsLabel.setLocation(new Point(12, 48));
			this.versionsLabel.setSize(new Point(127, 16));
			this.versionsLabel.setTabIndex(4);
			this.versionsLabel.setTabStop(false);
			this.versionsLabel.setText(versionString);
			this.versionsLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			this.versionsValue.setControlID("versionsValue");
			this.versionsValue.setLocation(new Point(140, 48));
			this.versionsValue.setSize(new Point(104, 16));
			this.versionsValue.setTabIndex(8);
			this.versionsValue.setText("");
			this.versionsValue.setReadOnly(true);
			this.versionsValue.setBorderStyle(BorderStyle.NONE);

			this.typeLabel.setControlID("typeLabel");
			this.typeLabel.setLocation(new Point(12, 68));
			this.typeLabel.setSize(new Point(72, 16));
			this.typeLabel.setTabIndex(5);
			this.typeLabel.setTabStop(false);
			this.typeLabel.setText(typeString);
			this.typeLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);

			this.typeValue.setControlID("typeValue");
			this.typeValue.setLocation(new Point(140, 68));
			this.typeValue.setSize(new Point(250, 16));
			this.typeValue.setTabIndex(7);
			this.typeValue.setText("");
			this.typeValue.setReadOnly(true);
			this.typeValue.setBorderStyle(BorderStyle.NONE);
			this.setNewControls(new Control[] {this.typeValue,
				this.typeLabel,
				this.versionsValue,
				this.versionsLabel,
				this.descriptionEdit,
				this.descriptionLabel,
				this.numberEdit,
				this.numberLabel,
				this.itemNameEdit,
				this.itemNameLabel});
		}
	}
}
