/*
 * A page for naming a new dimension style, with an optional drop-down to choose an existing style
 * to copy from. The constructor collects the existing names from the name/id pairs and picks the
 * tall or short layout from whether an initial copy-from id was given. It then builds the controls
 * and fills them. haveValidName checks the typed name against the collected names. Once
 * setStandardDialog has been called, every edit or selection change asks the owning dialog to
 * recheck its OK state, and the dialog reads the result through getNewDimStyleName and
 * getCopyFromId.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

using com.renvonix.ui;
using com.renvonix.executive.locale;

using Array = com.fenvovio.jgl.Array;
using EventHandler = com.ms.wfc.core.EventHandler;
using Integer = java.lang.Integer;

namespace com.renvonix.engineering.ui
{
	public class NewDimensionStylePage : StandardPage
	{
		private const int LAYOUT_WITH_COPY_FROM = 0;
		private const int LAYOUT_WITHOUT_COPY_FROM = 1;
		/// <summary>
		/// Extra page height for the copy-from row; it becomes 0 when no initial copy-from id is
		/// given, which hides that row and selects the layout without it.
		/// </summary>
		private int copyFromOffset = 40;
		private readonly FlatLabel nameLabel = new FlatLabel();
		private readonly FlatEdit nameEdit = new FlatEdit();
		private readonly FlatLabel copyFromLabel = new FlatLabel();
		private readonly FlatComboBox copyFromCombo = new FlatComboBox();
		private Sequence existingDimStyleNames = new Array();
		private Sequence existingDimStyleNameIdPairs;
		private Integer initialCopyFromId;
		private String intialNewDimStyleName;
		private StandardDialog dialog;

		public NewDimensionStylePage(Integer initialCopyFromId, Sequence existingDimStyleNameIdPairs, String intialNewDimStyleName) : base()
		{
			// Each pair holds the style name as first and its id as second; only the names are
			// kept here, for the duplicate check in haveValidName.
			ForwardIterator itr = existingDimStyleNameIdPairs.start();
			while (itr.hasMoreElements())
			{
				Pair pair = (Pair) itr.get();
				existingDimStyleNames.add((String)pair.first);
				itr.advance();
			}
			
			this.existingDimStyleNameIdPairs = existingDimStyleNameIdPairs;
			this.initialCopyFromId = initialCopyFromId;
			this.intialNewDimStyleName = intialNewDimStyleName;
			
			setLocalizationMode(2);
			if (initialCopyFromId == null)
			{
				copyFromOffset = 0;
			}
			// initForm must run before initResources because it sets up the controls and attaches
			// their handlers. Setting the name text in initResources fires onNameTextChanged,
			// which does nothing yet because no dialog has been set.
			initForm();
			initResources();
			this.setLayout((copyFromOffset != 0) ? LAYOUT_WITH_COPY_FROM : LAYOUT_WITHOUT_COPY_FROM);
		}

		public virtual void  setStandardDialog(StandardDialog dialog)
		{
			this.dialog = dialog;
		}
		
		public virtual String getNewDimStyleName()
		{
			return nameEdit.getText();
		}

		public virtual Integer getCopyFromId()
		{
			return (Integer) copyFromCombo.getSelectedHelperObject();
		}

		/// <summary>
		/// Trims the text, rejects an empty result, and then rejects any match with an existing
		/// name regardless of case; for example " Standard " is refused when "standard" already
		/// exists.
		/// </summary>
		public virtual bool haveValidName()
		{
			String newName = nameEdit.getText();
			newName = StringImpl.trim(newName);
			
			if ((StringImpl.length(newName) == 0)) 
			{
				return false;
			}

			ForwardIterator itr = existingDimStyleNames.start();
			while (itr.hasMoreElements())
			{
				if ((StringImpl.equalsIgnoreCase(newName, (String) itr.get())))
				{
					return false;
				}

				itr.advance();
			}

			return true;
		}


		[JavaFlags(0x4)]
		public override void  onCreateHandle(Event event_Renamed)
		{
			base.onCreateHandle(event_Renamed);
		}


		/// <summary>
		/// Does nothing until setStandardDialog has supplied a dialog, so text set during
		/// construction never triggers a check.
		/// </summary>
		private void  onNameTextChanged(Object source, Event event_Renamed)
		{
			if (dialog != null)
				dialog.checkOk();
		}


		private void  onCopyFromChanged(Object source, Event event_Renamed)
		{
			if (dialog != null)
				dialog.checkOk();
		}


		private void  initResources()
		{
			this.setText(LString.getLocalizedString("RENVONIX_NEW_DIMENSION_STYLE"));

			if (initialCopyFromId != null)
			{
				copyFromCombo.beginUpdate();

				ForwardIterator itr = existingDimStyleNameIdPairs.start();
				while (itr.hasMoreElements())
				{
					Pair pair = (Pair) itr.get();
					// The pair's second value becomes the entry's helper object, which
					// getCopyFromId later casts to Integer, so ids must be Integer values.
					copyFromCombo.addHelperEntry((String)pair.first, pair.second, initialCopyFromId);
					itr.advance();
				}

				copyFromCombo.endUpdate();
			}

			nameEdit.setText(intialNewDimStyleName);
		}


		private void  initForm()
		{
			// The height is 29 plus the offset: 69 pixels with the copy-from row and 29 without
			// it.
			this.setSize(new Point(280,29 + copyFromOffset));
			this.setText("");

			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(8, 2);
			nameLabel.setSize(70, 20);
			nameLabel.setTabStop(false);
			nameLabel.setText(LString.getLocalizedString("DLG_COLOR_SCHEME_NAME"));
			nameLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			
			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(80,  2);
			nameEdit.setSize(190, 20);
			nameEdit.setTabIndex(0);
			nameEdit.setCaptionLabel(nameLabel);
			nameEdit.addOnTextChanged(new EventHandler(this.onNameTextChanged));

			copyFromLabel.setControlID("copyFromLabel");
			copyFromLabel.setLocation(8, 26);
			copyFromLabel.setSize(70, 20);
			copyFromLabel.setTabStop(false);
			copyFromLabel.setText(LString.getLocalizedString("DLG_COLOR_SCHEME_COPY_FROM"));
			copyFromLabel.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());

			copyFromCombo.setControlID("copyFromCombo");
			copyFromCombo.setLocation(new Point(80, 26));
			copyFromCombo.setSize(new Point(190, 20));
			copyFromCombo.setTabIndex(6);
			copyFromCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
			copyFromCombo.setCaptionLabel(copyFromLabel);
			copyFromCombo.addOnSelectedIndexChanged(new EventHandler(this.onCopyFromChanged));
			
			// The copy-from label and combo are always configured, but they are only added to the
			// page when the offset is nonzero.
			if (copyFromOffset > 0)
			{
				setNewControls(new Control [] {
					nameLabel,
						nameEdit,
						copyFromLabel,
						copyFromCombo});
			}
			else
			{
				setNewControls(new Control [] {
					nameLabel,
						nameEdit});
					
			};
		}
	}
}
