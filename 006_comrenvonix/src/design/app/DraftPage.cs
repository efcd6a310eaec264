/*
 * Builds the draft dialog page and keeps it in step with the draft mediator from the owner's
 * context. The page has a multi-select face list, a one-item neutral plane box, an angle edit, an
 * outward check box and a name field. Edits reach the mediator through event handlers, and focus
 * changes set its interest area. The nested DraftPageHelper pulls the mediator's state back into
 * the controls, or cancels the dialog when the mediator is inactive. initMediator must run before
 * initResources and updatePageHelper, because both use the mediator and helper it creates.
 */
using System;
using System.ComponentModel;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using EventHandler = com.ms.wfc.core.EventHandler;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.app
{
   public class DraftPage : StandardPage
   {
   readonly String EMPTY_STRING = "";
   private EquationDecorator angleDecorator;
   DraftMediator mediator;
   PageHelper helper = null;
   bool insideChange = false;
   private DesignEditor owner;

   [JavaFlags(0)]
   public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
   private FlatLabel flatLabel1 = new com.renvonix.ui.FlatLabel();
   private IconListBox faceDraftList = new com.renvonix.ui.IconListBox();
   private FlatLabel flatLabel2 = new com.renvonix.ui.FlatLabel();
   private IconListBox faceDraftPlaneEdit = new com.renvonix.ui.IconListBox();
   private FlatLabel flatLabel3 = new com.renvonix.ui.FlatLabel();
   private AngleEdit faceDraftAngleEdit = new com.renvonix.engineering.ui.AngleEdit();
   private FlatCheckBox faceOutwardCheckBox = new com.renvonix.ui.FlatCheckBox();
   private FlatLabel flatLabel4 = new com.renvonix.ui.FlatLabel();
   private FlatEdit faceDraftNameEdit = new com.renvonix.ui.FlatEdit();
   [MethodImpl(MethodImplOptions.NoInlining)]
   public DraftPage(DesignEditor owner) : base()
   {

      this.setLocalizationMode(2);
      this.owner = owner;
      faceDraftAngleEdit.setContext(owner.getContext());
      this.initForm();
      this.initMediator();
      this.initResources();
      this.setHelpID("Draft");
      // This fills every control from the mediator. It only works here because initMediator has
      // already set helper.
      this.helper.updatePageHelper(null);
      this.setLayout(0);
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   public override void showPage()
   {
      PageHelper.showPageInDialog(owner, this, helper);
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   [JavaFlags(4)]
   public override void childGotFocus(Control child)
   {
      base.childGotFocus(child);
      // Fields are checked in order: face list, name, plane, angle. If none has focus, the area is
      // UNSPECIFIED. DraftListener turns multi-select on only for FACE_BASED_ENTITIES.
      InterestArea focusedArea = Mediator.UNSPECIFIED;
      if (faceDraftList.getFocused())
         focusedArea = DraftMediator.FACE_BASED_ENTITIES;
      else if (faceDraftNameEdit.getFocused())
         focusedArea = OperationMediator.SET_NAME;
      else if (faceDraftPlaneEdit.getFocused())
         focusedArea = DraftMediator.FACE_BASED_NEUTRAL_PLANE;
      else if (faceDraftAngleEdit.getFocused())
         focusedArea = DraftMediator.SET_ANGLE;
      mediator.setCurrentInterestArea(focusedArea);
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   [JavaFlags(4)]
   public override void onCreateHandle(Event @event)
   {
      base.onCreateHandle(@event);
      // The OK state is checked again once the window handle exists.
      helper.checkDialogOk();
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void initMediator()
   {
      mediator = owner.getContext().getDraftMediator();

      // This ties the angle edit to the mediator's draft angle through DraftAngleDecorator below.
      angleDecorator = new DraftAngleDecorator(this, owner, faceDraftAngleEdit);
      angleDecorator.setControlID("angleDecorator");

      helper = new DraftPageHelper(this, this, mediator);
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void initResources()
   {
      // A default name is given only when the mediator has none, built by getIndexedName from a
      // localized base.
      if (mediator.getName() == null)
         mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_DraftPage_456")));

      faceDraftList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
      faceDraftPlaneEdit.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

      // Removing selected items keeps the unselected faces. Clear-all resets the faces to an empty
      // selection.
      faceDraftList.addOnRemoveItems(new EventHandler(this, "onRemoveDraftFaceItems"));
      faceDraftList.addOnClearAllItems(new EventHandler(this, "onRemoveAllDraftFaceItems"));

      // Both events reset the plane, since the box holds at most one item.
      faceDraftPlaneEdit.addOnRemoveItems(new EventHandler(this, "onRemoveAllNeutralPlaneItems"));
      faceDraftPlaneEdit.addOnClearAllItems(new EventHandler(this, "onRemoveAllNeutralPlaneItems"));

      this.faceDraftAngleEdit.setSpinnerWidth(16);
      this.faceDraftAngleEdit.setAcceptEquations(false);
      // The angle edit starts empty until updatePageHelper sets the mediator's value.
      this.faceDraftAngleEdit.setAngle(null);

      faceDraftPlaneEdit.setCaptionLabel(flatLabel2);
      faceDraftList.setCaptionLabel(flatLabel1);
      faceDraftAngleEdit.setCaptionLabel(flatLabel3);
      faceDraftNameEdit.setCaptionLabel(flatLabel4);
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void setFaceDraftEntries(Sequence planes)
   {
      // The list is cleared first so it mirrors the mediator. A null or empty sequence leaves it
      // empty. Each element is shown through the owner's adapter selector.
      faceDraftList.removeAll();
      if (planes == null || planes.size() == 0)
         return;
      
      ForwardIterator iterator = planes.start();
      while (iterator.hasMoreElements())
      {
         var plane = owner.getAdapterSelector().getAdapter(iterator.nextElement());
         faceDraftList.addItem(plane);
      }
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void setFaceDraftNeutralPlane(Object plane)
   {
      // A null plane leaves the box empty; otherwise it holds exactly one adapted item.
      faceDraftPlaneEdit.removeAll();
      if (plane == null)
         return;
      faceDraftPlaneEdit.addItem(owner.getAdapterSelector().getAdapter(plane));
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void onTextChangeForPlaneBasedName(Object sender, Event @event)
   {
      // The mediator's monitor is held while the name is set.
      lock (mediator)
      {
         mediator.setDraftName(faceDraftNameEdit.getText());
      }
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void onClickReverseForPlaneBased(Object source, Event @event)
   {
      // Because noNeutralPlane is always true, the flag sent is the inverse of the box. A checked
      // box sends false. updatePageHelper applies the same XOR when reading back, so the box and
      // the flag agree.
      bool noNeutralPlane = true;
      mediator.setDraftReversed((faceOutwardCheckBox.getChecked() ^ noNeutralPlane));
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void onRemoveAllNeutralPlaneItems(Object source, Event @event)
   {
      mediator.resetNeutralPlaneSelection();
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void onRemoveAllDraftFaceItems(Object source, Event @event)
   {
      // An empty sequence clears every draft face.
      Sequence faceSelection = new Array();
      mediator.resetDraftFacesSelection(faceSelection);
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   void onRemoveDraftFaceItems(Object source, Event @event)
   {
      // Rebuilds the selection as the indices of every face except the selected ones. When
      // nothing is selected, all faces are kept.
      Sequence faceSelection = new Array();
      // For example, with 4 items and items 1 and 3 selected, the selection becomes [0, 2].
      int count = faceDraftList.getItemCount();

      // Go over remaining items and add only remaining ones to the selection list
      for (int i = 0; i < count; i++)
         if (!faceDraftList.getSelected(i))
            faceSelection.add(new java.lang.Integer(i));

      mediator.resetDraftFacesSelection(faceSelection);
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   public override void dispose()
   {
      // Components are disposed after the base page.
      base.dispose();
      components.dispose();
   }

   [MethodImpl(MethodImplOptions.NoInlining)]
   private void initForm()
   {
      this.setSize(new Point(258, 138));
      this.setText(LString.getLocalizedString("Draft"));

      flatLabel1.setControlID("flatLabel1");
      flatLabel1.setLocation(new Point(6, 0));
      flatLabel1.setSize(new Point(127, 16));
      flatLabel1.setTabStop(false);
      flatLabel1.setText(LString.getLocalizedString("DLG_DraftPage_459"));
      flatLabel1.setTextAlign(17);

      faceDraftList.setControlID("faceDraftList");
      faceDraftList.setLocation(new Point(6, 16));
      faceDraftList.setSize(new Point(107, 103));
      // Each control with a tab index takes the next tabCounter value, which sets the tab order.
      faceDraftList.setTabIndex(tabCounter++);
      faceDraftList.setText("");
      // Extended multi-select lets several faces be chosen and removed at once.
      faceDraftList.setSelectionMode(SelectionMode.MULTIEXTENDED);
      faceDraftList.setUseTabStops(true);

      flatLabel2.setControlID("flatLabel2");
      flatLabel2.setLocation(new Point(124, 13));
      flatLabel2.setSize(new Point(107, 16));
      flatLabel2.setTabStop(false);
      flatLabel2.setText(LString.getLocalizedString("DLG_DraftPage_460"));
      flatLabel2.setTextAlign(17);

      faceDraftPlaneEdit.setControlID("faceDraftPlaneEdit");
      faceDraftPlaneEdit.setLocation(new Point(124, 29));
      faceDraftPlaneEdit.setSize(new Point(107, 19));
      faceDraftPlaneEdit.setTabIndex(tabCounter++);
      faceDraftPlaneEdit.setText("");
      faceDraftPlaneEdit.setUseTabStops(true);

      flatLabel3.setControlID("flatLabel3");
      flatLabel3.setLocation(new Point(124, 51));
      flatLabel3.setSize(new Point(127, 16));
      flatLabel3.setTabStop(false);
      flatLabel3.setText(LString.getLocalizedString("DLG_DraftPage_461"));
      flatLabel3.setTextAlign(17);

      faceDraftAngleEdit.setControlID("faceDraftAngleEdit");
      faceDraftAngleEdit.setLocation(new Point(124, 67));
      faceDraftAngleEdit.setSize(new Point(107, 20));
      faceDraftAngleEdit.setTabIndex(tabCounter++);
      faceDraftAngleEdit.setText("");
      // This extra increment leaves a gap, so the check box's index is two past the angle edit's.
      tabCounter++;

      faceOutwardCheckBox.setControlID("faceOutwardCheckBox");
      faceOutwardCheckBox.setLocation(new Point(124, 92));
      faceOutwardCheckBox.setSize(new Point(127, 18));
      faceOutwardCheckBox.setTabIndex(tabCounter++);
      faceOutwardCheckBox.setText(LString.getLocalizedString("DLG_DraftPage_462"));
      faceOutwardCheckBox.setChecked(false);
      faceOutwardCheckBox.setThreeState(false);
      faceOutwardCheckBox.setCheckState(CheckState.UNCHECKED);
      // Clicking the box updates the mediator's reversed flag at once.
      faceOutwardCheckBox.addOnClick(new EventHandler(this, "onClickReverseForPlaneBased"));

      flatLabel4.setControlID("flatLabel4");
      flatLabel4.setLocation(new Point(6, 115));
      flatLabel4.setSize(new Point(53, 20));
      flatLabel4.setTabStop(false);
      flatLabel4.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferDDPage_344"));
      flatLabel4.setTextAlign(17);

      faceDraftNameEdit.setControlID("faceDraftNameEdit");
      faceDraftNameEdit.setLocation(new Point(50, 115));
      faceDraftNameEdit.setSize(new Point(181, 20));
      faceDraftNameEdit.setTabIndex(tabCounter++);
      faceDraftNameEdit.setText("");
      // Each text change, not only the final one, sends the name to the mediator.
      faceDraftNameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForPlaneBasedName"));

      // Only the controls listed here are placed on the page.
      this.setNewControls(new Control[] {
                this.faceDraftList,
                this.flatLabel1,
                this.faceDraftPlaneEdit,
                this.flatLabel2,
                this.faceDraftAngleEdit,
                this.flatLabel3,
                this.faceOutwardCheckBox,
                this.faceDraftNameEdit,
                this.flatLabel4});
   }

    /// <summary>
    /// The angle edit reads and writes the page mediator's draft angle, so editing the control
    /// changes that parameter. Values are passed on unchanged.
    /// </summary>
    [JavaFlags(32), InnerAttribute()]
    public class DraftAngleDecorator : EquationDecorator
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private DraftPage page;
        public override IParameter getParameter()
        {
            return this.page.mediator.getDraftAngle();
        }
        public override void setParameterValue(Object value)
        {
            this.page.mediator.setDraftAngle(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(0)]
        public DraftAngleDecorator(DraftPage page, IEngineeringWorkspaceEditor dummy0, MeasurementEdit dummy1)
            : base(dummy0, dummy1)
        {
            this.page = page;
        }
    }

    [JavaFlags(32), InnerAttribute()]
    public class DraftPageHelper : PageHelper
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private DraftPage page;
        /// <summary>
        /// The plane, faces, name, angle and check box are reloaded from the mediator, then the OK
        /// state is rechecked.
        /// </summary>
        public override void updatePageHelper(Object argument)
        {
            bool noNeutralPlane = true;
            // When the mediator is no longer active, the dialog is cancelled and no control is
            // touched.
            if (!((Mediator)this.page.mediator).isActive())
            {
                this.processCancel(getDialog());
                return;
            }

            this.page.setFaceDraftNeutralPlane(this.page.mediator.getPlaneSelection());
            this.page.setFaceDraftEntries(this.page.mediator.getFaceDraftEntries());

            this.page.faceDraftNameEdit.setText(this.page.mediator.getName());
            this.page.faceDraftAngleEdit.setValue(this.page.mediator.getDraftAngle().getValue());
            // This undoes the XOR applied in onClickReverseForPlaneBased.
            this.page.faceOutwardCheckBox.setChecked((this.page.mediator.isDraftReversed()) ^ noNeutralPlane);

            // page.helper is this same helper once initMediator has run.
            this.page.helper.checkDialogOk();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(0)]
        public DraftPageHelper(DraftPage page, UserControl dummy0, Mediator dummy1)
            : base(dummy0, dummy1)
        {
            this.page = page;
        }
    }
}
}
