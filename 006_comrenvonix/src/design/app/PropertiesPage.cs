/*
 * Shows a property adapter's properties in a modal dialog, together with its first error and a
 * checkbox for the user's alert-on-errors option. The constructor lays out the controls once.
 * showPage refreshes them from the adapter and the profile each time, then opens the dialog with
 * the page as its observer, whose OK and enable checks always accept. Ticking the checkbox writes
 * to the user profile at once, so OK and Cancel do not affect it.
 */
using System;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using System.ComponentModel;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.ui.directX;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;

using vjsharp = com.ms.vjsharp;
using com.renvonix.engineering.ui;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.design.ui;

namespace com.renvonix.design.app
{
	public class PropertiesPage : StandardPage, IDialogObserver
	{
		private StandardBrowser owner = null;
		private IPropertyAdapter adapter = null;
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private AdaptedPropertyView propertyView = new AdaptedPropertyView();
		private FlatCheckBox alertOnErrorsCheck = new FlatCheckBox();
		private FlatRichEdit errorLabel = new FlatRichEdit();
		private Font normalErrorFont = null;

		public PropertiesPage(StandardBrowser owner, IPropertyAdapter adapter)
		: this(owner, adapter, false)
		{
		}
		
		/// <summary>
		/// Passing true hides the checkbox; it is still created and keeps its click handler.
		/// </summary>
		public PropertiesPage(StandardBrowser owner, IPropertyAdapter adapter, bool ignoreProfileSetting)
		{setLocalizationMode(1);
			initForm();
			this.owner = owner;
			this.adapter = adapter;
			alertOnErrorsCheck.setVisible(true != ignoreProfileSetting);
						 }


		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}

		/// <summary>
		/// Nothing needs undoing on cancel, because checkbox changes are saved when clicked.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
		}
		
		public virtual bool processOk(StandardDialog dialog)
		{
			return true;
		}
		
		public override void showPage()
		{
			// Without an adapter no dialog is shown.
			if (adapter == null)
				return;
			
			StandardDialog dialog = 
				new StandardDialog(owner, this, this, 
				72);
			
			dialog.setText(LString.getLocalizedString("RENVONIX_STATUS__0", adapter.getText()));

			propertyView.setAdapter(adapter);
			alertOnErrorsCheck.setChecked(new GeneralOptionsMediator().getAlertOnErrors());
			ErrorState [] errors = adapter.getErrors();
			// Caches the label's font from the first showing and restores it each time, so a label
			// made bold for an earlier error returns to normal when there are none.
			if (normalErrorFont == null)
				normalErrorFont = errorLabel.getFont();
			errorLabel.setFont(normalErrorFont);
			errorLabel.setText(LString.getLocalizedString("RENVONIX_NO_ERRORS"));
			// Only the first error is shown, at weight 700 (bold), keeping the other font styles;
			// a null first entry counts as no errors.
			if (errors != null && errors.Length > 0 && errors[0] != null)
			{
				Font initialFont = errorLabel.getFont();
				Font newFont = new Font(initialFont, 700, initialFont.getItalic(), initialFont.getUnderline(), initialFont.getStrikeout());
				errorLabel.setFont(newFont);
				errorLabel.setText(errors[0].getMessage());
			}
			else if (adapter.getSource() is IDesignSketch)
			{
				IDesignSketch sketch = (IDesignSketch)adapter.getSource();
				ITopologyOperation operation = sketch.getOperation();
				if ((!(operation is IDefineSketchOperation)))
					errorLabel.setText(" ");
			}
			dialog.showDialog(owner, null);
		}

		/// <summary>
		/// Fetches the general options sub-profile, sets the alert value in it, and stores the
		/// sub-profile back in the user profile.
		/// </summary>
		private void onAlertOnErrorsCheck( Object source, Event Event )
		{
            Profile profile = ClientContext.getSingleton().getUserProfile();
            Profile partsProfile = (Profile)profile.getValue( IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY );
            partsProfile.setValue( "Alert on Errors", alertOnErrorsCheck.getChecked() );
            profile.setValue( IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY, partsProfile );
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
		}

		private void initForm()
		{
			this.setSize(new Point(300, 160));
			this.setText(LString.getLocalizedString("RENVONIX_ERROR_STATUS"));
			
			propertyView.setControlID( "propertyView"  ) ;
			propertyView.setDock( DockStyle.FILL ) ;
			propertyView.setLocation( new Point( 0, 48 ) ) ;
			propertyView.setSize( new Point( 300, 89 ) ) ;
			propertyView.setTabIndex( 0 ) ;
			propertyView.setTabStop( false ) ;
			propertyView.setText( ""  ) ;
			alertOnErrorsCheck.setControlID( "alertOnErrorsCheck"  ) ;
			alertOnErrorsCheck.setDock( DockStyle.BOTTOM ) ;
			alertOnErrorsCheck.setLocation( new Point( 0, 137 ) ) ;
			alertOnErrorsCheck.setSize( new Point( 300, 23 ) ) ;
			alertOnErrorsCheck.setTabIndex( 1 ) ;
			alertOnErrorsCheck.setText( LString.getLocalizedString("RENVONIX_SHOW_POPUP_ON")) ;
			alertOnErrorsCheck.setChecked( false ) ;
			alertOnErrorsCheck.setThreeState( false ) ;
			alertOnErrorsCheck.setCheckState( CheckState.UNCHECKED ) ;
			alertOnErrorsCheck.addOnClick( new com.ms.wfc.core.EventHandler( this.onAlertOnErrorsCheck ) ) ;
			errorLabel.setControlID( "errorLabel"  ) ;
			errorLabel.setDock( DockStyle.TOP ) ;
			errorLabel.setSize( new Point( 300, 48 ) ) ;
			errorLabel.setTabIndex( 2 ) ;
			errorLabel.setTabStop( false ) ;
			errorLabel.setText( LString.getLocalizedString("RENVONIX_NO_ERRORS") ) ;
			errorLabel.setBorderStyle( BorderStyle.NONE ) ;
			errorLabel.setReadOnly( true ) ;
			errorLabel.setScrollBars( ScrollBars.VERTICAL ) ;
			errorLabel.setBackColor( StyleSheet.getSingleton().getDialogBackgroundColor() ) ;
			// Docking puts the label at the top, the checkbox at the bottom and the property view
			// across the rest; the docked edges, not the locations set above, decide the layout.
			setNewControls( new Control[]{errorLabel, alertOnErrorsCheck, propertyView} ) ;
		}
	}
}
