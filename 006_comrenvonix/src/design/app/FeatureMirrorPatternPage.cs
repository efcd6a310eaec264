/*
 * Builds the dialog page for a mirror pattern feature and keeps it in step with a
 * FeatureMirrorPatternMediator taken from the owner's context. User actions flow one way: focus
 * changes set the mediator's interest area, and list edits, the checkbox and the name box call
 * mediator setters. State flows back through PageHelperAnonymousInnerClass, whose updatePageHelper
 * either cancels the dialog when the mediator is inactive or rewrites the name box and every list
 * and label from mediator state. The insideChange flag, shared by the edit handlers and
 * setNameEdit, stops that refresh from overwriting the name text while it is being pushed to the
 * mediator.
 */
using System;
using java.lang;
using com.renvonix.ui;
using com.renvonix.server;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using System.Runtime.CompilerServices;
using com.renvonix.client;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using System.ComponentModel;
using com.ms.wfc.util;
using com.ms.vjsharp.cor;
using com.renvonix.design.client;
using com.fenvovio.jgl;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for FeatureMirrorPatternPage.
	/// </summary>
	public class FeatureMirrorPatternPage : StandardPage
	{
		/// <summary>
		/// Source and target of all page state; the helper reads it through its outer reference
		/// rather than holding its own copy.
		/// </summary>
		private FeatureMirrorPatternMediator mediator;
		private PageHelper helper;
		private DesignEditor owner;
		/// <summary>
		/// True only while this page is pushing a value into the mediator; setNameEdit skips
		/// writing the text box then, so a refresh triggered by setName does not write back into
		/// nameEdit during the edit.
		/// </summary>
		private bool insideChange = false;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatLabel featureLabel = new FlatLabel();
		private FlatLabel planeLabel = new FlatLabel();
		private IconListBox featureList = new IconListBox();
		private IconListBox mirrorPlaneList = new IconListBox();
		private FlatLabel label1 = new FlatLabel();
		private FlatEdit nameEdit = new FlatEdit();


		private FlatCheckBox patternGeometryCheckBox = new FlatCheckBox();

		public FeatureMirrorPatternPage(DesignEditor owner) : base()
		{
			setLocalizationMode(2);

			this.owner = owner;

			// Required for Win Form Designer support
			initForm();

			// The helper created here is what showPage and the mediator's notifications use, so it
			// must exist before showPage is ever called.
			initMediator();
			initUIScheme();

			setHelpID("Feature_Mirror");

			setLayout(0);
		}

		public override void showPage()
		{
			// Fills every control from mediator state before the dialog appears; the null argument
			// is never read by updatePageHelper.
			helper.updatePageHelper(null);

			// An absent or empty name is replaced by an indexed form of a localized default, so
			// the page never opens with a blank name; nameEdit itself is filled later by the
			// helper's refresh.
			if (mediator.getName() == null || mediator.getName() == "")
			{
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_FeatureMirrorPatternPage_540")));
			}

			PageHelper.showPageInDialog(owner, this, helper);
		}
		

		/// <summary>
		/// Only these three controls change the interest area; focus on the name box leaves it as
		/// it was. The feature and geometry constants come from FeaturePatternMediator, the plane
		/// constant from FeatureMirrorPatternMediator.
		/// </summary>
		public override void childGotFocus(Control child)
		{

			if (child == featureList)
			{
				mediator.setCurrentInterestArea(FeaturePatternMediator.FEATURE);
			}
			if (child == mirrorPlaneList)
			{
				mediator.setCurrentInterestArea(FeatureMirrorPatternMediator.MIRROR_PLANE);
			}
			if(child == patternGeometryCheckBox)
			{
				mediator.setCurrentInterestArea(FeaturePatternMediator.PATTERN_GEOMETRY);
			}
		}

		private void initMediator()
		{
			mediator = owner.getContext().getFeatureMirrorPatternMediator();

			// Mediator will notify us of any changes that affect the GUI
			helper = new PageHelperAnonymousInnerClass(this, this, mediator);
		}

		private void initUIScheme()
		{ 
			// need this for keyboard navigation
			nameEdit.setCaptionLabel(label1);
			featureList.setCaptionLabel(featureLabel);
			mirrorPlaneList.setCaptionLabel(planeLabel);

			mirrorPlaneList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			featureList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
		}

		private void onClearAllItems(Object sender, Event  e)
		{
			mediator.removeAll();
		}

		private void onRemoveItems(Object sender, Event  e)
		{
			// Hands the mediator, through selectAll, the underlying sources of the items the
			// feature list reports as unselected; getAllSources unwraps the adapters that
			// setFeatureList put in the list.
			mediator.selectAll(AdapterSelector.getAllSources(featureList.getUnselectedItems()));
		}

		private void onSelectItems(Object sender, Event  e)
		{
			// Runs when the feature list gains focus, and sends the mediator the same set as
			// onRemoveItems.
			mediator.selectAll(AdapterSelector.getAllSources(featureList.getUnselectedItems()));
		}

		private void  onClearPlaneList(Object sender, Event  e)
		{
			mediator.clearMirrorPlane();
		}

		private void onTextChangeForName(Object sender, Event  e)
		{
			// The flag is set and cleared inside one lock on the mediator, so setName runs with
			// setNameEdit suppressed and other code locking the same mediator cannot interleave.
			lock (mediator)
			{
				insideChange = true;
				mediator.setName(nameEdit.Text);
				insideChange = false;
			}
		}

		private void onPatternGeometryCheckChanged(object source, Event e)
		{
			insideChange = true;
			// The new state is read from the event source, which is the checkbox wired in
			// initForm.
			mediator.setPatternGeometry(((FlatCheckBox)source).Checked);
			insideChange = false;
		}
 
		/// <summary>
		/// Interest-area fonts and the checkbox are refreshed on every call, the feature list only
		/// when the mediator reports featuresChanged, and the plane list is rebuilt every time.
		/// </summary>
		private void setAll()

		{
			setInterestArea();
			patternGeometryCheckBox.Checked = mediator.getPatternGeometry();
			setFeatureList();
			setMirrorPlane();
		}

		private void setFeatureList()
		{
			// With no change the existing items and their selection are kept, instead of clearing
			// and refilling the list.
			if (mediator.featuresChanged())
			{
				Sequence features = mediator.getFeatures();
				featureList.removeAll();
				// Each feature is wrapped by forceAdapter before it goes in the list, so list
				// items are adapters and must be unwrapped again before reaching the mediator.
				ForwardIterator it = features.start();
				while (!it.atEnd())
				{
					featureList.addItem((owner.getAdapterSelector().forceAdapter(it.get())));
					it.advance();
				}
			}
		}

		private void setInterestArea()
		{
			InterestArea i = mediator.getCurrentInterestArea();

			// Bold marks the label of the current interest area; PATTERN_GEOMETRY has no label, so
			// while it is current both labels show the normal font.
			featureLabel.Font = !FeaturePatternMediator.FEATURE.Equals(i) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT;

			planeLabel.Font = !FeatureMirrorPatternMediator.MIRROR_PLANE.Equals(i) ? StandardPage.NORMAL_FONT : StandardPage.BOLD_FONT;
		}

		private void setMirrorPlane()
		{
			// The plane list holds at most one entry: the display text of the mirror selection's
			// adapter, or nothing when the selection is null.
			mirrorPlaneList.removeAll();
			Object source = mediator.getMirrorSelection();
			if (source != null)
			{
				mirrorPlaneList.addItem(owner.getAdapterSelector().getAdapter(source).getText());
			}
		}

		/// <summary>
		/// Called from the helper on every refresh; during onTextChangeForName it leaves the text
		/// alone so the typed text is not replaced.
		/// </summary>
		private void  setNameEdit( String name)
		{
			if (!insideChange)
			{
				nameEdit.Text = name;
			}
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Win Form Designer support.  
		/// Do not alter it with the code editor.
		/// </summary>
		private void  initForm()
		{
			this.Size = new Point(280, 134);
			this.Text = LString.getLocalizedString("Feature_Mirror");
			this.featureLabel.ControlID = "featureLabel";
			this.featureLabel.Location = new Point(8, 2);
			this.featureLabel.Size = new Point(136, 16);
			this.featureLabel.TabIndex = 0;
			this.featureLabel.TabStop = false;
			this.featureLabel.Text = LString.getLocalizedString("DLG_FeatureMirrorPatternPage_542");
			this.featureLabel.TextAlign = ContentAlignment.MIDDLE_LEFT;
			this.featureList.ControlID = "featureList";
			this.featureList.Location = new Point(8, 22);
			this.featureList.Size = new Point(264, 74);
			this.featureList.TabIndex = 1;
			this.featureList.Text = "";
			this.featureList.setUseTabStops(true);
			// Handlers are bound by their method name strings, so renaming any handler method
			// requires changing its string here too.
			this.featureList.addOnGotFocus(new com.ms.wfc.core.EventHandler(this, "onSelectItems"));
			this.featureList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			this.featureList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			this.patternGeometryCheckBox.ControlID = "patternGeometryCheckBox";
			this.patternGeometryCheckBox.Location = new Point(164, 0);
			this.patternGeometryCheckBox.Size = new Point(115, 22);
			this.patternGeometryCheckBox.TabIndex = 2;
			this.patternGeometryCheckBox.Text = LString.getLocalizedString("RENVONIX_MIRROR_GEOMETRY");
			this.patternGeometryCheckBox.Checked = true;
			this.patternGeometryCheckBox.setThreeState(false);
			this.patternGeometryCheckBox.setCheckState(CheckState.UNCHECKED);
			// The mediator is driven from the click event, not from a checked-changed event, so
			// setAll assigning Checked goes through this handler only if the control raises a
			// click for it.
			this.patternGeometryCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPatternGeometryCheckChanged"));
			this.planeLabel.ControlID = "planeLabel";
			this.planeLabel.Location = new Point(8, 92);
			this.planeLabel.Size = new Point(80, 16);
			this.planeLabel.TabIndex = 3;
			this.planeLabel.TabStop = false;
			this.planeLabel.Text = LString.getLocalizedString("DLG_FeatureMirrorPatternPage_543");
			this.planeLabel.TextAlign = ContentAlignment.MIDDLE_LEFT;
			this.mirrorPlaneList.ControlID = "mirrorPlaneList";
			this.mirrorPlaneList.Location = new Point(88, 92);
			this.mirrorPlaneList.Size = new Point(184, 28);
			this.mirrorPlaneList.TabIndex = 4;
			this.mirrorPlaneList.Text = "";
			this.mirrorPlaneList.setUseTabStops(true);
			// Removing or clearing the plane entry both call onClearPlaneList, which clears the
			// mediator's mirror plane, since the list never holds more than one item.
			this.mirrorPlaneList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onClearPlaneList"));
			this.mirrorPlaneList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearPlaneList"));
			this.label1.ControlID = "label1";
			this.label1.Location = new Point(8, 116);
			this.label1.Size = new Point(68, 16);
			this.label1.TabIndex = 5;
			this.label1.TabStop = false;
			this.label1.Text = LString.getLocalizedString("DLG_ChamferDDPage_344");
			this.label1.TextAlign = ContentAlignment.MIDDLE_LEFT;
			this.nameEdit.ControlID = "nameEdit";
			this.nameEdit.Location = new Point(88, 114);
			this.nameEdit.Size = new Point(184, 20);
			this.nameEdit.TabIndex = 6;
			this.nameEdit.Text = "";
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
			this.setNewControls(new Control[] {
												  this.nameEdit,
												  this.patternGeometryCheckBox,
												  this.label1,
												  this.featureLabel,
												  this.featureList,
												  this.planeLabel,
												  this.mirrorPlaneList});
		}
		#endregion
		[Inner]
		[JavaFlags(32)]
		public class PageHelperAnonymousInnerClass : PageHelper
		{
			
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never )]
			[JavaFlags(32770)]
			private FeatureMirrorPatternPage fotOuter;

			public override void updatePageHelper(Object argument)
			{
				// When the mediator is no longer active the dialog is cancelled instead of
				// refreshed.
				if (!fotOuter.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					// The name is synced first, then setAll refreshes the remaining controls, and
					// checkDialogOk runs against the refreshed state.
					fotOuter.setNameEdit(fotOuter.mediator.getName());
					fotOuter.setAll();
					checkDialogOk();
				}
			}


			/// <summary>
			/// dummy0 and dummy1 go straight to the PageHelper base; the outer page is stored
			/// before the null check, so a null enclosing instance still throws.
			/// </summary>
			public PageHelperAnonymousInnerClass(FeatureMirrorPatternPage enclosingInstance, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1)
			{
				this.fotOuter = enclosingInstance;
				if (enclosingInstance == null)
				{
                    throw new java.lang.NullPointerException();
				}
			}
		}
	}
}
