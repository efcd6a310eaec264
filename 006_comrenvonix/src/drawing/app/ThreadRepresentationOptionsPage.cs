/*
 * Builds an options page with two groups of controls, one for external and one for internal
 * threads, that edit start and empty angles, a runout visibility flag and several layer choices
 * held by a ThreadRepresentationOptionsMediator. The constructor creates the controls and lays
 * them out in initForm. initMediator then copies the mediator's angles and flag into the edits,
 * fills the five layer combo boxes with the drawing context's layers, and has ThreadPageHelper
 * call populate to select each stored layer. Each control's change handler writes its new value
 * straight back into the mediator. The insideChange flag, shared by all setters and handlers,
 * makes change events raised by the page's own writes return early so values do not echo back and
 * forth.
 */
using System;
using System.ComponentModel;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using Bitmap = com.ms.wfc.ui.Bitmap;
using Color = com.ms.wfc.ui.Color;
using Font = com.ms.wfc.ui.Font;

namespace com.renvonix.drawing.app {

   /// <summary>
   /// Options page driven by the dialog through IOptionsPage. Its mediator and helper fields are
   /// set only by initMediator, so every handler and every IOptionsPage method relies on the
   /// constructor having finished.
   /// </summary>
   [JavaInterfaces("1;com/renvonix/ui/IOptionsPage;")]
   public class ThreadRepresentationOptionsPage : StandardPage, IOptionsPage {

      #region Inner classes

      /// <summary>
      /// Connects the page to the dialog's page machinery. Its canEnableOk answers from the
      /// mediator's canCommit, and any helper update reselects the stored layers through the page's
      /// populate.
      /// </summary>
      [JavaFlags(32)]
      [InnerAttribute]
      public class ThreadPageHelper : PageHelper {

         /// <summary>
         /// Owning page. A nested C# class has no outer instance of its own, so populate is reached
         /// through this reference.
         /// </summary>
         [EditorBrowsable(EditorBrowsableState.Never)]
         [JavaFlags(32770)]
         private ThreadRepresentationOptionsPage page;

         /// <summary>
         /// As initMediator builds the helper, this is the same mediator object the page holds,
         /// kept under its own type so canCommit can be called without a cast.
         /// </summary>
         [JavaFlags(16)]
         public readonly ThreadRepresentationOptionsMediator threadMediator;

         [JavaFlags(4)]
         public override bool canEnableOk(com.renvonix.ui.StandardDialog dialog) {
            return threadMediator.canCommit();
         }

         [JavaFlags(4)]
         public override void updatePageHelper(object argument) {
            // The argument is ignored: every update reselects the stored layers in all five combo
            // boxes.
            page.populate();
         }

         /// <summary>
         /// initMediator passes the page twice, as owner and as the UserControl for PageHelper, and
         /// the mediator twice, typed for this class and as the general Mediator for the base.
         /// </summary>
         public ThreadPageHelper(ThreadRepresentationOptionsPage b, UserControl dummy0, utils.Mediator dummy1, ThreadRepresentationOptionsMediator c) :
            base(dummy0, dummy1) {
            page = b; threadMediator = c;
         }
      }

      #endregion

      /// <summary>
      /// Holds every option value shown on the page. It is null until initMediator runs, so no
      /// handler attached in initForm may fire before then.
      /// </summary>
      private ThreadRepresentationOptionsMediator mediator;
      private PageHelper helper;

      /// <summary>
      /// Reentrancy guard shared by every setter and change handler. It is set while the page
      /// writes a control or handles a change, so events raised by that write return at once
      /// instead of sending the same value back. Each user clears it again before returning
      /// normally.
      /// </summary>
      private bool insideChange = false;

      private com.ms.wfc.core.Container components;
      private FlatGroupBox externalThreadGroupBox;
      private FlatPictureBox extAxialThreadPictureBox;
      private FlatCheckBox extRunoutVisibleCheckBox;
      private FlatComboBox extThreadEndLayerComboBox;
      private FlatComboBox extMinorDiaAxialLayerComboBox;
      private FlatLabel extStartAngleLabel;
      private AngleEdit extStartAngleEdit;
      private FlatLabel extEmptyAngleLabel;
      private AngleEdit extEmptyAngleEdit;
      private FlatPictureBox extRadialThreadPictureBox;
      private FlatComboBox extMinorDiaRadialLayerComboBox;
      private FlatGroupBox internalThreadGroupBox;
      private FlatPictureBox intAxialThreadPictureBox;
      private FlatComboBox intMinorDiaAxialLayerComboBox;
      private FlatLabel intStartAngleLabel;
      private AngleEdit intStartAngleEdit;
      private FlatLabel intEmptyAngleLabel;
      private AngleEdit intEmptyAngleEdit;
      private FlatPictureBox intRadialThreadPictureBox;
      private FlatComboBox intMinorDiaRadialLayerComboBox;

      /// <summary>
      /// Expects a mediator whose engineering context is a DrawingContext, because the layer lists
      /// are read through that cast.
      /// </summary>
      public ThreadRepresentationOptionsPage(ThreadRepresentationOptionsMediator mediator) : base() {
         components = new com.ms.wfc.core.Container();
         externalThreadGroupBox = new FlatGroupBox();
         extAxialThreadPictureBox = new FlatPictureBox();
         extRunoutVisibleCheckBox = new FlatCheckBox();
         extThreadEndLayerComboBox = new FlatComboBox();
         extMinorDiaAxialLayerComboBox = new FlatComboBox();
         extStartAngleLabel = new FlatLabel();
         extStartAngleEdit = new AngleEdit();
         extEmptyAngleLabel = new FlatLabel();
         extEmptyAngleEdit = new AngleEdit();
         extRadialThreadPictureBox = new FlatPictureBox();
         extMinorDiaRadialLayerComboBox = new FlatComboBox();
         internalThreadGroupBox = new FlatGroupBox();
         intAxialThreadPictureBox = new FlatPictureBox();
         intMinorDiaAxialLayerComboBox = new FlatComboBox();
         intStartAngleLabel = new FlatLabel();
         intStartAngleEdit = new AngleEdit();
         intEmptyAngleLabel = new FlatLabel();
         intEmptyAngleEdit = new AngleEdit();
         intRadialThreadPictureBox = new FlatPictureBox();
         intMinorDiaRadialLayerComboBox = new FlatComboBox();

         this.setLocalizationMode(2);

         // Every angle edit gets the mediator's engineering context here, before initMediator
         // writes any angle into it.
         extStartAngleEdit.setContext(mediator.getEngineeringContext());
         extEmptyAngleEdit.setContext(mediator.getEngineeringContext());
         intStartAngleEdit.setContext(mediator.getEngineeringContext());
         intEmptyAngleEdit.setContext(mediator.getEngineeringContext());

         // This order matters. The controls must exist before initMediator fills them.
         // initMediator fills the layer combo boxes before its refresh selects the stored layers.
         initForm();
         this.setLayout(0);
         initMediator(mediator);

         // Help topic key used for this page.
         setHelpID("THREADS");

      }

/* ______ Public Non-accessors - IOptionsPage ______ */

      public virtual void cancelChanges() {
         mediator.cancel();
      }

      public virtual void commitChanges() {
         mediator.commit();
      }

      public virtual bool hasChanged() {
         return mediator.hasDataChanged();
      }

      public virtual bool canCommit() {
         // The page itself never blocks a commit. The test that can hold back the OK button is
         // ThreadPageHelper.canEnableOk, which asks the mediator.
         return true;
      }

/* ______ Private Non Accessors ______ */

      private string getLayerLinePatternString(EntityLayer layer) {
         // Builds the text shown for a layer in every combo box by filling a localized pattern
         // with the layer's name and its line pattern's name.
         return LString.getLocalizedString("RENVONIX_DETAIL_VIEW_BORDER_LAYER_NAME_AND_LINEPATTERN", layer.getName(), layer.getLinePattern().getName());
      }

      /// <summary>
      /// Loads a localized image and marks white as its transparent color, so white pixels of the
      /// sketch are not painted.
      /// </summary>
      private Bitmap getTransparentBitmap(string bitmapName) {
         Bitmap bitmap = (Bitmap)LImage.getLocalizedImage(bitmapName);
         bitmap.setTransparentColor(Color.WHITE);
         bitmap.setTransparent(true);
         return bitmap;
      }

      /// <summary>
      /// Stores the mediator first, because the setters' callers, the helper and initLayersComboBox
      /// all read it. Angles and the runout flag go through the guarded setters, so the change
      /// events they raise are dropped. The lists are filled before updatePageHelper runs populate,
      /// since populate can select only entries that are already present.
      /// </summary>
      private void initMediator(ThreadRepresentationOptionsMediator mediator) {
         this.mediator = mediator;

         setExternalStartAngle(mediator.getExternalStartAngle());
         setExternalEmptyAngle(mediator.getExternalEmptyAngle());
         setExternalRunoutVisible(mediator.getExternalRunoutVisible());
         setInternalStartAngle(mediator.getInternalStartAngle());
         setInternalEmptyAngle(mediator.getInternalEmptyAngle());
         // The page is both the helper's owner and its UserControl.
         helper = new ThreadPageHelper(this, this, mediator, mediator);
         initLayersComboBox();
         helper.updatePageHelper(null);
      }

      private void initLayersComboBox() {
         // If a change is already being handled, the refill is skipped and the lists keep their
         // current entries.
         if (insideChange) {
            return;
         }

         // The guard covers the whole refill, so selection changes raised by removeAll or addItem
         // do not reach the handlers and overwrite stored layer IDs.
         insideChange = true;
         extMinorDiaRadialLayerComboBox.removeAll();
         extMinorDiaAxialLayerComboBox.removeAll();
         extThreadEndLayerComboBox.removeAll();
         intMinorDiaRadialLayerComboBox.removeAll();
         intMinorDiaAxialLayerComboBox.removeAll();
         // The cast needs a DrawingContext; any other engineering context throws
         // InvalidCastException here.
         Sequence layers = ((DrawingContext)mediator.getEngineeringContext()).getEntityLayers();
         ForwardIterator layerIterator = layers.start();
         while (layerIterator.hasMoreElements()) {
            EntityLayer layer = (EntityLayer)layerIterator.nextElement();
            // One entry per layer is shared by all five lists. It carries the display text and the
            // layer itself, which the change handlers read back through getValue.
            ComboBoxHelper comboBoxEntry = new ComboBoxHelper(this.getLayerLinePatternString(layer), layer);
            extMinorDiaRadialLayerComboBox.addItem(comboBoxEntry);
            extMinorDiaAxialLayerComboBox.addItem(comboBoxEntry);
            extThreadEndLayerComboBox.addItem(comboBoxEntry);
            intMinorDiaRadialLayerComboBox.addItem(comboBoxEntry);
            intMinorDiaAxialLayerComboBox.addItem(comboBoxEntry);
         }
         insideChange = false;
      }

      private void onDrawLayerTypeComboBox(object source, DrawItemEvent e) {
         // Attached in initForm as the draw handler of all five layer combo boxes.
         drawLayerItem(source, e);
      }

      /// <summary>
      /// Draws an owner-drawn layer list's item, its layer and line pattern text; index -1 draws
      /// the selection shown in the closed box. The drawing pages' layer lists share it.
      /// </summary>
      internal static void drawLayerItem(object source, DrawItemEvent e) {
         FlatComboBox comboBox = (FlatComboBox)source;
         // Index -1 means the closed box's edit area, where the current selection is drawn. For
         // example, e.index -1 with item 2 selected draws item 2's text.
         int index = (e.index != -1) ? e.index : comboBox.getSelectedIndex();
         e.drawBackground();
         // The range check leaves only background and focus rectangle when nothing is selected and
         // getSelectedIndex gives -1, or when the index lies past the end of the list.
         if (index >= 0 && index < comboBox.getItemCount()) {
            // When the lowest bit of the item state is set, the text uses the highlight text color
            // over the background drawBackground painted. Otherwise it uses the normal window text
            // color.
            e.graphics.setTextColor(((e.state & 1) != 0) ? Color.HIGHLIGHTTEXT : Color.WINDOWTEXT);
            e.graphics.drawString(comboBox.getItem(index).ToString(), e.rect, TextFormat.DEFAULT);
         }
         e.drawFocusRect();
      }

      /// <summary>
      /// Sets the mediator's ExternalMinorDiaRadialLayerID from the chosen entry. The guard skips
      /// the work while the page itself is filling or changing lists.
      /// </summary>
      private void onExtMinorDiaRadialLayerChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         ComboBoxHelper comboBoxHelper = (ComboBoxHelper)extMinorDiaRadialLayerComboBox.getSelectedItem();
         // A null selection, for example right after removeAll, writes nothing.
         if (comboBoxHelper != null) {
            // The entry's value is the EntityLayer added by initLayersComboBox. Only its ID goes
            // to the mediator.
            mediator.setExternalMinorDiaRadialLayerID(((EntityLayer)comboBoxHelper.getValue()).getId());
         }
         insideChange = false;
      }

      /// <summary>
      /// Same pattern for the mediator's ExternalMinorDiaAxialLayerID.
      /// </summary>
      private void onExtMinorDiaAxialLayerChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         ComboBoxHelper comboBoxHelper = (ComboBoxHelper)extMinorDiaAxialLayerComboBox.getSelectedItem();
         if (comboBoxHelper != null) {
            mediator.setExternalMinorDiaAxialLayerID(((EntityLayer)comboBoxHelper.getValue()).getId());
         }
         insideChange = false;
      }

      /// <summary>
      /// Same pattern for the mediator's ExternalThreadEndLayerID.
      /// </summary>
      private void onExtThreadEndLayerChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         ComboBoxHelper comboBoxHelper = (ComboBoxHelper)extThreadEndLayerComboBox.getSelectedItem();
         if (comboBoxHelper != null) {
            mediator.setExternalThreadEndLayerID(((EntityLayer)comboBoxHelper.getValue()).getId());
         }
         insideChange = false;
      }

      /// <summary>
      /// Attached only to extRunoutVisibleCheckBox, so the source is always that check box and its
      /// checked state becomes the mediator's external runout flag.
      /// </summary>
      private void onRunoutVisibleCheckStateChanged(object source,
         com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         mediator.setExternalRunoutVisible(((FlatCheckBox) source).getChecked());
         insideChange = false;
      }

      /// <summary>
      /// Passes the edit's current angle to the mediator. The guard drops the event raised when
      /// setExternalStartAngle writes the edit.
      /// </summary>
      private void onExtStartAngleValueChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }
      
         insideChange = true;
         mediator.setExternalStartAngle(extStartAngleEdit.getAngle());
         insideChange = false;
      }

      /// <summary>
      /// Same for the external empty angle edit.
      /// </summary>
      private void onExtEmptyAngleValueChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         mediator.setExternalEmptyAngle(extEmptyAngleEdit.getAngle());
         insideChange = false;
      }

      /// <summary>
      /// Same layer pattern as the external handlers, for the mediator's
      /// InternalMinorDiaRadialLayerID.
      /// </summary>
      private void onIntMinorDiaRadialLayerChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         ComboBoxHelper comboBoxHelper = (ComboBoxHelper)intMinorDiaRadialLayerComboBox.getSelectedItem();
         if (comboBoxHelper != null) {
            mediator.setInternalMinorDiaRadialLayerID(((EntityLayer)comboBoxHelper.getValue()).getId());
         }
         insideChange = false;
      }

      /// <summary>
      /// Same layer pattern for the mediator's InternalMinorDiaAxialLayerID.
      /// </summary>
      private void onIntMinorDiaAxialLayerChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         ComboBoxHelper comboBoxHelper = (ComboBoxHelper)intMinorDiaAxialLayerComboBox.getSelectedItem();
         if (comboBoxHelper != null) {
            mediator.setInternalMinorDiaAxialLayerID(((EntityLayer)comboBoxHelper.getValue()).getId());
         }
         insideChange = false;
      }

      /// <summary>
      /// Passes the internal start angle edit's value to the mediator unless the page is writing
      /// it.
      /// </summary>
      private void onIntStartAngleValueChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }
      
         insideChange = true;
         mediator.setInternalStartAngle(intStartAngleEdit.getAngle());
         insideChange = false;
      }

      /// <summary>
      /// Passes the internal empty angle edit's value to the mediator unless the page is writing
      /// it.
      /// </summary>
      private void onIntEmptyAngleValueChanged(object source, com.ms.wfc.core.Event e) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         mediator.setInternalEmptyAngle(intEmptyAngleEdit.getAngle());
         insideChange = false;
      }

      /// <summary>
      /// Selects, in each layer list, the entry whose layer ID matches the ID the mediator stores
      /// for that list. It walks the layers in the same order initLayersComboBox added them and
      /// builds a new entry with the same text and layer for setSelectedItem. insideChange is not
      /// set here, so if a selection raises the change event, the handler runs and writes that
      /// layer's ID to the mediator.
      /// </summary>
      private void populate() {
         Sequence layers = ((DrawingContext)mediator.getEngineeringContext()).getEntityLayers();
         ForwardIterator layerIterator = layers.start();
         while (layerIterator.hasMoreElements()) {
            EntityLayer layer = (EntityLayer)layerIterator.nextElement();
            ComboBoxHelper comboBoxEntry = new ComboBoxHelper(this.getLayerLinePatternString(layer), layer);
            int layerID = layer.getId();
            // Each list is matched on its own. For example, with layers of IDs 1, 4 and 7 and a
            // stored external thread end ID of 4, only the second layer's entry is selected in
            // extThreadEndLayerComboBox.
            if (mediator.getExternalMinorDiaRadialLayerID() == layerID) {
               extMinorDiaRadialLayerComboBox.setSelectedItem(comboBoxEntry);
            }
            if (mediator.getExternalMinorDiaAxialLayerID() == layerID) {
               extMinorDiaAxialLayerComboBox.setSelectedItem(comboBoxEntry);
            }
            if (mediator.getExternalThreadEndLayerID() == layerID) {
               extThreadEndLayerComboBox.setSelectedItem(comboBoxEntry);
            }
            if (mediator.getInternalMinorDiaRadialLayerID() == layerID) {
               intMinorDiaRadialLayerComboBox.setSelectedItem(comboBoxEntry);
            }
            if (mediator.getInternalMinorDiaAxialLayerID() == layerID) {
               intMinorDiaAxialLayerComboBox.setSelectedItem(comboBoxEntry);
            }
         }

         // When no layer matched the stored ID, the first list entry is selected instead. Through
         // the change handler, that layer's ID can then replace the stored one.
         if (extMinorDiaRadialLayerComboBox.getSelectedItem() == null) {  // nothing selected...
            extMinorDiaRadialLayerComboBox.setSelectedIndex(0);
         }
         if (extMinorDiaAxialLayerComboBox.getSelectedItem() == null) {  // nothing selected...
            extMinorDiaAxialLayerComboBox.setSelectedIndex(0);
         }
         if (extThreadEndLayerComboBox.getSelectedItem() == null) {  // nothing selected...
            extThreadEndLayerComboBox.setSelectedIndex(0);
         }
         if (intMinorDiaRadialLayerComboBox.getSelectedItem() == null) {  // nothing selected...
            intMinorDiaRadialLayerComboBox.setSelectedIndex(0);
         }
         if (intMinorDiaAxialLayerComboBox.getSelectedItem() == null) {  // nothing selected...
            intMinorDiaAxialLayerComboBox.setSelectedIndex(0);
         }
      }

      /// <summary>
      /// Writes the flag into the check box with the guard set, so onRunoutVisibleCheckStateChanged
      /// returns at once. If the guard is already set, the write is skipped and the box keeps its
      /// old state.
      /// </summary>
      private void setExternalRunoutVisible(bool externalRunoutVisible) {
         if (insideChange) {
            return;
         }
      
         insideChange = true;
         extRunoutVisibleCheckBox.setChecked(externalRunoutVisible);
         insideChange = false;
      }

      /// <summary>
      /// Same guarded write for the external start angle edit, so onExtStartAngleValueChanged
      /// ignores it.
      /// </summary>
      private void setExternalStartAngle(AngleUV externalStartAngle) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         extStartAngleEdit.setAngle(externalStartAngle);
         insideChange = false;
      }

      /// <summary>
      /// Same guarded write for the external empty angle edit.
      /// </summary>
      private void setExternalEmptyAngle(AngleUV externalEmptyAngle) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         extEmptyAngleEdit.setAngle(externalEmptyAngle);
         insideChange = false;
      }

      /// <summary>
      /// Same guarded write for the internal start angle edit.
      /// </summary>
      private void setInternalStartAngle(AngleUV internalStartAngle) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         intStartAngleEdit.setAngle(internalStartAngle);
         insideChange = false;
      }

      /// <summary>
      /// Same guarded write for the internal empty angle edit.
      /// </summary>
      private void setInternalEmptyAngle(AngleUV internalEmptyAngle) {
         if (insideChange) {
            return;
         }

         insideChange = true;
         intEmptyAngleEdit.setAngle(internalEmptyAngle);
         insideChange = false;
      }

/* ______ Component Designer methods ______ */

      #region Auto generated code
      private void initForm() {

         // Positions and sizes are in pixels. Each group's children are placed relative to their
         // group box, which is why both groups reuse the same coordinates.
         this.setSize(new Point(578, 350));
         this.setText(LString.getLocalizedString("THREADS"));

         externalThreadGroupBox.setControlID("externalThreadGroupBox");
         externalThreadGroupBox.setLocation(new Point(8, 8));
         externalThreadGroupBox.setSize(new Point(268, 325));
         extAxialThreadPictureBox.setTabIndex(1);
         externalThreadGroupBox.setTabStop(false);
         externalThreadGroupBox.setText(LString.getLocalizedString("EXTERNAL_THREADS"));

         extAxialThreadPictureBox.setControlID("extAxialThreadPictureBox");
         // The sketches are disabled and left out of the tab order, so they only illustrate the
         // settings next to them.
         extAxialThreadPictureBox.setEnabled(false);
         extAxialThreadPictureBox.setLocation(new Point(8, 16));
         extAxialThreadPictureBox.setSize(new Point(100, 110));
         extAxialThreadPictureBox.setTabIndex(2);
         extAxialThreadPictureBox.setTabStop(false);
         extAxialThreadPictureBox.setImage(
            getTransparentBitmap("EXTERNAL_THREAD_AXIAL"));

         extRunoutVisibleCheckBox.setControlID("extRunoutVisibleCheckBox");
         extRunoutVisibleCheckBox.setLocation(new Point(115, 30));
         extRunoutVisibleCheckBox.setSize(new Point(120, 18));
         extRunoutVisibleCheckBox.setTabIndex(3);
         extRunoutVisibleCheckBox.setText(LString.getLocalizedString("VISIBLE_RUNOUT"));
         // The initial false state is set before the handler is attached, while mediator is still
         // null, so this write never reaches onRunoutVisibleCheckStateChanged.
         extRunoutVisibleCheckBox.setChecked(false);
         extRunoutVisibleCheckBox.addOnCheckStateChanged(
            new com.ms.wfc.core.EventHandler(this, "onRunoutVisibleCheckStateChanged"));

         extThreadEndLayerComboBox.setControlID("extThreadEndLayerComboBox");
         extThreadEndLayerComboBox.setLocation(new Point(115, 63));
         extThreadEndLayerComboBox.setSize(new Point(100, 21));
         extThreadEndLayerComboBox.setTabIndex(4);
         // A drop-down list only lets the user pick an existing layer, never type one.
         extThreadEndLayerComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
         extThreadEndLayerComboBox.setVariableListWidth(true);
         extThreadEndLayerComboBox.addOnSelectedIndexChanged(
            new com.ms.wfc.core.EventHandler(this, "onExtThreadEndLayerChanged"));
         // Fixed-height owner drawing passes each item's painting to onDrawLayerTypeComboBox.
         extThreadEndLayerComboBox.setDrawMode(DrawMode.OWNERDRAWFIXED);
         extThreadEndLayerComboBox.addOnDrawItem(
            new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

         extMinorDiaAxialLayerComboBox.setControlID("extMinorDiaAxialLayerComboBox");
         extMinorDiaAxialLayerComboBox.setLocation(new Point(115, 95));
         extMinorDiaAxialLayerComboBox.setSize(new Point(100, 21));
         extMinorDiaAxialLayerComboBox.setTabIndex(5);
         extMinorDiaAxialLayerComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
         extMinorDiaAxialLayerComboBox.setVariableListWidth(true);
         extMinorDiaAxialLayerComboBox.addOnSelectedIndexChanged(
            new com.ms.wfc.core.EventHandler(this, "onExtMinorDiaAxialLayerChanged"));
         extMinorDiaAxialLayerComboBox.setDrawMode(DrawMode.OWNERDRAWFIXED);
         extMinorDiaAxialLayerComboBox.addOnDrawItem(
            new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

         extStartAngleLabel.setControlID("extStartAngleLabel");
         extStartAngleLabel.setLocation(new Point(8, 147));
         extStartAngleLabel.setSize(new Point(80, 16));
         extStartAngleLabel.setTabIndex(6);
         extStartAngleLabel.setTabStop(false);
         extStartAngleLabel.setText(LString.getLocalizedString("START_ANGLE"));

         extStartAngleEdit.setControlID("extStartAngleEdit");
         extStartAngleEdit.setLocation(new Point(8, 165));
         extStartAngleEdit.setSize(new Point(64, 21));
         extStartAngleEdit.setTabIndex(7);
         extStartAngleEdit.setTabStop(true);
         // The value 0 is set before the handler is attached. initMediator later replaces it with
         // the stored angle.
         extStartAngleEdit.setValue(0);
         extStartAngleEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
         extStartAngleEdit.addOnValueChanged(
            new com.ms.wfc.core.EventHandler(this, "onExtStartAngleValueChanged"));

         extEmptyAngleLabel.setControlID("extEmptyAngleLabel");
         extEmptyAngleLabel.setLocation(new Point(100, 147));
         extEmptyAngleLabel.setSize(new Point(80, 16));
         extEmptyAngleLabel.setTabIndex(8);
         extEmptyAngleLabel.setTabStop(false);
         extEmptyAngleLabel.setText(LString.getLocalizedString("EMPTY_ANGLE"));

         extEmptyAngleEdit.setControlID("extEmptyAngleEdit");
         extEmptyAngleEdit.setLocation(new Point(100, 165));
         extEmptyAngleEdit.setSize(new Point(64, 21));
         extEmptyAngleEdit.setTabIndex(9);
         extEmptyAngleEdit.setTabStop(true);
         extEmptyAngleEdit.setValue(0);
         extEmptyAngleEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
         extEmptyAngleEdit.addOnValueChanged(
            new com.ms.wfc.core.EventHandler(this, "onExtEmptyAngleValueChanged"));

         extRadialThreadPictureBox.setControlID("extRadialThreadPictureBox");
         extRadialThreadPictureBox.setEnabled(false);
         extRadialThreadPictureBox.setLocation(new Point(8, 191));
         extRadialThreadPictureBox.setSize(new Point(145, 125));
         extRadialThreadPictureBox.setTabIndex(10);
         extRadialThreadPictureBox.setTabStop(false);
         extRadialThreadPictureBox.setImage(
            getTransparentBitmap("EXTERNAL_THREAD_RADIAL"));

         extMinorDiaRadialLayerComboBox.setControlID("extMinorDiaRadialLayerComboBox");
         extMinorDiaRadialLayerComboBox.setLocation(new Point(160, 212));
         extMinorDiaRadialLayerComboBox.setSize(new Point(100, 21));
         extMinorDiaRadialLayerComboBox.setTabIndex(11);
         extMinorDiaRadialLayerComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
         extMinorDiaRadialLayerComboBox.setVariableListWidth(true);
         extMinorDiaRadialLayerComboBox.addOnSelectedIndexChanged(
            new com.ms.wfc.core.EventHandler(this, "onExtMinorDiaRadialLayerChanged"));
         extMinorDiaRadialLayerComboBox.setDrawMode(DrawMode.OWNERDRAWFIXED);
         extMinorDiaRadialLayerComboBox.addOnDrawItem(
            new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

         internalThreadGroupBox.setControlID("internalThreadGroupBox");
         internalThreadGroupBox.setLocation(new Point(298, 8));
         internalThreadGroupBox.setSize(new Point(268, 325));
         intAxialThreadPictureBox.setTabIndex(12);
         internalThreadGroupBox.setTabStop(false);
         internalThreadGroupBox.setText(LString.getLocalizedString("INTERNAL_THREADS"));

         intAxialThreadPictureBox.setControlID("intAxialThreadPictureBox");
         intAxialThreadPictureBox.setEnabled(false);
         intAxialThreadPictureBox.setLocation(new Point(8, 24));
         intAxialThreadPictureBox.setSize(new Point(110, 95));
         intAxialThreadPictureBox.setTabIndex(13);
         intAxialThreadPictureBox.setTabStop(false);
         intAxialThreadPictureBox.setImage(
            getTransparentBitmap("INTERNAL_THREAD_AXIAL"));

         intMinorDiaAxialLayerComboBox.setControlID("intMinorDiaAxialLayerComboBox");
         intMinorDiaAxialLayerComboBox.setLocation(new Point(122, 35));
         intMinorDiaAxialLayerComboBox.setSize(new Point(100, 21));
         intMinorDiaAxialLayerComboBox.setTabIndex(14);
         intMinorDiaAxialLayerComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
         intMinorDiaAxialLayerComboBox.setVariableListWidth(true);
         intMinorDiaAxialLayerComboBox.addOnSelectedIndexChanged(
            new com.ms.wfc.core.EventHandler(this, "onIntMinorDiaAxialLayerChanged"));
         intMinorDiaAxialLayerComboBox.setDrawMode(DrawMode.OWNERDRAWFIXED);
         intMinorDiaAxialLayerComboBox.addOnDrawItem(
            new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

         intStartAngleLabel.setControlID("intStartAngleLabel");
         intStartAngleLabel.setLocation(new Point(8, 147));
         intStartAngleLabel.setSize(new Point(80, 16));
         intStartAngleLabel.setTabIndex(15);
         intStartAngleLabel.setTabStop(false);
         intStartAngleLabel.setText(LString.getLocalizedString("START_ANGLE"));

         intStartAngleEdit.setControlID("intStartAngleEdit");
         intStartAngleEdit.setLocation(new Point(8, 167));
         intStartAngleEdit.setSize(new Point(64, 21));
         intStartAngleEdit.setTabIndex(16);
         intStartAngleEdit.setTabStop(true);
         intStartAngleEdit.setValue(0);
         intStartAngleEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
         intStartAngleEdit.addOnValueChanged(
            new com.ms.wfc.core.EventHandler(this, "onIntStartAngleValueChanged"));

         intEmptyAngleLabel.setControlID("intEmptyAngleLabel");
         intEmptyAngleLabel.setLocation(new Point(100, 147));
         intEmptyAngleLabel.setSize(new Point(80, 16));
         intEmptyAngleLabel.setTabIndex(17);
         intEmptyAngleLabel.setTabStop(false);
         intEmptyAngleLabel.setText(LString.getLocalizedString("EMPTY_ANGLE"));

         intEmptyAngleEdit.setControlID("intEmptyAngleEdit");
         intEmptyAngleEdit.setLocation(new Point(100, 167));
         intEmptyAngleEdit.setSize(new Point(64, 21));
         intEmptyAngleEdit.setTabIndex(18);
         intEmptyAngleEdit.setTabStop(true);
         intEmptyAngleEdit.setValue(0);
         intEmptyAngleEdit.setBorderStyle(BorderStyle.FIXED_SINGLE);
         intEmptyAngleEdit.addOnValueChanged(
            new com.ms.wfc.core.EventHandler(this, "onIntEmptyAngleValueChanged"));

         intRadialThreadPictureBox.setControlID("intRadialThreadPictureBox");
         intRadialThreadPictureBox.setEnabled(false);
         intRadialThreadPictureBox.setLocation(new Point(8, 191));
         intRadialThreadPictureBox.setSize(new Point(145, 125));
         intRadialThreadPictureBox.setTabIndex(19);
         intRadialThreadPictureBox.setTabStop(false);
         intRadialThreadPictureBox.setImage(
            getTransparentBitmap("INTERNAL_THREAD_RADIAL"));

         intMinorDiaRadialLayerComboBox.setControlID("intMinorDiaRadialLayerComboBox");
         intMinorDiaRadialLayerComboBox.setLocation(new Point(160, 209));
         intMinorDiaRadialLayerComboBox.setSize(new Point(100, 21));
         intMinorDiaRadialLayerComboBox.setTabIndex(20);
         intMinorDiaRadialLayerComboBox.setStyle(ComboBoxStyle.DROPDOWNLIST);
         intMinorDiaRadialLayerComboBox.setVariableListWidth(true);
         intMinorDiaRadialLayerComboBox.addOnSelectedIndexChanged(
            new com.ms.wfc.core.EventHandler(this, "onIntMinorDiaRadialLayerChanged"));
         intMinorDiaRadialLayerComboBox.setDrawMode(DrawMode.OWNERDRAWFIXED);
         intMinorDiaRadialLayerComboBox.addOnDrawItem(
            new com.ms.wfc.ui.DrawItemEventHandler(this, "onDrawLayerTypeComboBox"));

         // Each group box receives its own children here; the page itself holds only the two group
         // boxes.
         externalThreadGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
            extAxialThreadPictureBox,
            extRunoutVisibleCheckBox,
            extThreadEndLayerComboBox,
            extMinorDiaAxialLayerComboBox,
            extStartAngleLabel,
            extEmptyAngleLabel,
            extStartAngleEdit,
            extEmptyAngleEdit,
            extRadialThreadPictureBox,
            extMinorDiaRadialLayerComboBox
         });

         internalThreadGroupBox.setNewControls(new com.ms.wfc.ui.Control[] {
            intAxialThreadPictureBox,
            intMinorDiaAxialLayerComboBox,
            intStartAngleLabel,
            intEmptyAngleLabel,
            intStartAngleEdit,
            intEmptyAngleEdit,
            intRadialThreadPictureBox,
            intMinorDiaRadialLayerComboBox
         });
         this.setNewControls(new com.ms.wfc.ui.Control[] {
            externalThreadGroupBox,
            internalThreadGroupBox
         });
      }
      #endregion


      public override void dispose() {
         // The base is disposed first, then the components container.
         base.dispose();
         components.dispose();
      }

      public override void onCreateControl() {
         base.onCreateControl();
         // Runs populate again once the control has been created, reselecting the stored layer in
         // each list.
         helper.updatePageHelper(null);
      }

      [JavaFlags(4)]
      public override void onCreateHandle(com.ms.wfc.core.Event @event) {
         base.onCreateHandle(@event);
         // Calls the helper's checkDialogOk once the window handle exists; helper is set by then,
         // because the constructor runs initMediator.
         helper.checkDialogOk();
      }

   }
}
