/*
 * Shows a product's general data as a name edit, a classification combo box and a multiline
 * description edit, each with a caption label. The caller must call setGeneralInfo before the user
 * edits anything. It supplies the captions, the starting texts, the combo items and three
 * UnaryFunction callbacks. Later, each text or selection change event passes the control's current
 * value to the matching callback, so the page holds no edited values of its own. initForm, run
 * from the constructor, lays out the controls and wires those events.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.ui;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for CMGeneralPage.
	/// </summary>
	public class CMGeneralPage : StandardPage
	{
		private string[] boxStrings;
		/// <summary>
		/// Callbacks given by setGeneralInfo. They stay null until that call, so a change event
		/// raised before it would throw a NullReferenceException in the handler.
		/// </summary>
		private UnaryFunction setName;
		private UnaryFunction setClassication;
		private UnaryFunction setDesciption;
		
		private DesignEditor parent;
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		public com.renvonix.ui.FlatEdit name = new com.renvonix.ui.FlatEdit();
		public com.renvonix.ui.FlatEdit description = new com.renvonix.ui.FlatEdit();
		public com.renvonix.ui.FlatComboBox classification = new com.renvonix.ui.FlatComboBox();
		public com.renvonix.ui.FlatLabel label3 = new com.renvonix.ui.FlatLabel();
		public com.renvonix.ui.FlatLabel label1 = new com.renvonix.ui.FlatLabel();
		public com.renvonix.ui.FlatLabel label2 = new com.renvonix.ui.FlatLabel();

		public CMGeneralPage(DesignEditor parent)
		{
			setLocalizationMode(2);

			this.parent = parent;
			initForm();

			setLayout(0);
        }

        /// <summary>
        /// The callbacks are stored before any control text is set. If setting a text raises a
        /// change event, it then reaches the new callbacks. boxItems must not be null, because its
        /// Length is read in the loop.
        /// </summary>
        public virtual void setGeneralInfo(String nameCaption, String nameText, String boxCaption, String[] boxItems, String boxText, 
                                           String descCaption, String descText, UnaryFunction setName,
                                           UnaryFunction setClassification, UnaryFunction setDescription)
        {
            this.setName = setName;
            this.setClassication = setClassification;
            this.setDesciption = setDescription;
            this.label3.setText(nameCaption);
            this.name.setText(nameText);
            this.label1.setText(boxCaption);
            this.boxStrings = boxItems;
            this.label2.setText(descCaption);
            this.description.setText(descText);

            // The combo is cleared first, so calling this again replaces the entries instead of
            // adding to them.
            classification.removeAll();
            for(int i = 0; i < boxItems.Length; i++)
            {
                // Each entry shows the client role name mapped from the STEP item, while the raw
                // STEP string is kept as the helper object. The selection handler later reads that
                // raw string back.
                classification.addHelperEntry(StepPDM.Product.mapSTEPToClientRoleName(boxItems[i]), boxItems[i], null);
            }
            // A result of -1 means boxText matched none of the helpers. It is then added as an
            // extra entry, shown and stored unmapped, and selected. For example, items {"a","b"}
            // with boxText "c" give a third entry "c", which becomes the selection.
            if(-1 == classification.setSelectedHelper(boxText))
            {
                classification.addHelperEntry(boxText, boxText, null);
                classification.setSelectedHelper(boxText);
            }
        }

        private void onNameChanged(Object source, com.ms.wfc.core.Event e)
        {
            setName.execute(name.getText());
        }


        private void onClassificationSelectionChanged(Object source, com.ms.wfc.core.Event e)
        {
            // The raw STEP string comes from the helper object. The displayed item text is used
            // only when there is no string helper and the selected item is itself a string.
            // Otherwise chosen stays null, and null is passed to the callback.
            String chosen = classification.getSelectedHelperObject() as String;

            if((null == chosen) && (classification.getSelectedItem() is String))
                chosen = classification.getSelectedItem() as String;

            setClassication.execute(chosen);
        }

        private void onDescriptionChanged(Object source, com.ms.wfc.core.Event e)
        {
            setDesciption.execute(description.getText());
        }

		public override void dispose()
		{
			// The base page is disposed before the designer component container.
			base.dispose();
			components.dispose();
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(284, 160));
			this.setText("");

			
			name.setControlID("name");
            this.name.setLocation(new com.ms.wfc.ui.Point(100, 12));
            this.name.setSize(new com.ms.wfc.ui.Point(176, 20));
            this.name.setTabIndex(0);
            this.name.setText("");
            // Every text change, not only a finished edit, calls the name callback.
            name.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameChanged"));
            this.name.setCaptionLabel(label3);

            description.setControlID("description");
            this.description.setLocation(new com.ms.wfc.ui.Point(8, 84));
            this.description.setSize(new com.ms.wfc.ui.Point(268, 68));
            this.description.setTabIndex(5);
            this.description.setText("");
            this.description.setMultiline(true);
            description.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onDescriptionChanged"));
            this.description.setCaptionLabel(label2);


			classification.setControlID("classification");
			this.classification.setLocation(new com.ms.wfc.ui.Point(100, 44));
			this.classification.setSize(new com.ms.wfc.ui.Point(124, 21));
			this.classification.setTabIndex(3);
			this.classification.setText("");
			// The combo style value is passed through as written.
			this.classification.setStyle(2);
			classification.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onClassificationSelectionChanged"));
			// Linking the caption label ties label1 to this combo, the same way label3 belongs to
			// the name edit and label2 to the description.
			this.classification.setCaptionLabel(label1);
			

			label3.setControlID("label3");
			this.label3.setLocation(new com.ms.wfc.ui.Point(8, 16));
			this.label3.setSize(new com.ms.wfc.ui.Point(48, 16));
			this.label3.setTabIndex(1);
			// Labels get tab indexes between the inputs but are not tab stops, so Tab moves
			// through name, classification and description in order.
			this.label3.setTabStop(false);
			this.label3.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMDialog_365"));
			
			this.label3.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			
			label1.setControlID("label1");
			this.label1.setLocation(new com.ms.wfc.ui.Point(8, 48));
			this.label1.setSize(new com.ms.wfc.ui.Point(90, 16));
			this.label1.setTabIndex(2);
			this.label1.setTabStop(false);
			this.label1.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMDialog_366"));
			
			this.label1.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			
			label2.setControlID("label2");
			this.label2.setLocation(new com.ms.wfc.ui.Point(8, 72));
            this.label2.setSize(new com.ms.wfc.ui.Point(72, 16));
			this.label2.setTabIndex(4);
			this.label2.setTabStop(false);
			this.label2.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_CMGeneralPage_380"));
			
			this.label2.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
			


			// Sets the page's child controls. Position and size come from each control's own
			// settings, not from the order of this array.
			this.setNewControls(new com.ms.wfc.ui.Control[] { this.description, this.label2, classification, this.label1, label3, this.name });
		}
	}
}
