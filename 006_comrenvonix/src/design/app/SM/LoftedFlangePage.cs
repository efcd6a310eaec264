/*
 * Dialog page that edits a lofted flange through the shared lofted flange mediator. Its controls
 * are a plane list, a reverse-thickness check box, a k-factor edit with an equation decorator, a
 * name edit, a row of transition-type buttons and a dimension panel for the active transition
 * type. The constructor builds the transition map, then the controls (the buttons need the map),
 * then the mediator and helper, then fills the controls from the mediator. Control events write
 * straight into the mediator, and the helper's updatePageHelper refills the page, or cancels the
 * dialog once the mediator is no longer active. The dimension panel is replaced only when the
 * active transition type changes.
 */
using System;
using com.renvonix.engineering.ui;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.SM;


using com.renvonix.parametrics;
using com.renvonix.ui.directX;
using com.renvonix.ui;
using com.fenvovio.jgl;
using com.renvonix.utils;

using com.renvonix.executive.locale;
namespace com.renvonix.design.app.SM
{
	
	public class LoftedFlangePage:StandardPage
	{
		
		/// <summary>
		/// Gives one consort per transition type, used both to build the type buttons and to pick
		/// the dimension panel.
		/// </summary>
		private LoftedTransitionMap transitionMap;
		
		
		/// <summary>
		/// The consort behind the current dimension panel; its type is compared with the mediator's
		/// to decide whether to rebuild.
		/// </summary>
		private LoftedTransitionPreviewConsort consort;
		
		/// <summary>
		/// One TransitionTypeButton per transition type, in the map's enumeration order.
		/// </summary>
		private Sequence typeButtons;
		
		
		private InterestArea lastSetInterestArea;
		
		private readonly int imageWidth = 616;
		private readonly int imageHeight = 326;
		private readonly int borderWidth = 0;
		
		private DesignEditor owner;
		private LoftedFlangeMediator mediator;
		private PageHelper helper;
		public LoftedFlangePage(DesignEditor editor)
		{	
			setLocalizationMode(2);
			// Must exist before InitializeComponent, which builds the type buttons from it.
			transitionMap = new LoftedTransitionMap(editor.getContext());
			InitializeComponent();
			owner = editor;
			DesignContext dContext = owner.getContext();
			kFactorEdit.setContext(dContext);
			// The mediator and the k-factor decorator must be set up before populate reads from
			// them.
			initMediator();
			populate();
		}
		
		public override void  showPage()
		{
			initResources();
			
			PageHelper.showPageInDialog(owner, this, helper, 3); 
			// Passing null here fills the page from the mediator and checks the OK state, or
			// cancels if the mediator is inactive.
			helper.updatePageHelper(null);
		}
		
		private void  initMediator()
		{
			mediator = owner.getContext().getLoftedFlangeMediator();
			mediator.updateTransition();
			helper = new LoftedFlangePageHelper(this, this, mediator);
			kFactorEquationDecorator = new KFactorEquationDecorator(this, owner, kFactorEdit);
			kFactorEquationDecorator.setControlID("kFactorEquationDecorator");
		}
		
		private void  initResources()
		{
			planeList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			com.ms.wfc.ui.ImageList imageList = LImageList.getLocalizedImageList("FLANGE_ICONS");
			int flange_restore_value = LInteger.getLocalizedInteger("FLANGE_RESTORE_VALUE");
			this.setText(LString.getLocalizedString("LOFTED_FLANGE"));
			this.setHelpID("LOFTED_FLANGE");
			dimensionsGroupBox.setText(LString.getLocalizedString("LF_TRANSITION"));
			reverseThickCheckBox.setText(LString.getLocalizedString("LF_REVERSE_THICKNESS"));
			planeLabel.setText(LString.getLocalizedString("LF_PRIMARY_PLANE"));
			thicknessLabel.setText(LString.getLocalizedString("LF_THICKNESS_DIRECTION"));
			kFactorLabel.setText(LString.getLocalizedString("LF_KF"));
			label1.setText(LString.getLocalizedString("LF_LABEL"));
			
			System.String opName = mediator.getName();
			// A null or empty name is replaced by an indexed form of the localized default name.
			if (opName == null || opName.Length == 0)
			{
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("LOFTED_FLANGE")));
			}
		}
		
		
		private void  initUIScheme()
		{
		}
		
		private void  populate()
		{
			bool usePointedCone = true;
			kFactorEquationDecorator.resetValue();
			planeList.beginUpdate();
			// The list is replaced only when a base plane exists; otherwise its earlier items
			// stay.
			if (mediator.getBasePlaneInstance() != null)
			{
				planeList.removeAll();
				planeList.addItem(owner.getAdapterSelector().getAdapter(mediator.getBasePlaneInstance()));
			}
			planeList.endUpdate();
			
			nameEdit.setText(mediator.getName());
			
			// With usePointedCone true, true XOR true is false, so the box is enabled only when
			// isPointedCone returns false.
			reverseThickCheckBox.setEnabled(mediator.isPointedCone() ^ usePointedCone);
			reverseThickCheckBox.setChecked(mediator.getReverseThickness());
			
			updateTypeButtonState();
			
			updateDimensionEditPanel();
		}
		
		private void  updateTypeButtonState()
		{
			bool disable = true;
			java.lang.Integer activeType = mediator.getCurrentTransitionType();
			ForwardIterator i = typeButtons.start();
			while (!i.atEnd())
			{
				TransitionTypeButton current = (TransitionTypeButton)i.nextElement();
				// isEditing() XOR true enables every button only when isEditing returns false.
				current.setEnabled(mediator.isEditing() ^ disable);
				// Only the button whose type value equals the mediator's current type ends up
				// checked; all others are cleared.
				if (current.getTransitionType().Equals(activeType))
					current.setChecked(true);
				else
					current.setChecked(false);
			}
		}
		
		private void  updateDimensionEditPanel()
		{
			java.lang.Integer activeType = mediator.getCurrentTransitionType();
			// A new panel is built when none exists yet or the type changed; otherwise the
			// existing panel just refreshes its values.
			if (consort == null || !consort.getTransitionType().Equals(activeType))
			{
				// The old panel is taken out before the new one is added, so only one sits in the
				// group box.
				if (dimensionPanel != null && dimensionsGroupBox.contains(dimensionPanel))
				{
					dimensionsGroupBox.remove(dimensionPanel);
				}
				
				consort = transitionMap.getConsortForTransition(activeType);
				consort.setMediator(mediator.getTransitionMediator());
				dimensionPanel = new DimensionEditPanel(owner, consort.getBackGroundImage(), consort);
				dimensionPanel.setSize(new com.ms.wfc.ui.Point(616, 326));
				dimensionPanel.setLocation(new com.ms.wfc.ui.Point(1, 1));
				dimensionPanel.setBorderStyle(0);
				dimensionPanel.setTabIndex(5);
				dimensionPanel.setTabStop(true);
				dimensionsGroupBox.add(dimensionPanel);
			}
			else
			{
				dimensionPanel.populate();
			}
		}
		
		private void  onTypeButtonClick(System.Object sender, com.ms.wfc.core.Event e)
		{
			ForwardIterator i = typeButtons.start();
			while (!i.atEnd())
			{
				TransitionTypeButton current = (TransitionTypeButton)i.nextElement();
				// The match is by reference to the clicked control; only that button is checked
				// here, and clearing the others falls to updateTypeButtonState.
				if (current == sender)
				{
					current.setChecked(true);
					mediator.setCurrentTransitionType(current.getTransitionType());
					break;
				}
			}
		}
		
		private void  onNameEdit_Changed(System.Object sender, com.ms.wfc.core.Event e)
		{
			mediator.setName(nameEdit.getText());
		}
		
		private void  onClickReverseCheck(System.Object source, com.ms.wfc.core.Event event_Renamed)
		{
			mediator.setReverseThickness(reverseThickCheckBox.getChecked());
		}
		
		
		/// <summary>
		/// Focus on the plane list makes topology the mediator's interest area; focus on any other
		/// child resets it to unspecified.
		/// </summary>
		public override void  childGotFocus(com.ms.wfc.ui.Control child)
		{
			base.childGotFocus(child);
			lastSetInterestArea = com.renvonix.utils.Mediator.UNSPECIFIED;
			
			if (child == planeList)
			{
				lastSetInterestArea = LoftedFlangeMediator.SET_TOPOLOGY;
			}
			else
			{
				lastSetInterestArea = com.renvonix.utils.Mediator.UNSPECIFIED;
			}
			mediator.setCurrentInterestArea(lastSetInterestArea);
		}
		
		/// <summary>
		/// An image button that remembers the transition type it selects.
		/// </summary>
		private class TransitionTypeButton:FlatImageButton
		{
			private java.lang.Integer type;
			private LoftedFlangePage page;
			public TransitionTypeButton(LoftedFlangePage page, com.ms.wfc.ui.Image normalImage, com.ms.wfc.ui.Image hoverImage, com.ms.wfc.ui.Image pressedImage, com.ms.wfc.ui.Image disabledImage, java.lang.Integer transitionType):base(normalImage, hoverImage, pressedImage, disabledImage, false)
			{
				this.page = page;
				this.type = transitionType;
			}
			
			
			public virtual java.lang.Integer getTransitionType()
			{
				return this.type;
			}
		}
		
		
		private void  InitializeTransitionTypeButtons()
		{
			java.util.Enumeration transTypes = transitionMap.getAllTransitionTypes();
			typeButtons = new com.fenvovio.jgl.Array();
			int taborder = 0;
			typeButtonsLayoutPanel.setTabStop(true);
			typeButtonsLayoutPanel.setTabIndex(6);
			buttonsBackground.setLocation(new com.ms.wfc.ui.Point(1, 1));
			buttonsBackground.setTabStop(false);
			buttonsBackground.setSize(new com.ms.wfc.ui.Point(357, 85));
			buttonsBackground.setImage(LImage.getLocalizedImage("LOFTED_FLANGE_TYPES_BACKGROUND"));
			
			while (transTypes.hasMoreElements())
			{
				java.lang.Integer current = (java.lang.Integer) transTypes.nextElement();
				LoftedTransitionPreviewConsort consort = transitionMap.getConsortForTransition(current);
				com.ms.wfc.ui.Image normalImage = LImage.getLocalizedImage(consort.getActiveIconImage());
				com.ms.wfc.ui.Image hoverImage = LImage.getLocalizedImage(consort.getInactiveIconImage());
				com.ms.wfc.ui.Image pressedImage = LImage.getLocalizedImage(consort.getHoverIconImage());
				com.ms.wfc.ui.Image disabledImage = LImage.getLocalizedImage(consort.getDisabledIconImage());
				FlatImageButton btn = new TransitionTypeButton(this, hoverImage, pressedImage, normalImage, disabledImage, current);
				
				// Buttons sit at y 4, at x 50, 50*2+42 = 142 and 233 for the three known types;
				// any other type keeps its default location.
				if (consort.getTransitionType() == ILoftedFlangeOperation.TRANSITION_RECTANGLE_RECTANGLE)
				{
					btn.setLocation(new com.ms.wfc.ui.Point(50, 4));
				}
				else if (consort.getTransitionType() == ILoftedFlangeOperation.TRANSITION_RECTANGLE_CIRCLE)
				{
					btn.setLocation(new com.ms.wfc.ui.Point(50 * 2 + 42, 4));
				}
				else if (consort.getTransitionType() == ILoftedFlangeOperation.TRANSITION_CIRCLE_CIRCLE)
				{
					btn.setLocation(new com.ms.wfc.ui.Point(233, 4));
				}
				
				btn.setCheckButton(true);
				btn.setSize(new com.ms.wfc.ui.Point(76, 77));
				btn.setTabStop(true);
				// Tab indices count up from 0 in enumeration order.
				btn.setTabIndex(taborder++);
				btn.addOnClick(new com.ms.wfc.core.EventHandler(this, "onTypeButtonClick"));
				typeButtons.add(btn);
				typeButtonsLayoutPanel.add(btn);
			}
			
			// The background picture is added after the buttons.
			typeButtonsLayoutPanel.add(buttonsBackground);
		}
		
		/// <summary>
		/// Labels sit in a column at x 380 and their controls at x 495, in rows at y 2, 20, 40 and
		/// 64. The type buttons are built next, and then all controls are registered with the page.
		/// </summary>
		private void  InitializeComponent()
		{
			int leftLabelOffset = 380;
			int editWidth = 110;
			int pointOffset = 495;
			this.setSize(new com.ms.wfc.ui.Point(618, 413));
			
			typeButtonsLayoutPanel.setLocation(new com.ms.wfc.ui.Point(0, 0));
			typeButtonsLayoutPanel.setSize(new com.ms.wfc.ui.Point(357 + 1, 85 + 1));
			typeButtonsLayoutPanel.setTabIndex(6);
			typeButtonsLayoutPanel.setTabStop(true);
			typeButtonsLayoutPanel.setBorderStyle(1);
			
			dimensionsGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 85));
			dimensionsGroupBox.setSize(new com.ms.wfc.ui.Point(618, 328));
			dimensionsGroupBox.setBorderStyle(1);
			dimensionsGroupBox.setTabStop(true);
			dimensionsGroupBox.setTabIndex(5);
			
			planeLabel.setControlID("planeLabel");
			planeLabel.setLocation(new com.ms.wfc.ui.Point(leftLabelOffset, 2));
			planeLabel.setSize(new com.ms.wfc.ui.Point(100, 20));
			planeLabel.setTabStop(false);
			planeLabel.setTextAlign(4);
			
			planeList.setControlID("planeList");
			planeList.setLocation(new com.ms.wfc.ui.Point(pointOffset, 2));
			planeList.setSize(new com.ms.wfc.ui.Point(editWidth, 20));
			planeList.setTabStop(true);
			planeList.setTabIndex(1);
			
			thicknessLabel.setControlID("thicknessLabel");
			thicknessLabel.setLocation(new com.ms.wfc.ui.Point(leftLabelOffset, 20));
			thicknessLabel.setSize(new com.ms.wfc.ui.Point(100, 13));
			thicknessLabel.setTabStop(false);
			thicknessLabel.setTextAlign(4);
			
			reverseThickCheckBox.setControlID("reversetThickCheckBox");
			reverseThickCheckBox.setLocation(new com.ms.wfc.ui.Point(pointOffset, 20));
			reverseThickCheckBox.setSize(new com.ms.wfc.ui.Point(100 + 18, 20));
			reverseThickCheckBox.setTabStop(true);
			reverseThickCheckBox.setTabIndex(2);
			reverseThickCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickReverseCheck"));
			
			kFactorLabel.setControlID("kFactorLabel");
			kFactorLabel.setLocation(new com.ms.wfc.ui.Point(leftLabelOffset, 40));
			kFactorLabel.setSize(new com.ms.wfc.ui.Point(100, 13));
			kFactorLabel.setTabStop(false);
			kFactorLabel.setTextAlign(4);
			
			kFactorEdit.setControlID("kFactorEdit");
			kFactorEdit.setLocation(new com.ms.wfc.ui.Point(pointOffset, 40));
			kFactorEdit.setSize(new com.ms.wfc.ui.Point(editWidth, 20));
			kFactorEdit.setTabStop(true);
			kFactorEdit.setTabIndex(3);
			kFactorEdit.setSpinnerIncrement(0.1);
			
			label1.setControlID("label1");
			label1.setLocation(new com.ms.wfc.ui.Point(leftLabelOffset, 40 + 24));
			label1.setSize(new com.ms.wfc.ui.Point(100, 13));
			label1.setTabStop(false);
			label1.setTextAlign(4);
			
			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new com.ms.wfc.ui.Point(pointOffset, 40 + 24));
			nameEdit.setSize(new com.ms.wfc.ui.Point(editWidth, 20));
			nameEdit.setTabIndex(4);
			nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onNameEdit_Changed"));
			
			this.InitializeTransitionTypeButtons();
            this.setNewControls(new com.ms.wfc.ui.Control[]{typeButtonsLayoutPanel, label1, planeLabel, thicknessLabel, kFactorLabel, nameEdit, planeList, reverseThickCheckBox, kFactorEdit, dimensionsGroupBox});
		}
		
		private FlatPictureBox buttonsBackground = new FlatPictureBox();
		private DimensionEditPanel dimensionPanel = null;
		
		private FlatPanel dimensionsGroupBox = new FlatPanel();
		private FlatCheckBox reverseThickCheckBox = new FlatCheckBox();
		
		private IconListBox planeList = new IconListBox();
		private FlatEdit nameEdit = new FlatEdit();
		private FlatLabel label1 = new FlatLabel();
		private FlatLabel planeLabel = new FlatLabel();
		private FlatLabel thicknessLabel = new FlatLabel();
		private FlatLabel kFactorLabel = new FlatLabel();
		private FlatPanel typeButtonsLayoutPanel = new FlatPanel();
		
		private DoubleEdit kFactorEdit = new DoubleEdit();
		private EquationDecorator kFactorEquationDecorator;
		/// <summary>
		/// Ties the dialog to the page: an inactive mediator cancels the dialog, otherwise the page
		/// is refilled and the OK state rechecked.
		/// </summary>
		public class LoftedFlangePageHelper:PageHelper
		{
			private LoftedFlangePage page;
			public override void  updatePageHelper(System.Object argument)
			{
				if (!page.mediator.isActive())
					processCancel(getDialog());
				else
				{
					page.populate();
					checkDialogOk();
				}
			}
			
			public LoftedFlangePageHelper(LoftedFlangePage page, com.ms.wfc.ui.UserControl control, Mediator pageMediator):base(control, pageMediator)
			{
				this.page = page;
			}
		}
		
		/// <summary>
		/// Reads and writes the k-factor parameter through the page's mediator on behalf of
		/// kFactorEdit.
		/// </summary>
		public class KFactorEquationDecorator:EquationDecorator
		{
			private LoftedFlangePage page;
			public override IParameter getParameter()
			{
				return page.mediator.getKFactor();
			}
			
			public override void  setParameterValue(System.Object value)
			{
				page.mediator.setKFactor(value);
			}
			
			public KFactorEquationDecorator(LoftedFlangePage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit):base(editor, edit)
			{
				this.page = page;
			}
		}
	}
}
