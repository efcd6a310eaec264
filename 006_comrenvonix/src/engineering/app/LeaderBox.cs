/*
 * Provides a group box of leader settings for an annotation: show leader, bent leader, smart
 * anchor, arrow style and attachment position. setMediator must be called before the user touches
 * the controls, because every event handler writes straight to the stored mediator. setMediator
 * also fills the position list. populateBox copies the annotation's state into the controls and
 * enables or disables them based on whether a leader is shown. Arrow style and position are read
 * from the annotation only until a first leader is found, and are then left to the user.
 */
using System;

using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

using com.renvonix.executive.locale;
using com.fenvovio.jgl;

using com.renvonix.ui;

namespace com.renvonix.engineering.app
{
public class LeaderBox:
	com.renvonix.ui.FlatGroupBox
{
	public static readonly com.ms.wfc.ui.Font NORMAL_FONT;
	public static readonly com.ms.wfc.ui.Font BOLD_FONT;
	private Sequence arrowStyles;
	private bool isLeaderSet;
	private AnnotationMediator mediator;
	private bool symbolsLoaded;
	/// <summary>
	/// Feature switches that are combined with the show-leader state whenever populateBox sets the
	/// enabled state of controls.
	/// </summary>
	private bool enableBentLeader, enableSmartAnchor;
	private bool doNotShowFilledArrowStyles;

	public LeaderBox(
		bool enableShowLeader, bool enableBentLeader
		):
		
		this(enableShowLeader, enableBentLeader, false)
	{
	}

	/// <summary>
	/// The enabled states set here apply only until populateBox runs, which recomputes the bent
	/// checkbox from the leader state and enableBentLeader.
	/// </summary>
	public LeaderBox(
		bool enableShowLeader, bool enableBentLeader, bool doNotShowFilledArrowStyles):
		
		this(doNotShowFilledArrowStyles)
	{
		showLeaderCheck.setEnabled(enableShowLeader);
		checkBoxBent.setEnabled(enableBentLeader);
		this.enableBentLeader = enableBentLeader;
	}

	public LeaderBox():
		
		this(false)
	{
	}

	/// <summary>
	/// The flag is stored before initForm runs, because initForm passes it to the ArrowComboBox
	/// constructor.
	/// </summary>
	public LeaderBox(bool doNotShowFilledArrowStyles)
	{
		symbolsLoaded = false;
		enableBentLeader = true;
		enableSmartAnchor = true;
		this.doNotShowFilledArrowStyles = false;

		this.components = new com.ms.wfc.core.Container();
		this.showLeaderCheck = new com.renvonix.ui.FlatCheckBox();
		this.checkBoxBent = new com.renvonix.ui.FlatCheckBox();
		this.labelArrow = new com.renvonix.ui.FlatLabel();
		this.labelPosition = new com.renvonix.ui.FlatLabel();
		this.positionComboBox = new com.renvonix.ui.FlatComboBox();
		this.smartAnchorCheck = new com.renvonix.ui.FlatCheckBox();

		this.doNotShowFilledArrowStyles = doNotShowFilledArrowStyles;
		
		/*
		* Initialize the form and attach the control event handlers.
		*/
		initForm();
	}
	
	public virtual void  populateBox(
		AnnotationMediator   mediator)
	{
		Annotation
		ann
			= mediator.getAnnotation();
		bool
		showLeader
			= ann.hasLeader();
		// Each checkbox is written only when its state differs from the annotation, so controls
		// already in sync are left alone.
		if (showLeader != showLeaderCheck.getChecked())
		{
			showLeaderCheck
			.setChecked(showLeader);
		}
		bool
		bent
			= ann.bentLeader();
		if (bent != checkBoxBent.getChecked())
		{
			checkBoxBent.setChecked(bent);
		}
		bool
		smartAnchor
			= ann.smartAnchor();
		// When smart anchor is disabled, the checkbox is not updated from the annotation.
		if (enableSmartAnchor && smartAnchor != smartAnchorCheck.getChecked())
		{
			smartAnchorCheck.setChecked(enableSmartAnchor && smartAnchor);
		}
		int
		oldIndex
			= ann.getAttachmentPointIndex();
		// While the annotation has no leaders, isLeaderSet stays false, so this block runs again
		// on later calls and the position index is reapplied each time.
		if (!isLeaderSet)
		{
			Sequence
			oldLeaders
				= ann.getLeaders();
			if (!oldLeaders
				.isEmpty())
			{
				isLeaderSet = true;
				Leader
				first
					= (Leader)oldLeaders
					.front();
				arrowComboBox
				.setSelectedArrowStyle(first
					.getArrowHead()
					.getArrowStyle());
			}
			
			// An index of -1 means the annotation has no attachment point, and the combo box keeps
			// its current selection.
			if (oldIndex > -1)
			{
				positionComboBox
				.setSelectedIndex(oldIndex);
			}
		}
		
		checkBoxBent
		.setEnabled(showLeader && enableBentLeader);
		
		smartAnchorCheck
		.setEnabled(showLeader && enableSmartAnchor);
		
		arrowComboBox
		.setEnabled(showLeader)
		;
		
		labelArrow
		.setEnabled(showLeader)
		;
		
		labelPosition
		.setEnabled(showLeader)
		;
		
		// Position is selectable only when a leader is shown, smart anchor is off and the
		// annotation reports an attachment index. For example, index 2 with smart anchor off
		// enables the combo, but an index of -1 disables it.
		positionComboBox
		.setEnabled(showLeader && !smartAnchor
				&& oldIndex
				> -1);
		
	}
	
	public virtual void  setMediator(AnnotationMediator mediator)
	{
		this.mediator = mediator;

		// Smart anchor is enabled exactly when the mediator does not report it as disabled. The
		// result is used by the next populateBox call.
		enableSmartAnchor
		= 
		mediator
		.disableSmartAnchor()
		== 
		false;
		
		initPositionComboBox();
	}
	
	private void  initPositionComboBox()
	{
		// With no mediator, the combo box is left unchanged.
		if (mediator
			== null)
		{
		}
		else
		{
			
		string[]
		items
			= mediator
			.getAnnotation()
			.getPossibleAttachmentPoints();
		// A null or empty list of attachment points disables the combo box instead of loading it
		// with nothing.
		if (items
			== null
			|| items
			.Length
			== 0)
		{
			positionComboBox.setEnabled(false);
		}
		else
		{
			positionComboBox
			.setItems(items);	
		}
		}
	}	
	private   void  onBentChecked(
		object   source
		, com.ms.wfc.core.Event      e)
	{
		mediator
		.setBentLeader(checkBoxBent.getChecked())
		;
		
	}
	
	private   void  onShowLeaderChecked(
		object   source
		, com.ms.wfc.core.Event      e)
	{
		mediator
		.setShowLeader(showLeaderCheck.getChecked())
		;
		
	}	
	private   void  onSmartAnchorChecked(
		object   source
		, com.ms.wfc.core.Event      e)
	{
		mediator
		.setSmartAnchor(smartAnchorCheck.getChecked())
		;
		
	}	
	private   void  onArrowComboBoxSelectedIndexChanged(
		object   source
		, com.ms.wfc.core.Event      e)
	{

		int arrowStyle = arrowComboBox.getSelectedArrowStyle();
		// A negative style, for example -1 when nothing is selected, is sent to the mediator as
		// style 0.
		if (arrowStyle < 0) {
			arrowStyle = 0;
		}
		mediator
		.setArrowHeadStyle(arrowStyle);
		
	}	
	private   void  onPositionComboBoxSelectedIndexChanged(
		object   source
		, com.ms.wfc.core.Event      e)
	{

		int index = positionComboBox.getSelectedIndex();
		// As with arrow style, an empty selection (-1) is sent as attachment index 0.
		if (index < 0) {
			index = 0;
		}		
		mediator
		.setAttachmentPointIndex(index);
		
	}
	
	/* Clean up any resources being used.
	*/
	public override void  dispose()
	{
		// The base class is disposed first, and then the component container.
		base.dispose();
		components.dispose();
	}
	
	private   void  initForm()
	{
		// Fixed layout in pixels: the show and bent checkboxes share the row at y 18, with arrow
		// style below them, then smart anchor, then position.
		this.setSize(new com.ms.wfc.ui.Point(164, 110));
		this.setText(LString.getLocalizedString(@"DLG_AnnotationFinishPage_864"));
		this.showLeaderCheck.setControlID(@"showLeaderCheck");
		this.showLeaderCheck.setLocation(new com.ms.wfc.ui.Point(8, 18));
		this.showLeaderCheck.setSize(new com.ms.wfc.ui.Point(56, 16));
		this.showLeaderCheck.setTabIndex(0);
		this.showLeaderCheck.setTabStop(true);
		this.showLeaderCheck.setText(LString
				.getLocalizedString("SHOW_TEXT"));
		this.showLeaderCheck.setChecked(false);
		this.showLeaderCheck.setThreeState(false);
		this.showLeaderCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
		// Click handlers are looked up by method name, so renaming onShowLeaderChecked or its
		// siblings breaks this wiring.
		this.showLeaderCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onShowLeaderChecked"));
		this.checkBoxBent.setControlID(@"checkBoxBent");
		// The dependent controls start disabled until populateBox enables them for a shown leader.
		this.checkBoxBent.setEnabled(false);
		this.checkBoxBent.setLocation(new com.ms.wfc.ui.Point(64, 18));
		this.checkBoxBent.setSize(new com.ms.wfc.ui.Point(56, 16));
		this.checkBoxBent.setTabIndex(1);
		this.checkBoxBent.setTabStop(true);
		this.checkBoxBent.setText(LString
				.getLocalizedString("DLG_LeaderBox_1075"));
		this.checkBoxBent.setChecked(false);
		this.checkBoxBent.setThreeState(false);
		this.checkBoxBent.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
		this.checkBoxBent.addOnClick(new com.ms.wfc.core.EventHandler(this, "onBentChecked"));
		this.labelArrow.setControlID(@"labelArrow");
		this.labelArrow.setEnabled(false);
		this.labelArrow.setLocation(new com.ms.wfc.ui.Point(8, 38));
		this.labelArrow.setSize(new com.ms.wfc.ui.Point(66, 16));
		this.labelArrow.setTabIndex(2);
		this.labelArrow.setTabStop(false);
		this.labelArrow.setText(LString
				.getLocalizedString("DLG_LeaderBox_1076"));
		this.labelArrow.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
		// The arrow combo box is created here, not in the constructor, because it needs the
		// doNotShowFilledArrowStyles flag.
		arrowComboBox = new ArrowComboBox
				(ArrowComboBox
				.RIGHT_ARROW
				, doNotShowFilledArrowStyles);
		this.arrowComboBox.setControlID(@"arrowComboBox");
		this.arrowComboBox.setEnabled(false);
		this.arrowComboBox.setLocation(new com.ms.wfc.ui.Point(76, 36));
		this.arrowComboBox.setSize(new com.ms.wfc.ui.Point(80, 21));
		this.arrowComboBox.setTabIndex(3);
		this.arrowComboBox.setTabStop(true);
		this.arrowComboBox.setText("");
		this.arrowComboBox.setHasTail(false);
		this.arrowComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onArrowComboBoxSelectedIndexChanged"));
		this.arrowComboBox.setCaptionLabel(this.labelArrow);
		this.labelPosition.setControlID(@"labelPosition");
		this.labelPosition.setEnabled(false);
		this.labelPosition.setLocation(new com.ms.wfc.ui.Point(8, 88));
		this.labelPosition.setSize(new com.ms.wfc.ui.Point(66, 16));
		this.labelPosition.setTabIndex(4);
		this.labelPosition.setTabStop(false);
		this.labelPosition.setText(LString
				.getLocalizedString("POSITION_LABEL"));
		this.labelPosition.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);
		this.positionComboBox.setControlID(@"positionComboBox");
		this.positionComboBox.setEnabled(false);
		this.positionComboBox.setLocation(new com.ms.wfc.ui.Point(76, 86));
		this.positionComboBox.setSize(new com.ms.wfc.ui.Point(80, 21));
		this.positionComboBox.setTabIndex(5);
		this.positionComboBox.setTabStop(true);
		this.positionComboBox.setText("");
		this.positionComboBox.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
		this.positionComboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onPositionComboBoxSelectedIndexChanged"));
		this.positionComboBox.setCaptionLabel(this.labelPosition);
		this.smartAnchorCheck.setControlID(@"smartAnchorCheck");
		this.smartAnchorCheck.setLocation(new com.ms.wfc.ui.Point(8, 64));
		this.smartAnchorCheck.setSize(new com.ms.wfc.ui.Point(100, 16));
		this.smartAnchorCheck.setTabIndex(6);
		this.smartAnchorCheck.setTabStop(true);
		this.smartAnchorCheck.setText(LString
				.getLocalizedString(@"SMART_ANCHOR"));
		this.smartAnchorCheck.setChecked(false);
		this.smartAnchorCheck.setThreeState(false);
		this.smartAnchorCheck.setCheckState(com.ms.wfc.ui.CheckState.UNCHECKED);
		this.smartAnchorCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSmartAnchorChecked"));
		// The array size must match the seven controls registered below.
		com.ms.wfc.ui.Control []controls = new com.ms.wfc.ui.Control[7];
		controls[0] = this.arrowComboBox;
		controls[1] = this.labelArrow;
		controls[2] = this.checkBoxBent;
		controls[3] = this.showLeaderCheck;
		controls[4] = this.labelPosition;
		controls[5] = this.positionComboBox;
		controls[6] = this.smartAnchorCheck;
		this.setNewControls(controls);
	}
	
	public com.ms.wfc.core.Container components;
	public com.renvonix.ui.FlatCheckBox showLeaderCheck;
	public com.renvonix.ui.FlatCheckBox checkBoxBent;
	public com.renvonix.ui.FlatLabel labelArrow;
	public com.renvonix.ui.FlatLabel labelPosition;
	public com.renvonix.engineering.ui.ArrowComboBox arrowComboBox;
	public com.renvonix.ui.FlatComboBox positionComboBox;
	public com.renvonix.ui.FlatCheckBox smartAnchorCheck;
}
}
