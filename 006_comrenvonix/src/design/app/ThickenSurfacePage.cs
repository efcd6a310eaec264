/*
 * Drives the property page for thickening a surface: a surface list, a thickness edit, three
 * direction toggles and a name field, all bound to the thicken mediator taken from the owner's
 * context. The constructor has a fixed order: controls are built first, then the mediator,
 * thickness decorator and helper are created, the list is seeded from the mediator's current
 * surface, and icons and a default name are applied before the helper's first refresh.
 * ThickenPageHelper makes each refresh, reading mediator state back into the controls or
 * cancelling the dialog once the mediator is inactive. Button clicks and name edits write straight
 * into the mediator, and customizePage widens the caption column whenever a handle is created.
 */
using System;
namespace com.renvonix.design.app
{
	
	public class ThickenSurfacePage:com.renvonix.ui.StandardPage
	{
		private float DPI_NORMAL_FONT = 96f;
		/// <summary>
		/// Binds thicknessEdit to the mediator's thickness parameter; populate resets it so the
		/// edit shows the mediator's current value.
		/// </summary>
		private com.renvonix.engineering.ui.EquationDecorator thicknessDecorator;
		private com.renvonix.design.client.ThickenSurfaceMediator mediator;
		private com.renvonix.ui.PageHelper helper;
		
		/// <summary>
		/// Supplies the context, the adapter selector for list items and the parent used when the
		/// page is shown in a dialog.
		/// </summary>
		private DesignEditor owner;
		
		private com.renvonix.ui.FlatLabel surfaceLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.IconListBox surfaceList = new com.renvonix.ui.IconListBox();
		private com.renvonix.engineering.ui.DistanceEdit thicknessEdit = new com.renvonix.engineering.ui.DistanceEdit();
		private com.renvonix.ui.FlatLabel nameLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatEdit labelEdit = new com.renvonix.ui.FlatEdit();
		private com.renvonix.ui.FlatLabel thicknessLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel thicknessDirection = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.CheckBoxButton forwardDirectionButton = new com.renvonix.ui.CheckBoxButton();
		private com.renvonix.ui.CheckBoxButton reverseDirectionButton = new com.renvonix.ui.CheckBoxButton();
		private com.renvonix.ui.CheckBoxButton bothsSidesButton = new com.renvonix.ui.CheckBoxButton();

		/// <summary>
		/// Any thickness input is routed through the mediator rather than held by the page.
		/// </summary>
		public ThickenSurfacePage(com.renvonix.design.app.DesignEditor owner):base()
		{
			this.owner = owner;
			
			thicknessEdit.setContext(owner.getContext());

			initializeComponent();
			
			// Must run before setSurfaceList, which dereferences both mediator and helper.
			this.initMediator();
			// Shows whatever surface the mediator already holds; a null surface leaves the list
			// empty.
			this.setSurfaceList(mediator.getSurfaceInstance());
			
			this.initUISchema();
			
			setHelpID("Thicken_Surface");
			
			// A null argument skips the selection branch, so this only populates the controls and
			// rechecks OK, or cancels if the mediator is already inactive.
			helper.updatePageHelper(null);

		}
		
		public override void showPage()
		{
			// Layout stays suspended while the helper refreshes and the page is placed in its
			// dialog, then resumes once.
			suspendLayout();
			helper.updatePageHelper(null);
			com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper);
			resumeLayout();
		}

        [com.ms.vjsharp.cor.JavaFlags(4)]
		override public void onCreateHandle(com.ms.wfc.core.Event event_Src)
		{
			base.onCreateHandle(event_Src);
			// Runs after the base handler on every handle creation, so the column layout is
			// recomputed each time.
			customizePage();
		}
		
		/// <summary>
		/// Reads and writes go through the enclosing page's mediator, so edits to the thickness
		/// field change the mediator's parameter directly.
		/// </summary>
		public class ThicknessDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			private ThickenSurfacePage page;
            
			override public com.renvonix.parametrics.IParameter getParameter()
			{
				return page.mediator.getThickness();
			}
			
			override public void  setParameterValue(object value)
			{
				page.mediator.setThickness(value);
			}
			public ThicknessDecorator(ThickenSurfacePage enclosingInstance,com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0,com.renvonix.engineering.ui.MeasurementEdit dummy1):base(dummy0, dummy1)
			{
				this.page = enclosingInstance;
			}
		}
		
		public class ThickenPageHelper : com.renvonix.ui.PageHelper
		{
			private ThickenSurfacePage page;
			
			override public void  updatePageHelper(object argument)
			{
                // An inactive mediator means the operation has ended, so the dialog is cancelled
                // instead of being refreshed from stale state.
                if (!page.mediator.isActive())
				{
                    processCancel(getDialog());
				}
                else
                {
					if (argument is com.renvonix.utils.Selection)
					{
						com.renvonix.utils.Selection selection = (com.renvonix.utils.Selection) argument;
						// Only a non-empty selection re-reads the surface; an empty selection
						// leaves the list as it is.
						if (selection.getSelectedElements().size() != 0)
						{
							page.setSurfaceList(page.mediator.getSurfaceInstance());
						}
					}
					
					// Runs for every refresh, whether or not the argument was a selection.
					page.populate();
					
					//set OK button to proper state
					page.helper.checkDialogOk();
					
				}
			}
			public ThickenPageHelper(ThickenSurfacePage enclosingInstance,com.ms.wfc.ui.UserControl dummy0,com.renvonix.utils.Mediator dummy1):base(dummy0, dummy1)
			{
				this.page = enclosingInstance;
			}
		}
		
		/// <summary>
		/// The vertical scale factor of the page's font: its text height over the 13 pixels of the
		/// base font size the pages are laid out for.
		/// </summary>
		private float getScaleY()
		{
			// A 16-pixel-high "X", for example, gives 16 / 13, about 1.23.
			return com.renvonix.ui.GraphicsHelper.getTextSize(this, "X").y / 13f;
		}
		
		/// <summary>
		/// Captions are measured in the bold font and the normal font is restored afterwards.
		/// </summary>
		private void  customizePage()
		{
			int offset = 6;
			
			setFont(com.renvonix.ui.StandardPage.BOLD_FONT);
			
			com.ms.wfc.ui.Point point1 = com.renvonix.ui.GraphicsHelper.getTextSize(this, com.renvonix.executive.locale.LString.getLocalizedString("DLG_THICKEN_THICKNESS"));
			com.ms.wfc.ui.Point point2 = com.renvonix.ui.GraphicsHelper.getTextSize(this, com.renvonix.executive.locale.LString.getLocalizedString("DLG_TRIM_MODEL_SURAFCE"));
			com.ms.wfc.ui.Point point3 = com.renvonix.ui.GraphicsHelper.getTextSize(this, com.renvonix.executive.locale.LString.getLocalizedString("DLG_TRIM_MODEL_LABEL"));
			com.ms.wfc.ui.Point point4 = com.renvonix.ui.GraphicsHelper.getTextSize(this, com.renvonix.executive.locale.LString.getLocalizedString("DLG_THICKEN_THICKNESS_DIRECTION"));
			
			setFont(com.renvonix.ui.StandardPage.NORMAL_FONT);
			
			// The caption column is as wide as the widest caption, but never below 64 pixels.
			int larger = System.Math.Max(System.Math.Max(System.Math.Max(System.Math.Max(point1.x, point2.x), point3.x), point4.x), 64);
			int shifter = larger + offset;
			
			// With a widest caption of 80, shifter is 86 and the page is 80 + 144 + 18 = 242 wide.
			setWidth(larger + 144 + 3 * offset);
			
			surfaceLabel.setWidth(larger);
			surfaceList.setLocation(new com.ms.wfc.ui.Point(shifter, surfaceList.getLocation().y));
			// The scale factor is added to a base of 20, so 1.23 gives a height of about 21
			// pixels.
			surfaceList.setSize(new com.ms.wfc.ui.Point(144, com.ms.vjsharp.util.Utilities.floatToInt(20 + getScaleY())));
			
			thicknessLabel.setWidth(larger);
			thicknessEdit.setLocation(new com.ms.wfc.ui.Point(shifter, thicknessEdit.getLocation().y));
			
			nameLabel.setWidth(larger);
			labelEdit.setLocation(new com.ms.wfc.ui.Point(shifter, labelEdit.getLocation().y));
			
			thicknessDirection.setWidth(larger);
			forwardDirectionButton.setLocation(new com.ms.wfc.ui.Point(shifter, forwardDirectionButton.getLocation().y));
			// Each toggle starts 12 pixels past the end of the previous one; with 24-wide buttons
			// and shifter 86 they land at 86, 122 and 158.
			shifter += forwardDirectionButton.getWidth() + 2 * offset;
			reverseDirectionButton.setLocation(new com.ms.wfc.ui.Point(shifter, reverseDirectionButton.getLocation().y));
			shifter += reverseDirectionButton.getWidth() + 2 * offset;
			bothsSidesButton.setLocation(new com.ms.wfc.ui.Point(shifter, bothsSidesButton.getLocation().y));
		}
		private void  initMediator()
		{
			mediator = owner.getContext().getThickenSurfaceMediator();
			thicknessDecorator = new com.renvonix.design.app.ThickenSurfacePage.ThicknessDecorator(this, owner, thicknessEdit);
			// The helper is bound to this page as its control and to the mediator it watches.
			helper = new com.renvonix.design.app.ThickenSurfacePage.ThickenPageHelper(this, this, mediator);
		}
		
		private void  setSurfaceList(com.renvonix.design.client.SurfaceInstance surfaceInstance)
		{
			// The list holds at most one surface, which is replaced on each call.
			surfaceList.removeAll();
			if (surfaceInstance != null)
			{
				com.renvonix.utils.IAdapter surfaceAdapter = owner.getAdapterSelector().forceAdapter(surfaceInstance);
				surfaceList.addItem(surfaceAdapter);
				// Keeps the mediator's surface matched to the single list item.
				mediator.setSurface(surfaceInstance);
			}
			// Rechecked even for a null surface, so OK reflects an empty list too.
			helper.checkDialogOk();
		}

		private void  onDirectionButtonClick(System.Object sender, com.ms.wfc.core.Event e)
		{
			// Forward clears both the both-sides and reversed flags. Reverse sets reversed and
			// one-side, so it does not stay combined with both-sides in the mediator.
			if (sender == forwardDirectionButton)
			{
				mediator.setOneSide(true);
				mediator.setReversed(false);
			}
			else if (sender == reverseDirectionButton)
			{
				mediator.setOneSide(true);
				mediator.setReversed(true);
			}
			else if (sender == bothsSidesButton)
			{
				mediator.setOneSide(false);
				mediator.setReversed(false);
			}
			// The toggles are redrawn from the mediator's state read back after the change, not
			// from the button that was clicked.
			setDirectionButtons(mediator.isBothSides(), mediator.isReversed());
		}
		
		/// <summary>
		/// Reverse wins over both-sides, and exactly one toggle ends up checked; reverse true with
		/// bothSides true checks only the reverse button.
		/// </summary>
		private void  setDirectionButtons(bool bothSides, bool reverse)
		{
			if (reverse)
			{
				forwardDirectionButton.setChecked(false);
				reverseDirectionButton.setChecked(true);
				bothsSidesButton.setChecked(false);
			}
			else if (bothSides)
			{
				forwardDirectionButton.setChecked(false);
				reverseDirectionButton.setChecked(false);
				bothsSidesButton.setChecked(true);
			}
			else
			{
				forwardDirectionButton.setChecked(true);
				reverseDirectionButton.setChecked(false);
				bothsSidesButton.setChecked(false);
			}
		}
		
		/// <summary>
		/// Wired to both the clear-all and remove-items events, so the list and mediator are
		/// emptied together and neither keeps a surface the other lacks.
		/// </summary>
		private void  onClearAllItems(System.Object sender, com.ms.wfc.core.Event event_Src)
		{
			surfaceList.removeAll();
			mediator.removeAll();
		}
		
		private void  onTextChangeForName(System.Object sender, com.ms.wfc.core.Event event_Src)
		{
			// Each text change writes the whole edit text as the name, holding the mediator's
			// monitor for the write.
			lock(mediator)
			{
				mediator.setName(labelEdit.getText());
			}
		}
		
		/// <summary>
		/// Called by the helper on every refresh to pull thickness, direction and name from the
		/// mediator.
		/// </summary>
		private void  populate()
		{
			thicknessDecorator.resetValue();
			setDirectionButtons(mediator.isBothSides(), mediator.isReversed());
			labelEdit.setText(mediator.getName());
		}
		
		private void  initUISchema()
		{
			com.ms.wfc.ui.ImageList imageList = com.renvonix.executive.locale.LImageList.getLocalizedImageList("THICKEN_ICONS");
			forwardDirectionButton.setImageList(imageList);
			reverseDirectionButton.setImageList(imageList);
			bothsSidesButton.setImageList(imageList);
			
			forwardDirectionButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("THICKEN_ICON_FORWARD"));
			forwardDirectionButton.setToolTip(com.renvonix.executive.locale.LString.getLocalizedString("DLG_THICKEN_FORWARD"));
			reverseDirectionButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("THICKEN_ICON_REVERSE"));
			reverseDirectionButton.setToolTip(com.renvonix.executive.locale.LString.getLocalizedString("DLG_THICKEN_REVERSE"));
			bothsSidesButton.setImageIndex(com.renvonix.executive.locale.LInteger.getLocalizedInteger("THICKEN_ICON_BOTHSIDES"));
			bothsSidesButton.setToolTip(com.renvonix.executive.locale.LString.getLocalizedString("DLG_THICKEN_BOTHSIDES"));
			
			nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DimplePage_12"));
			System.String name = mediator.getName();
			// A null or empty name gets an indexed default built from the localized thicken
			// caption before the edit shows it.
			if (name == null || name.Length == 0)
			{
				mediator.setName(mediator.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("Thicken_Surface")));
			}
			labelEdit.setText(mediator.getName());
			
			// Pairs each control with its caption label.
			surfaceList.setCaptionLabel(surfaceLabel);
			labelEdit.setCaptionLabel(nameLabel);
			thicknessEdit.setCaptionLabel(thicknessLabel);
		}
		
		/// <summary>
		/// Fixed positions for a 5 by 13 base font; customizePage later moves the right-hand column
		/// to fit the measured captions, and tab indexes run 0 to 9 from top to bottom.
		/// </summary>
		private void  initializeComponent()
		{
			
			setSize(new com.ms.wfc.ui.Point(219, 114));
			setText(com.renvonix.executive.locale.LString.getLocalizedString("Thicken_Surface"));
			setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));

			surfaceLabel.setLocation(new com.ms.wfc.ui.Point(6, 6));
			surfaceLabel.setSize(new com.ms.wfc.ui.Point(56, 16));
			surfaceLabel.setTabIndex(0);
			surfaceLabel.setTabStop(false);
			surfaceLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_TRIM_MODEL_SURAFCE"));
			
			surfaceList.setLocation(new com.ms.wfc.ui.Point(74, 4));
			surfaceList.setSize(new com.ms.wfc.ui.Point(144, 23));
			surfaceList.setTabIndex(1);
			surfaceList.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			surfaceList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onClearAllItems));
			surfaceList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onClearAllItems));
			
			thicknessLabel.setLocation(new com.ms.wfc.ui.Point(6, 36));
			thicknessLabel.setSize(new com.ms.wfc.ui.Point(66, 16));
			thicknessLabel.setTabIndex(2);
			thicknessLabel.setTabStop(false);
			thicknessLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_THICKEN_THICKNESS"));
			
			thicknessEdit.setLocation(new com.ms.wfc.ui.Point(74, 34));
			thicknessEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			thicknessEdit.setTabIndex(3);
			thicknessEdit.setTabStop(true);
			
			nameLabel.setLocation(new com.ms.wfc.ui.Point(6, 96));
			nameLabel.setSize(new com.ms.wfc.ui.Point(40, 16));
			nameLabel.setTabIndex(8);
			nameLabel.setTabStop(false);
			nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_TRIM_MODEL_LABEL"));

			labelEdit.setLocation(new com.ms.wfc.ui.Point(74, 92));
			labelEdit.setSize(new com.ms.wfc.ui.Point(144, 20));
			labelEdit.setTabIndex(9);
			labelEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.onTextChangeForName));
			
			thicknessDirection.setLocation(new com.ms.wfc.ui.Point(6, 68));
			thicknessDirection.setSize(new com.ms.wfc.ui.Point(64, 15));
			thicknessDirection.setTabIndex(4);
			thicknessDirection.setTabStop(false);
			thicknessDirection.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_THICKEN_THICKNESS_DIRECTION"));

			forwardDirectionButton.setLocation(new com.ms.wfc.ui.Point(74, 62));
			forwardDirectionButton.setSize(new com.ms.wfc.ui.Point(24, 24));
			forwardDirectionButton.setTabIndex(5);
			forwardDirectionButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onDirectionButtonClick));

			reverseDirectionButton.setLocation(new com.ms.wfc.ui.Point(114, 62));
			reverseDirectionButton.setSize(new com.ms.wfc.ui.Point(24, 24));
			reverseDirectionButton.setTabIndex(6);
			reverseDirectionButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onDirectionButtonClick));

			bothsSidesButton.setLocation(new com.ms.wfc.ui.Point(151, 62));
			bothsSidesButton.setSize(new com.ms.wfc.ui.Point(24, 24));
			bothsSidesButton.setTabIndex(7);
			bothsSidesButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onDirectionButtonClick));
			
			// Registers every control created above with the page.
			setNewControls(new com.ms.wfc.ui.Control[]{thicknessLabel, thicknessEdit, thicknessDirection, forwardDirectionButton, reverseDirectionButton, bothsSidesButton, nameLabel, labelEdit, surfaceList, surfaceLabel});
		}
	}
}
