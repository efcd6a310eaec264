/*
 * Shows a small dialog page whose single text field edits the name held by the browser context's
 * detail-view annotation mediator. The constructor builds the controls, styles them and then binds
 * to the mediator: the field is filled from the mediator's name before noteChanges is called.
 * Typing writes the field's text to the mediator, while text the page writes itself is ignored
 * through insideChange. The nested helper answers mediator updates in two ways: once the mediator
 * is inactive it cancels the dialog, and otherwise it reloads the name and rechecks the OK state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering.app;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.drawing.app;

namespace com.renvonix.drawing.app
{
   public class DetailViewAnnotationPage : StandardPage
   {
      /// <summary>
      /// Set while the dialog writes its own controls; onNameEditChanged does not update the
      /// mediator while it is set.
      /// </summary>
      private bool insideChange = false;

      private DrawingBrowser owner;
      private PageHelper helper;
      private DetailViewAnnotationMediator mediator = null;

      public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
      private FlatGroupBox detailViewAnnotationGroup;
      private FlatLabel nameLabel;
      private FlatEdit nameEdit;

      public DetailViewAnnotationPage(DrawingBrowser owner)
      {
         this.setLocalizationMode(2);
         this.owner = owner;

         // initForm must come first, because initUIScheme and populateDialog, which initMediator
         // reaches, use the label and edit that it creates.
         initForm();
         initUIScheme();
         initMediator();

         this.setHelpID("DETAIL_VIEW_ANNOTATION");

         this.setLayout(0);
      }

      public static void show(DrawingBrowser owner)
      {
         DetailViewAnnotationPage page = new DetailViewAnnotationPage(owner);
         PageHelper.showPageInDialog(owner, page, page.helper);
      }

      public override void dispose()
      {
         base.dispose();
         components.dispose();
      }

      public override void childGotFocus(com.ms.wfc.ui.Control child)
      {
         base.childGotFocus(child);
      }
      
      public override void onCreateHandle(com.ms.wfc.core.Event @event)
      {
         base.onCreateHandle(@event);
         // The helper's OK check runs once the window handle exists.
         helper.checkDialogOk();
      }
      
      private void initMediator()
      {
         mediator = this.owner.getContext().getDetailViewAnnotationMediator();

         // The helper is assigned here, before populateDialog and noteChanges, because
         // updatePageHelper reaches it through page.helper.
         helper = new DetailViewAnnotationPageHelper(this, this, mediator);

         populateDialog();

         mediator.noteChanges();
      }

      private void initUIScheme()
      {
         insideChange = true;
         
         this.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
         
         nameEdit.setCaptionLabel(nameLabel);

         insideChange = false;
      }

      /// <summary>
      /// Each text change sends the edit's whole text to the mediator as the new name.
      /// </summary>
      private void onNameEditChanged(object source, com.ms.wfc.core.Event e)
      {
         if (insideChange)
         {
            return;
         }
         mediator.setName(nameEdit.getText());
      }

      private void populateDialog()
      {
         insideChange = true;

         // setText raises the text-changed event wired in initForm. Without the flag, the
         // mediator's own name would be written back to it, and since updatePageHelper calls this
         // method on mediator updates, the two could keep calling each other.
         nameEdit.setText(mediator.getName());
         
         insideChange = false;
      }

      private void initForm()
      {
         //////// (1) Create components
         
         detailViewAnnotationGroup      = new FlatGroupBox();
         nameLabel              = new FlatLabel();
         nameEdit               = new FlatEdit();

         ////////
         // (2) Set up Form
         
         this.setSize(new com.ms.wfc.ui.Point(260, 100));
         this.setText(LString.getLocalizedString("DETAIL_VIEW_ANNOTATION"));

         ////////
         // (3) Set up components
         
         //
         // detailViewAnnotationGroup
         //
            
         detailViewAnnotationGroup.setControlID("detailViewAnnotationGroup");
         
         detailViewAnnotationGroup.setLocation(new com.ms.wfc.ui.Point(8, 8)); 
         detailViewAnnotationGroup.setSize(new com.ms.wfc.ui.Point(240, 80)); 
         detailViewAnnotationGroup.setTabStop(false);
         detailViewAnnotationGroup.setText(LString.getLocalizedString("DLG_DETAIL_VIEW_ANNOTATION_GROUP"));

         //
         // nameLabel
         //
            
         nameLabel.setControlID("nameLabel");

         nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 30)); 
         nameLabel.setSize(new com.ms.wfc.ui.Point(72, 16));
         nameLabel.setTabStop(false);
         nameLabel.setText(LString.getLocalizedString("DLG_DETAIL_VIEW_ANNOTATION_NAME"));
         nameLabel.setTextAlign(17);
            
         //
         // nameEdit
         //

         nameEdit.setControlID("nameEdit");
         
         nameEdit.setLocation(new com.ms.wfc.ui.Point(100, 30)); 
         nameEdit.setSize(new com.ms.wfc.ui.Point(120, 16));
         nameEdit.setTabIndex(1);
         nameEdit.setTabStop(true);
         // The handler is bound by the method's name as a string, so renaming onNameEditChanged
         // needs this string changed too.
         nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameEditChanged"));
         
         // The group box is the page's only direct control; the label and edit are placed inside
         // it.
         setNewControls(new com.ms.wfc.ui.Control[]{detailViewAnnotationGroup});

         detailViewAnnotationGroup.setNewControls(new com.ms.wfc.ui.Control[]{
            nameLabel,
            nameEdit,
         });
      }
      
      public class DetailViewAnnotationPageHelper : com.renvonix.ui.PageHelper
      {
         private DetailViewAnnotationPage page;
         public override void updatePageHelper(object argument)
         {
            // An inactive mediator closes the dialog as cancelled instead of refreshing it.
            if (!page.mediator.isActive())
            {
               processCancel(getDialog());
            }
            else
            {
               // Reloads the mediator's name into the edit and then rechecks the OK state.
               page.populateDialog();
               page.helper.checkDialogOk();
            }
         }
         public DetailViewAnnotationPageHelper(DetailViewAnnotationPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator)
         {
            this.page = page;
         }
      }
   }
}
