/*
 * Lets the user fill in values for tagged fields by picking a field from a list and editing its
 * value in a rich-text editor. The constructor builds the controls, then fills the list from the
 * definitions; each definition gets one TaggedFieldInstance in a map, seeded with the definition's
 * tag and default value. Selecting a field loads its value into the editor, wrapping plain text as
 * RTF, and each edit writes the editor's RTF back to the selected instance. The insideChange flag
 * shared by InitList and both handlers stops them reacting to changes the page makes itself.
 * getTaggedFieldInstances reads the map back after showPageModal returns.
 */
using System;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.engineering.app
{
	public class FillinSmartNotePage : SymbolInsertionPage
	{


		/// <summary>
		/// Keyed by definition, so a definition listed twice maps to one shared instance. Preset
		/// definitions get entries here too, even though they are never listed.
		/// </summary>
		private HashMap taggedDefinitionInstanceMap = new HashMap();
		/// <summary>
		/// Setting the list selection or the editor's RTF raises change events. While this flag is
		/// true those events return early, so loading a value does not write it back or restart
		/// loading.
		/// </summary>
		private bool insideChange;
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatLabel promptLabel = new FlatLabel();
		private FlatRichEdit taggedFieldRichEdit = new FlatRichEdit();
		private FlatListBox taggedFieldListBox = new FlatListBox();
		private FlatLabel selectTagFieldLabel = new FlatLabel();

		/// <summary>
		/// InitForm registers the handlers before InitList selects the first item. Because InitList
		/// runs with insideChange set, the selection handler ignores that selection, which is why
		/// InitList loads the editor itself.
		/// </summary>
		public FillinSmartNotePage(Sequence taggedFieldDefinitions) : base()
		{
            this.setLocalizationMode(2);
			
			this.InitForm();
			setSymbolReceiver(taggedFieldRichEdit);
			
			InitUIScheme();
			InitList(taggedFieldDefinitions);
			this.setHelpID("Fill_In_Text");
            this.setLayout(0);
		}

		public virtual Sequence getTaggedFieldInstances()
		{
			// The order is whatever the map's enumeration yields, not necessarily the order of the
			// definitions. Preset and unedited fields come back with their default values.
			Sequence resultSeq = new com.fenvovio.jgl.Array();
			java.util.Enumeration enumeration = taggedDefinitionInstanceMap.elements();
			TaggedFieldInstance tagFieldInst;
			while (enumeration.hasMoreElements()) 
			{
				tagFieldInst = (TaggedFieldInstance)enumeration.nextElement();
				resultSeq.add(tagFieldInst);
			}
			return resultSeq;
		}
		public virtual bool hasFillableTaggedFieldDefinitions()
		{
            // Counts only listed items, so a set made up entirely of preset definitions returns
            // false.
            bool rc = this.taggedFieldListBox.getItemCount() > 0;
			return rc;
		}
		public virtual int showPageModal(EngineeringBrowser owner)
		{
			// The dialog is disposed as soon as showDialog returns, and its result code is passed
			// through to the caller.
			StandardDialog dlg = new StandardDialog(owner, this);

			int rc = dlg.showDialog();
			dlg.dispose();
			return rc;
		}

		public virtual void setPageTitle(string pageTitle)
		{
			this.setText(pageTitle);
		}

		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
		}

		private TaggedFieldInstance getInstanceForDefinition(ITaggedFieldDefinition definition)
		{
			// Creates the instance on first request and returns the same object on later requests.
			Object tmpInst = taggedDefinitionInstanceMap.get(definition);
			if(tmpInst == null)
			{
				//create instance
				TaggedFieldInstance instance = new TaggedFieldInstance();
				instance.setTag(definition.getTag());
				instance.setValue(definition.getDefaultValue());
				taggedDefinitionInstanceMap.add(definition, instance);
				return instance;
			}
			else
			{
				return (TaggedFieldInstance)tmpInst;
			}
		}

		private void InitList(Sequence taggedFieldDefinitions)
		{
			if(this.insideChange)
			{
				return;
			}
			insideChange = true;

			this.taggedFieldListBox.removeAll();
			ForwardIterator iter = taggedFieldDefinitions.start();
			while (iter.hasMoreElements()) 
			{
				ITaggedFieldDefinition taggedFieldDef = (ITaggedFieldDefinition)iter.nextElement();				
				// The instance is created before the preset check, so preset fields still reach
				// getTaggedFieldInstances.
				TaggedFieldInstance taggedFieldInstance = getInstanceForDefinition(taggedFieldDef);
				//only add non-preset tagged fields
				try
				{
					// An exception from isPreset or addItem is swallowed, so that field is left
					// out of the list while its instance stays in the map.
					if (!taggedFieldDef.isPreset())
					{
						this.taggedFieldListBox.addItem(new TaggedFieldListHelper(this, taggedFieldDef, taggedFieldInstance));
					}
				}
				catch (Exception exc)
				{
				}
			}

			// This selection raises the selection handler, but insideChange is still true, so the
			// handler does nothing.
			if(this.taggedFieldListBox.getItemCount() > 0)
			{
				this.taggedFieldListBox.setSelectedIndex(0);
			}
			else
			{
				//no items in list, disable ui
				this.taggedFieldListBox.setEnabled(false);
				this.promptLabel.setEnabled(false);
				this.taggedFieldRichEdit.setEnabled(false);
				this.insertSymbolButton.setEnabled(false);
				this.selectTagFieldLabel.setEnabled(false);
			}
			bool isDesignTag = false;
			// With an empty list the cast yields null, so the enable calls below pass false and
			// the editor is not loaded.
			TaggedFieldListHelper tagFieldListHelper = (TaggedFieldListHelper)this.taggedFieldListBox.getSelectedItem();
			if (tagFieldListHelper != null) 
			{
				ITaggedFieldDefinition taggedFieldDef = tagFieldListHelper.getTaggedFieldDefinition();
				if (taggedFieldDef != null)
				{
					isDesignTag = taggedFieldDef.isDesignTag();
				}
			}
			
			// Enables the editor and button only when an item is selected and it is not a
			// design tag.
			this.insertSymbolButton.setEnabled(tagFieldListHelper != null && !isDesignTag);
			this.taggedFieldRichEdit.setEnabled(tagFieldListHelper != null && !isDesignTag);
			
			if(tagFieldListHelper != null)
			{
				//setup edit control
				TextBundle bundle = tagFieldListHelper.instance.getTextBundle();
				// A design tag shows a localized placeholder in a disabled editor. The setRTF call
				// happens under insideChange, so the placeholder is never stored as the value.
				if(isDesignTag == true)
				{
					//design tag, set a default prompting text
					string rtfDefaultValue = RichTextHelper.makeRichText(LString.getLocalizedString("DEFAULT_VALUE_TEXT"), bundle.getFormat(), bundle.getFont());
					this.taggedFieldRichEdit.setRTF(rtfDefaultValue);
				}
				else
				{
					string val = tagFieldListHelper.getValue();
					if ((val != null) && (val.Length > 0))
					{
						// A value such as "Rev A" is treated as plain text and wrapped as RTF
						// using the bundle's format and font. A value previously saved from the
						// editor already starts with {\rtf and is loaded unchanged.
						if (val.StartsWith(@"{\rtf") == false)
						{
							val = RichTextHelper.makeRichText(val, bundle.getFormat(), bundle.getFont());
						}
						this.taggedFieldRichEdit.setRTF(val);
					}
					else
					{
						// A null or empty value leaves the editor blank but applies the bundle's
						// font and alignment, so typed text uses them.
						this.taggedFieldRichEdit.setText("");
						this.taggedFieldRichEdit.setFont(bundle.getFont().getFont());
						this.taggedFieldRichEdit.setTextAlign(bundle.getHorizontalFormat());
					}
				}
				setPrompt(tagFieldListHelper.getPrompt());
			}
			insideChange = false;
		}
		private void InitUIScheme()
		{
			this.taggedFieldRichEdit.setCaptionLabel(this.promptLabel);
			this.taggedFieldListBox.setCaptionLabel(selectTagFieldLabel);
		}
		private void setPrompt(string prompt)
		{
			this.promptLabel.setText(prompt);
		}
		private void onTagFieldEditTextChanged(Object source, Event e)
		{
			if(insideChange)
			{
				return;
			}
			insideChange = true;
			//get selected item
			TaggedFieldListHelper tagFieldListHelper = (TaggedFieldListHelper)this.taggedFieldListBox.getSelectedItem();
			// With no item selected the cast yields null and nothing is stored.
			if(tagFieldListHelper != null && tagFieldListHelper.instance != null)
			{
				// After any edit, the stored value is the editor's full RTF, not plain text.
				tagFieldListHelper.instance.setValue(this.taggedFieldRichEdit.getRTF());
			}
			insideChange = false;
		}
		private void onTagFieldListSelectedIndexChanged(Object source, Event e)
		{
			if(insideChange)
			{
				return;
			}
			insideChange = true;
			//update line edit
			TaggedFieldListHelper tagFieldListHelper = (TaggedFieldListHelper)this.taggedFieldListBox.getSelectedItem();
			// Unlike InitList, this handler reads the selected item without a null check.
			this.setPrompt(tagFieldListHelper.getPrompt());
			ITaggedFieldDefinition def = tagFieldListHelper.getTaggedFieldDefinition();
			bool isDesignTag = (def != null) && (def.isDesignTag());

			this.insertSymbolButton.setEnabled(!isDesignTag);
			
			this.taggedFieldRichEdit.setEnabled(!isDesignTag);

			// Clearing happens under insideChange, so the empty text is not stored into the newly
			// selected instance.
			taggedFieldRichEdit.clear();
			
			TextBundle bundle = tagFieldListHelper.instance.getTextBundle();

			if(isDesignTag == true)
			{
				//design tag, set a default prompting text
				string rtfDefaultValue = RichTextHelper.makeRichText(LString.getLocalizedString("DEFAULT_VALUE_TEXT"), bundle.getFormat(), bundle.getFont());
				this.taggedFieldRichEdit.setRTF(rtfDefaultValue);
			}
			else
			{
				string val = tagFieldListHelper.getValue();
				if ((val != null) && (val.Length > 0))
				{
					if (val.StartsWith(@"{\rtf") == false)
					{
						val = RichTextHelper.makeRichText(val, bundle.getFormat(), bundle.getFont());
					}
					this.taggedFieldRichEdit.setRTF(val);
				}
				else
				{
					this.taggedFieldRichEdit.setText("");
					this.taggedFieldRichEdit.setFont(bundle.getFont().getFont());
					this.taggedFieldRichEdit.setTextAlign(bundle.getHorizontalFormat());
				}
			}
			// Selecting everything and then moving the start to the end collapses the selection,
			// leaving the caret after the loaded text.
			this.taggedFieldRichEdit.selectAll();
			this.taggedFieldRichEdit.setSelectionStart(this.taggedFieldRichEdit.getSelectionEnd());
			insideChange = false;
		}
		public override void dispose()
		{
			// Detaches the text handler registered in InitForm before the base dispose, then
			// releases the component container.
			taggedFieldRichEdit.removeOnTextChanged(new EventHandler(this, "onTagFieldEditTextChanged"));			
			base.dispose();
			components.dispose();
		}
		/// <summary>
		/// Lays out the page in fixed pixel positions, with the list on the left and the prompt,
		/// editor and insert button on the right. It also registers the list, editor and button
		/// handlers.
		/// </summary>
		private void InitForm()
		{
			this.setText(LString.getLocalizedString("Fill_In_Text"));
			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setClientSize(new Point(440, 250));
			
			this.selectTagFieldLabel.setControlID("selectTagFieldLabel");
			this.selectTagFieldLabel.setAllowDrop(true);
			this.selectTagFieldLabel.setLocation(new Point(8, 2));
			this.selectTagFieldLabel.setSize(new Point(132, 16));
			this.selectTagFieldLabel.setTabIndex(0);
			this.selectTagFieldLabel.setTabStop(false);
			this.selectTagFieldLabel.setText(LString.getLocalizedString("SELECT_TAG_FIELD_LABEL"));
			
			this.taggedFieldListBox.setControlID("taggedFieldListBox");
			this.taggedFieldListBox.setLocation(new Point(8, 20));
			this.taggedFieldListBox.setSize(new Point(132, 225));
			this.taggedFieldListBox.setTabIndex(1);
			this.taggedFieldListBox.setUseTabStops(true);
			this.taggedFieldListBox.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.taggedFieldListBox.addOnSelectedIndexChanged(new EventHandler(this, "onTagFieldListSelectedIndexChanged"));

			this.promptLabel.setControlID("promptLabel");
			this.promptLabel.setLocation(new Point(158, 20));
			this.promptLabel.setSize(new Point(204, 16));
			this.promptLabel.setTabStop(false);
			this.promptLabel.setText(LString.getLocalizedString("PROMPT_LABEL"));
			
			this.taggedFieldRichEdit.setControlID("taggedFieldRichEdit");
			this.taggedFieldRichEdit.setLocation(new Point(158, 42));
			this.taggedFieldRichEdit.setSize(new Point(280, 76));
			this.taggedFieldRichEdit.setTabIndex(2);
			this.taggedFieldRichEdit.setTabStop(true);
			this.taggedFieldRichEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
			this.taggedFieldRichEdit.addOnTextChanged(new EventHandler(this, "onTagFieldEditTextChanged"));

			this.insertSymbolButton.setLocation(new Point(368, 15));
			this.insertSymbolButton.setSize(new Point(70, 23));
			this.insertSymbolButton.setTabIndex(3);
			this.insertSymbolButton.setTabStop(true);
			this.insertSymbolButton.addOnClick(new EventHandler(this, "onInsertSymbolButtonClicked"));
			// Registers the five controls with the page.
			this.setNewControls(new Control[5]{selectTagFieldLabel,
				this.taggedFieldListBox, this.taggedFieldRichEdit, this.promptLabel, this.insertSymbolButton});
			
		}

        /// <summary>
        /// Each list item pairs a definition with its instance. ToString supplies the text shown in
        /// the list, and the selection handler reads the prompt and value through these accessors.
        /// </summary>
        private class TaggedFieldListHelper
        {
            public ITaggedFieldDefinition definition;
			public TaggedFieldInstance instance;
			private FillinSmartNotePage outer;

			public TaggedFieldListHelper(FillinSmartNotePage outer,  ITaggedFieldDefinition  _definition, TaggedFieldInstance  _instance)
			{
				this.outer = outer;
				this.definition = _definition;
				this.instance = _instance;
			}
			public override string ToString()
			{
				return this.definition.ToString();
			}
			public virtual ITaggedFieldDefinition getTaggedFieldDefinition()
			{
				return this.definition;
			}
			public virtual string getValue()
			{
				return this.instance.getValue();
			}
			public virtual string getPrompt()
			{
				return this.definition.getPrompt();
			}
		}
	}
}
