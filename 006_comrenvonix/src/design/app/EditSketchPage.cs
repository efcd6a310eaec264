/*
 * Asks the user whether to edit the selected sketch or create a new one, and offers a checkbox
 * stored in the user profile. The constructor builds the radio buttons, label and checkbox, lays
 * them out and puts the sketch names into the radio texts. showDialog wraps the page in an
 * EditSketchDialog tied to the owner editor and waits for it. On OK, EditSketchResultHandler
 * copies the edit radio state into editSelected, which editSelectedSketch then reports. The static
 * shouldPromptForEdit reads the same profile key the checkbox writes, together with the Shift key.
 */
namespace com.renvonix.design.app
{
	using ClientContext = com.renvonix.client.ClientContext;
	using LString = com.renvonix.executive.locale.LString;
	using DialogResultHandler = com.renvonix.ui.DialogResultHandler;
	using FlatCheckBox = com.renvonix.ui.FlatCheckBox;
	using FlatLabel = com.renvonix.ui.FlatLabel;
	using FlatRadioButton = com.renvonix.ui.FlatRadioButton;
	using StandardDialog = com.renvonix.ui.StandardDialog;
	using StandardPage = com.renvonix.ui.StandardPage;
	using Boolean = java.lang.Boolean;
	using Container = com.ms.wfc.core.Container;
	using Event = com.ms.wfc.core.Event;
	using Color = com.ms.wfc.ui.Color;
	using Control = com.ms.wfc.ui.Control;
	using Form = com.ms.wfc.ui.Form;
	using Keys = com.ms.wfc.ui.Keys;
	using Point = com.ms.wfc.ui.Point;

	/// <summary>
	///  Startup dialog to ask whether to open a new editor or edit the selected sketch.
	/// </summary>
	public class EditSketchPage : StandardPage
	{
		/// <summary>
		///  Constructor for startup dialog to ask whether to open a new editor or edit the 
		///  selected sketch.
		/// </summary>
		public EditSketchPage(System.String editSketchName, System.String newSketchName) : base()
		{
			// editSelected starts true to match editSketchRadio, which initForm checks by default,
			// so the answer stays "edit" unless the user confirms the other choice.
			this.editSelected = true;
			this.result = 0;
			this.components = new Container();
			// The controls must exist before initForm and initUIScheme configure them.
			this.editSketchRadio = new FlatRadioButton();
			this.createSketchRadio = new FlatRadioButton();
			this.label1 = new FlatLabel();
			this.profileCheck = new FlatCheckBox();
            base.setLocalizationMode(2);
			initForm();
			// initUIScheme runs after initForm, so the checkbox is already wired to
			// onDoNotShowChecked when it is set from the stored profile value.
			initUIScheme();
            setHelpID("Edit_Sketch");

			// These replace the plain radio texts set in initForm with localized strings that
			// include the sketch names passed in.
			editSketchRadio.setText(LString.getLocalizedString("DLG_EditSketchPage_466", editSketchName));
			createSketchRadio.setText(LString.getLocalizedString("DLG_EditSketchPage_467", newSketchName));

			base.setLayout(0);
		}

		/// <summary>
		///  True is the user selected edit the selected sketch.
		/// </summary>
		public virtual System.Boolean editSelectedSketch()
		{
			return this.editSelected;
		}
		/// <summary>
		///  Show the dialog and wait for the result.
		/// </summary>
		public virtual System.Int32 showDialog(DesignEditor ownerEditor)
		{
			// result is reset, the dialog is shown for the owner editor, and the code it returns
			// is stored in result and returned. editSelected is not reset here, so after a cancel
			// it keeps the value from a previous OK or the initial true.
			result = 0;
			StandardDialog dialog = new EditSketchDialog(this, ownerEditor, this, 3, ownerEditor);
			this.result = dialog.showDialog(ownerEditor, new EditSketchResultHandler(this));
			return this.result;
		}

		/// <summary>
		/// Boolean.TRUE.Equals yields false for a missing (null) or non-Boolean profile value, so
		/// the option counts as on only when it was stored as true.
		/// </summary>
		private static System.Boolean checkProfileForShow()
		{
			return Boolean.TRUE.Equals(ClientContext.getSingleton().getUserProfile().getValue(EditSketchPage.profileID));
		}

		/// <summary>
		/// Prompts when Shift is held or the profile option is on. The mask test ignores other
		/// modifiers: with Shift and Ctrl held, the AND leaves SHIFT and the method still returns
		/// true.
		/// </summary>
		public static System.Boolean shouldPromptForEdit()
		{
			return ((Control.getModifierKeys() & Keys.SHIFT) == Keys.SHIFT || checkProfileForShow());
		}

		/// <summary>
		///  Setup colors for controls.
		/// </summary>
		private void initUIScheme()
		{
			this.setBackColor(EditSketchPage.DIALOG_COLOR);
			profileCheck.setChecked(checkProfileForShow());
		}

		/// <summary>
		/// Writes the checkbox state to the user profile on every change, so the setting is kept
		/// even if the dialog is then cancelled.
		/// </summary>
		private void onDoNotShowChecked(System.Object source, Event e)
		{
			ClientContext.getSingleton().getUserProfile().setValue(profileID, profileCheck.getChecked());
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
		}

		/// <summary>
		///  Setup the layout of the form.
		/// </summary>
		private void initForm()
		{
			this.setText(LString.getLocalizedString("Edit_Sketch"));

			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setBorderStyle(0);
			this.setClientSize(new Point(244, 96));
			editSketchRadio.setControlID("editSketchRadio");
			editSketchRadio.setLocation(new Point(16, 24));
			editSketchRadio.setSize(new Point(216, 16));
			editSketchRadio.setTabIndex(0);
			editSketchRadio.setTabStop(true);
			editSketchRadio.setText(LString.getLocalizedString("DLG_EditSketchPage_469"));
			editSketchRadio.setChecked(true);
			createSketchRadio.setControlID("createSketchRadio");
			createSketchRadio.setLocation(new Point(16, 40));
			createSketchRadio.setSize(new Point(216, 16));
			createSketchRadio.setTabIndex(1);
			createSketchRadio.setText(LString.getLocalizedString("DLG_EditSketchPage_470"));
			label1.setControlID("label1");
			label1.setLocation(new Point(8, 8));
			label1.setSize(new Point(100, 16));
			label1.setTabIndex(2);
			label1.setTabStop(false);
			label1.setText(LString.getLocalizedString("DLG_EditSketchPage_471"));
			profileCheck.setControlID("profileCheck");
			profileCheck.setLocation(new Point(8, 64));
			profileCheck.setSize(new Point(224, 24));
			profileCheck.setTabIndex(3);
			profileCheck.setText(LString.getLocalizedString("DLG_EditSketchPage_472"));
			profileCheck.addOnCheckedChanged(new com.ms.wfc.core.EventHandler(onDoNotShowChecked));
			this.setNewControls(new Control[]{profileCheck, label1, createSketchRadio, editSketchRadio});
		}

		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class EditSketchDialog : StandardDialog
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignEditor ownerEditor;
            /// <summary>
            /// Records 2 as the page's result before the base class closes the dialog.
            /// </summary>
            public override void forceClose()
            {
                page.result = 2;
                base.forceClose();
            }

			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void onCreateHandle(Event e)
			{
				base.onCreateHandle(e);
				this.ownerEditor.registerBatonHolderForm(this);
			}

			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void onDestroyHandle(Event e)
			{
				this.ownerEditor.unregisterBatonHolderForm(this);
				base.onDestroyHandle(e);
			}
            public EditSketchDialog(EditSketchPage objParent, Form dummy0, StandardPage dummy1, System.Int32 dummy2, DesignEditor owner) : base (dummy0, dummy1, dummy2) 
            {
                this.page = objParent;
                if (objParent == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(objParent);
                }
                this.ownerEditor = owner;
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private EditSketchPage page;
        }

		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class EditSketchResultHandler : DialogResultHandler
		{
			/// <summary>
			/// Runs only on OK and copies the edit radio state. Other outcomes leave editSelected
			/// as it was.
			/// </summary>
			public override void onOk()
			{
				page.editSelected = page.editSketchRadio.getChecked();
			}

			public EditSketchResultHandler(EditSketchPage objParent)
			{
				this.page = objParent;
                if (objParent == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(objParent);
                }
			}

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
            private EditSketchPage page;
        }

        /// <summary>
        /// Read once, when the class is first used, from the StyleSheet singleton.
        /// </summary>
        private static Color DIALOG_COLOR = com.renvonix.ui.StyleSheet.getSingleton().getDialogBackgroundColor();
		/// <summary>
		/// Profile key made of the general options key, a backslash and the option name. The
		/// checkbox handler and shouldPromptForEdit both use it.
		/// </summary>
		private static System.String profileID = com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + "Alert on Edit Sketch";

		private System.Boolean editSelected;
		private System.Int32 result;
		private Container components;
		private FlatRadioButton editSketchRadio;
		private FlatRadioButton createSketchRadio;
		private FlatLabel label1;
		private FlatCheckBox profileCheck;
	}
}
