/*
 * Builds and runs the dialog page for an external cosmetic thread, keeping its controls in step
 * with an ExternalCosmeticThreadMediator taken from the owner's DesignContext. The constructor
 * creates and lays out the controls, then wires the mediator, two EquationDecorators and a
 * PageHelper, and fills the controls through populate. The mediator must therefore exist before
 * initResources and populate run. Edits flow out to the mediator through event handlers and
 * decorators, while the helper subclass calls populate again on each update or cancels the dialog
 * once the mediator is no longer active. The shared insideChange flag keeps those two directions
 * from feeding back into each other for the name and callout fields.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using com.ms.com;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;

using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.ui;
using com.renvonix.executive;
using com.renvonix.utils;
using com.renvonix.design.client;
using com.renvonix.engineering.app;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;

using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app
{
public class ExternalCosmeticThreadPage:SymbolInsertionPage
{
	/// <summary>
	/// Every read and write of thread data goes through this mediator, and the nested decorators
	/// and helper reach it through this field, so it must be set before any of them is used.
	/// </summary>
	private ExternalCosmeticThreadMediator mediator;
	private PageHelper helper;
	/// <summary>
	/// True while this page is pushing name or callout text into the mediator. setNameEdit and
	/// setRichText check it, so an update echoed back from the mediator neither rewrites the field
	/// being typed in nor starts a second write.
	/// </summary>
	private bool insideChange = false;

	private DesignEditor owner;
	
	/// <summary>
	/// Tie the minor diameter and thread length edits to mediator parameters. They are created in
	/// initMediator and released in onDispose by clearing their buddies.
	/// </summary>
	private EquationDecorator minorDiameterDecorator;
	private EquationDecorator threadLengthDecorator;

    /// <summary>
    /// The major diameter group lists the picked circular edges and shows a diameter that the user
    /// cannot edit.
    /// </summary>
    private FlatGroupBox majorDiameterGroupBox;
    private FlatLabel circularEdgeLabel;
    private IconListBox circularEdgeList;
    private FlatLabel majorDiameterLabel;
    private DistanceEdit majorDiameterEdit;

    private FlatGroupBox minorDiameterGroupBox;
    private FlatLabel minorDiameterLabel;
    private DistanceEdit minorDiameterEdit;

    private FlatGroupBox threadLengthGroupBox;
    private FlatLabel threadLengthLabel;
    private DistanceEdit threadLengthEdit;

    private FlatGroupBox chamferGroupBox;
    private FlatCheckBox chamferCheckBox;

    private FlatLabel calloutLabel;
    private FlatRichEdit calloutRichEdit;

    private FlatLabel nameLabel;
    private FlatEdit nameEdit;

	/// <summary>
	/// Order matters here: the distance edits get the design context before layout, and
	/// initMediator must run before initResources and populate, because both read the mediator.
	/// </summary>
	public ExternalCosmeticThreadPage(DesignEditor owner)
	{
            majorDiameterGroupBox = new FlatGroupBox();
            circularEdgeLabel = new FlatLabel();
            circularEdgeList = new IconListBox();
            majorDiameterLabel = new FlatLabel();
            majorDiameterEdit = new DistanceEdit();
            minorDiameterGroupBox = new FlatGroupBox();
            minorDiameterLabel = new FlatLabel();
            minorDiameterEdit = new DistanceEdit();
            threadLengthGroupBox = new FlatGroupBox();
            threadLengthLabel = new FlatLabel();
            threadLengthEdit = new DistanceEdit();
            chamferGroupBox = new FlatGroupBox();
            chamferCheckBox = new FlatCheckBox();
            calloutLabel = new FlatLabel();
            calloutRichEdit = new FlatRichEdit();
            nameLabel = new FlatLabel();
            nameEdit = new FlatEdit();
		this.setLocalizationMode(2);
		this.owner = owner;
		DesignContext context = owner.getContext();
		this.majorDiameterEdit.setContext(context);
		this.threadLengthEdit.setContext(context);
		this.minorDiameterEdit.setContext(context);
		this.initForm();
		// The inherited insert-symbol button sits under the callout field and starts disabled. Its
		// click goes through localOnInsertSymbolButtonClicked, which picks a receiver first.
		this.insertSymbolButton.setLocation(14, 288);
		this.insertSymbolButton.setTabIndex(6);
            this.insertSymbolButton.addOnClick(new EventHandler(this, "localOnInsertSymbolButtonClicked"));
		this.insertSymbolButton.setEnabled(false);
		this.add(this.insertSymbolButton);
		this.calloutRichEdit.setFont(TextConstants.STANDARD_TEXT_FONT);
            // This handler is removed again in onDispose, paired with this registration.
            this.calloutRichEdit.addOnTextChanged(new EventHandler(this, "onCalloutTextChanged"));
		this.initMediator();
		this.initResources();
		this.initUIScheme();
		this.setHelpID("EXTERNAL_THREAD");
		// Fills every control from the mediator's current state before the page is laid out.
		this.populate();
		this.setLayout(0);
	}
	
	private void initMediator()
	{
		// The mediator is shared through the context, not created here, so this page only reads
		// and writes it.
		this.mediator = owner.getContext().getExternalCosmeticThreadMediator();
            // Each decorator reads and writes one mediator parameter, minor diameter or thread
            // length, for its buddy edit.
            minorDiameterDecorator = new AnonymousClassEquationDecorator(this, owner, minorDiameterEdit);
            minorDiameterDecorator.setControlID("minorDiameterDecorator");
            threadLengthDecorator = new AnonymousClassEquationDecorator1(this, owner, threadLengthEdit);
            threadLengthDecorator.setControlID("threadLengthDecorator");
		// The helper receives this page as the control and the mediator. Its updatePageHelper
		// override is what keeps the page current after mediator changes.
		this.helper = new AnonymousClassPageHelper(this, this, mediator);
	}
	
	public override void showPage()
	{
		// The dialog is shown by PageHelper with the owner and this page's helper, so dialog OK
		// and cancel handling lives there.
		PageHelper.showPageInDialog(owner, this, helper);
	}
	
	/// <exclude/>
	public override void onCreateHandle(Event event_Renamed)
	{
		base.onCreateHandle(event_Renamed);
		// Re-checks whether OK may be enabled once the window handle exists, since the check
		// before that point has no dialog to act on.
		helper.checkDialogOk();
	}
	
	/// <exclude/>
	public override void onDispose(Event event_Renamed)
	{
		// Clearing the buddies detaches the decorators from the distance edits. Removing the
		// text-changed handler undoes the registration made in the constructor.
		minorDiameterDecorator.setBuddy(null);
		threadLengthDecorator.setBuddy(null);
            calloutRichEdit.removeOnTextChanged(new EventHandler(this, "onCalloutTextChanged"));
	}
	
	private void  initUIScheme()
	{
            circularEdgeList.setCaptionLabel(circularEdgeLabel);
            majorDiameterEdit.setCaptionLabel(majorDiameterLabel);
            minorDiameterEdit.setCaptionLabel(minorDiameterLabel);
            threadLengthEdit.setCaptionLabel(threadLengthLabel);
            calloutRichEdit.setCaptionLabel(calloutLabel);
            nameEdit.setCaptionLabel(nameLabel);
	}
	
	private void  setCircularEdge(Sequence entitySequence)
	{
		// The list is always emptied first, so a null sequence leaves it empty.
		circularEdgeList.removeAll();
            if (entitySequence != null)
            {
                java.util.Enumeration enum_Renamed = entitySequence.elements();
                while (enum_Renamed.hasMoreElements())
                {
                    
                    Object enumEntity = enum_Renamed.nextElement();
                    // Only edges whose getSurface() returns null are listed. Any other entity in
                    // the sequence is left out of the list but stays in the mediator.
                    if (((enumEntity is EdgeInstance)) && (((TopologyInstance)enumEntity).getSurface() == null))
                        circularEdgeList.addItem(owner.getAdapterSelector().getAdapter(enumEntity));
                }
                // The OK state is re-checked only when a sequence was given, not after clearing
                // for null.
                helper.checkDialogOk();
            }
	}
	
	/// <exclude/>
	private void  populate()
	{
		// The callout goes through setRTF, which skips rewriting when the control already holds
		// the same RTF.
		this.setRTF(this.calloutRichEdit, mediator.getCalloutString());
              Sequence topologyObjects = mediator.getTopologyObjects();
              this.setCircularEdge(topologyObjects);
		// With no topology objects the major diameter shows 0 instead of the mediator's value.
		if (topologyObjects.size() > 0)
		{
			this.majorDiameterEdit.setValue(mediator.getMajorDiameter());
		}
		else
		{
			this.majorDiameterEdit.setValue(0d);
		}
		// resetValue makes each decorator reload its edit from its mediator parameter.
		this.minorDiameterDecorator.resetValue();
		this.threadLengthDecorator.resetValue();
		// The minor diameter label turns red only when the value is invalid and at least one start
		// ray exists. For example, an invalid value with zero start rays still shows black.
		if (((mediator.isMinorDiameterValid() || (mediator.getStartRays().size() == 0))))
		{
			this.minorDiameterLabel.setForeColor(Color.BLACK);
		}
		else
		{
			this.minorDiameterLabel.setForeColor(Color.RED);
		}
		if (mediator.isThreadLengthValid())
		{
			this.threadLengthLabel.setForeColor(Color.BLACK);
		}
		else
		{
			this.threadLengthLabel.setForeColor(Color.RED);
		}
		// Any incompatible target edge, even one, marks the circular edge caption red.
		if (mediator.getIncompatibleTargetEdges().size() > 0)
		{
			this.circularEdgeLabel.setForeColor(Color.RED);
		}
		else
		{
			this.circularEdgeLabel.setForeColor(Color.BLACK);
		}
		this.chamferCheckBox.setChecked(mediator.getCreateChamfer());
		// The checkbox keeps the mediator's checked state but can be disabled when the mediator
		// does not allow a chamfer.
		this.chamferCheckBox.setEnabled(mediator.getAllowChamfer());
		this.setNameEdit(mediator.getName());
	}
	
	private void  initResources()
	{
            // A page opened without a name gives the mediator an indexed name built from the
            // localized thread title before populate copies it into nameEdit.
            if (mediator.getName() == null)
            {
                mediator.setName(mediator.getIndexedName(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD")));
            }
		this.circularEdgeList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
	}
	
	private void  setNameEdit(string name)
	{
		// Skipped while onTextChangeForName is writing, so the echo does not reset the text or
		// caret in the field being edited.
		if (!this.insideChange)
		{
			this.nameEdit.setText(name);
		}
	}
	
	/// <exclude/>
	private void  onSetCreateChamfer(Object sender, Event event_Renamed)
	{
            // Reads the checkbox after the click, so the mediator gets the new checked state.
            mediator.setCreateChamfer(chamferCheckBox.getChecked());
	}

	/// <exclude/>
	private void  onTextChangeForName(Object sender, Event event_Renamed)
	{
		{
			// Holds the mediator's monitor while setting the name. insideChange is raised around
			// setName so a populate triggered by it leaves nameEdit alone.
			Object tempSynchronizeObj = mediator;
			System.Threading.Monitor.Enter(tempSynchronizeObj);
			try
			{
				insideChange = true;
                    mediator.setName(nameEdit.getText());
				insideChange = false;
			}
			finally
			{
				System.Threading.Monitor.Exit(tempSynchronizeObj);
			}
		}
	}

	/// <exclude/>
	private void  onRemoveCircularEdge(Object sender, Event event_Renamed)
	{
            // After items are removed from the list, the sources of the items left unselected
            // become the mediator's selection.
            mediator.selectAll(AdapterSelector.getAllSources(circularEdgeList.getUnselectedItems()));
	}
	
	/// <exclude/>
	private void  onClearCircularEdge(Object sender, Event event_Renamed)
	{
            // The mediator is emptied and the list cleared, then the same selection step as
            // onRemoveCircularEdge hands the mediator the sources from the now empty list.
            mediator.removeAll();
            circularEdgeList.removeAll();
            mediator.selectAll(AdapterSelector.getAllSources(circularEdgeList.getUnselectedItems()));
	}

        /// <summary>
        /// Writes a rich edit's content to the mediator through a delegate bound by method name. It
        /// returns at once if a write is already under way, which stops a re-entrant change from
        /// looping.
        /// </summary>
        private void setRichText(FlatRichEdit richEdit, SetTextMethod mediatorSetTextMethod)
	{
		if (this.insideChange)
		{
			return ;
		}
		this.insideChange = true;
		// An empty control is stored as an empty string, not as its RTF, because a blank rich edit
		// still returns RTF markup.
		if (richEdit.getText().Length > 0)
		{
			mediatorSetTextMethod.invoke(richEdit.getRTF());
		}
		else
		{
			mediatorSetTextMethod.invoke("");
		}
		this.insideChange = false;
	}

	/// <exclude/>
	private void  onCalloutTextChanged(Object sender, Event event_Renamed)
	{
            // The delegate binds the mediator's setCalloutText by name, so renaming that method
            // breaks this link only at run time.
            setRichText(calloutRichEdit, new SetTextMethod(mediator, "setCalloutText"));
	}
	
	/// <exclude/>
        private void setRTF(FlatRichEdit control, System.String rtfString)
	{
            // A null or empty string clears the control rather than loading it as RTF.
            if ((rtfString == null) || (com.ms.vjsharp.lang.StringImpl.equals(rtfString, "")))
            {
                control.suspendLayout();
                control.clear();
                control.resumeLayout();
            }
            else if (!com.ms.vjsharp.lang.StringImpl.equals(control.getRTF(), rtfString))
            {
                // Only runs when the control's RTF differs from the new string. Layout is
                // suspended and the selection is saved first, so replacing the content does not
                // move the caret.
                control.suspendLayout();
                int tempSelStart = control.getSelectionStart();
                int tempSelEnd = control.getSelectionEnd();
                if (com.ms.vjsharp.lang.StringImpl.length(rtfString) == 0)
                {
                    control.selectAll();
                    control.setSelText(rtfString);
                }
                else
                    control.setRTF(rtfString);
                control.setSelectionStart(tempSelStart);
                control.setSelectionEnd(tempSelEnd);
                control.resumeLayout();
            }
	}
	
	/// <exclude/>
        private void onTargetRichEditEnter(Object source, Event event_Renamed)
	{
            // While the callout field has focus, the dialog stops handling Return, so Enter adds a
            // line in this multiline field instead of closing the dialog. onTargetRichEditLeave
            // restores it.
            if (helper.getDialog() != null)
		{
                helper.getDialog().setHandleReturn(false);
            }// end if (helper.getDialog() != null)
            // The focused rich edit becomes the target for inserted symbols.
            setSymbolReceiver((FlatRichEdit)source);
        }
	
	/// <exclude/>
        private void onTargetRichEditLeave(Object source, Event event_Renamed)
	{
            // Gives Return back to the dialog when focus leaves the callout field. The null check
            // covers a page not shown in a dialog.
            if (helper.getDialog() != null)
                helper.getDialog().setHandleReturn(true);
        }

	/// <exclude/>
	private void  localOnInsertSymbolButtonClicked(Object source, Event event_Renamed)
	{
            // If no field has had focus yet, symbols go into the callout field by default.
            if (getSymbolReceiver() == null)
                setSymbolReceiver(calloutRichEdit);
            onInsertSymbolButtonClicked(source, event_Renamed);
	}
	
	/// <exclude/>
	public override int getSymbolButtonWidth()
	{
		// Fixed button width for this page, used by the inherited symbol insertion layout.
		return 40;
	}
	
	/// <exclude/>
	/// <summary> Initializes this dialog with all the settings, by default, that the
	/// form designer created this module with.
	/// This method is also called only once from the constructor.
	/// </summary>
	private void  initForm()
	{
            // Sizes and positions are in pixels, and all captions come from localized string keys.
            this.setSize(new Point(245, 343));
            this.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD"));
            //
            // MajorDiameterGroupBox
            //
            majorDiameterGroupBox.setControlID("majorDiameterGroupBox");
            majorDiameterGroupBox.setLocation(new Point(8, 0));
            majorDiameterGroupBox.setSize(new Point(230, 114));
            majorDiameterGroupBox.setTabStop(false);
            majorDiameterGroupBox.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_SELECT_MAJOR"));
            //
            // CircularEdgeLabel
            //
            circularEdgeLabel.setControlID("circularEdgeLabel");
            circularEdgeLabel.setLocation(new Point(8, 16));
            circularEdgeLabel.setSize(new Point(110, 17));
            circularEdgeLabel.setTabStop(false);
            circularEdgeLabel.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_CIRC_EDGES"));
            circularEdgeLabel.setTextAlign(17);
            //
            // CircularEdgeList
            //
            circularEdgeList.setControlID("circularEdgeList");
            circularEdgeList.setLocation(new Point(120, 16));
            circularEdgeList.setSize(new Point(100, 70));
            circularEdgeList.setTabIndex(1);
            circularEdgeList.setDrawMode(1);
            circularEdgeList.setSelectionMode(3);
            circularEdgeList.setUseTabStops(true);
            // Removing items and clearing the whole list each report back to the mediator through
            // the handlers below.
            circularEdgeList.addOnRemoveItems(new EventHandler(this, "onRemoveCircularEdge"));
            circularEdgeList.addOnClearAllItems(new EventHandler(this, "onClearCircularEdge"));
            //
            // MajorDiameterLabel
            //
            majorDiameterLabel.setControlID("majorDiameterLabel");
            majorDiameterLabel.setLocation(new Point(8, 86));
            majorDiameterLabel.setSize(new Point(110, 17));
            majorDiameterLabel.setTabStop(false);
            majorDiameterLabel.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_MAJOR_DIA"));
            majorDiameterLabel.setTextAlign(17);
            //
            // MajorDiameterEdit
            //
            majorDiameterEdit.setControlID("majorDiameterEdit");
            // The major diameter is display-only: it is disabled and out of the tab order, and its
            // value is set only by populate.
            majorDiameterEdit.setBackColor(Color.CONTROL);
            majorDiameterEdit.setCursor(Cursor.DEFAULT);
            majorDiameterEdit.setLocation(new Point(120, 85));
            majorDiameterEdit.setSize(new Point(100, 20));
            majorDiameterEdit.setTabStop(false);
            majorDiameterEdit.setText("");
            majorDiameterEdit.setEnabled(false);
            //
            // MinorDiameterGroupBox
            //
            minorDiameterGroupBox.setControlID("minorDiameterGroupBox");
            minorDiameterGroupBox.setLocation(new Point(10, 117));
            minorDiameterGroupBox.setSize(new Point(230, 43));
            minorDiameterGroupBox.setTabStop(false);
            minorDiameterGroupBox.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_SELECT_MINOR"));
            //
            // MinorDiameterLabel
            //
            minorDiameterLabel.setControlID("minorDiameterLabel");
            minorDiameterLabel.setLocation(new Point(8, 15));
            minorDiameterLabel.setSize(new Point(110, 17));
            minorDiameterLabel.setTabStop(false);
            minorDiameterLabel.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_MINOR_DIA"));
            minorDiameterLabel.setTextAlign(17);
            //
            // MinorDiameterEdit
            //
            minorDiameterEdit.setControlID("minorDiameterEdit");
            minorDiameterEdit.setBackColor(Color.CONTROL);
            minorDiameterEdit.setCursor(Cursor.DEFAULT);
            minorDiameterEdit.setLocation(new Point(120, 13));
            minorDiameterEdit.setSize(new Point(100, 20));
            // Tab order runs from the edge list (1) through minor diameter, thread length, chamfer
            // and callout to the name field (7), with the insert-symbol button at 6.
            minorDiameterEdit.setTabIndex(2);
            minorDiameterEdit.setText("");
            minorDiameterEdit.setSpinnerWidth(16);
            //
            // ThreadLengthGroupBox
            //
            threadLengthGroupBox.setControlID("threadLengthGroupBox");
            threadLengthGroupBox.setLocation(new Point(10, 166));
            threadLengthGroupBox.setSize(new Point(230, 42));
            threadLengthGroupBox.setTabStop(false);
            threadLengthGroupBox.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_SELECT_LENGTH"));
            //
            // ThreadLengthLabel
            //
            threadLengthLabel.setControlID("threadLengthLabel");
            threadLengthLabel.setLocation(new Point(8, 15));
            threadLengthLabel.setSize(new Point(110, 17));
            threadLengthLabel.setTabStop(false);
            threadLengthLabel.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_THREAD_LENGTH"));
            threadLengthLabel.setTextAlign(17);
            //
            // ThreadLengthEdit
            //
            threadLengthEdit.setControlID("threadLengthEdit");
            threadLengthEdit.setBackColor(Color.CONTROL);
            threadLengthEdit.setCursor(Cursor.DEFAULT);
            threadLengthEdit.setLocation(new Point(120, 13));
            threadLengthEdit.setSize(new Point(100, 20));
            threadLengthEdit.setTabIndex(3);
            threadLengthEdit.setText("");
            threadLengthEdit.setSpinnerWidth(16);
            //
            // ChamferGroupBox
            //
            chamferGroupBox.setControlID("chamferGroupBox");
            chamferGroupBox.setLocation(new Point(10, 213));
            chamferGroupBox.setSize(new Point(230, 40));
            chamferGroupBox.setTabStop(false);
            chamferGroupBox.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_AUTO_CHAMFER"));
            //
            // ChamferCheckBox
            //
            chamferCheckBox.setControlID("chamferCheckBox");
            chamferCheckBox.setLocation(new Point(8, 13));
            chamferCheckBox.setSize(new Point(210, 23));
            chamferCheckBox.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_CREATE_CHAMFER"));
            chamferCheckBox.addOnClick(new EventHandler(this, "onSetCreateChamfer"));
            chamferCheckBox.setTabIndex(4);
            //
            // CalloutLable
            //
            calloutLabel.setControlID("calloutLable");
            calloutLabel.setLocation(new Point(14, 264));
            calloutLabel.setSize(new Point(50, 17));
            calloutLabel.setTabStop(false);
            calloutLabel.setText(LString.getLocalizedString("RENVONIX_EXTERNAL_THREAD_CALLOUT"));
            calloutLabel.setTextAlign(17);
            //
            // CalloutRichEdit
            //
            calloutRichEdit.setControlID("symbolReceiver");
            calloutRichEdit.setLocation(new Point(65, 261));
            calloutRichEdit.setSize(new Point(169, 52));
            calloutRichEdit.setTabIndex(5);
            calloutRichEdit.setText("");
            // Tab and Return are accepted as text. This pairs with the enter and leave handlers,
            // which turn the dialog's Return handling off and on.
            calloutRichEdit.setAcceptsTab(true);
            calloutRichEdit.setScrollBars(3);
            calloutRichEdit.setTabStop(true);
            calloutRichEdit.setMultiline(true);
            calloutRichEdit.setWordWrap(false);
            calloutRichEdit.setAcceptsReturn(true);
            calloutRichEdit.setSelAlignment(0);
            calloutRichEdit.addOnEnter(new EventHandler(this, "onTargetRichEditEnter"));
            calloutRichEdit.addOnLeave(new EventHandler(this, "onTargetRichEditLeave"));
            //
            // NameLabel
            //
            nameLabel.setControlID("nameLabel");
            nameLabel.setLocation(new Point(14, 323));
            nameLabel.setSize(new Point(42, 20));
            nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
            nameLabel.setTextAlign(17);
            //
            // NameEdit
            //
            nameEdit.setControlID("nameEdit");
            nameEdit.setLocation(new Point(65, 323));
            nameEdit.setSize(new Point(170, 20));
            nameEdit.setTabIndex(7);
            nameEdit.setText("");
            nameEdit.addOnTextChanged(new EventHandler(this, "onTextChangeForName"));
            // Each group box takes its own child controls, and the page holds the groups plus the
            // callout and name controls directly.
            majorDiameterGroupBox.setNewControls(new Control[] { circularEdgeLabel, circularEdgeList, majorDiameterLabel, majorDiameterEdit });
            minorDiameterGroupBox.setNewControls(new Control[] { minorDiameterLabel, minorDiameterEdit });
            threadLengthGroupBox.setNewControls(new Control[] { threadLengthLabel, threadLengthEdit });
            chamferGroupBox.setNewControls(new Control[] { chamferCheckBox });
            this.setNewControls(new Control[] { majorDiameterGroupBox, minorDiameterGroupBox, threadLengthGroupBox, chamferGroupBox, calloutLabel, calloutRichEdit, nameLabel, nameEdit });
	}

    /// <summary>
    /// Delegate wrapper that binds a one-string method on an object by name. setRichText uses it to
    /// reach a mediator setter without a direct call.
    /// </summary>
    public sealed class SetTextMethod : com.ms.lang.Delegate
    {
        public SetTextMethod(Object object_Renamed, System.String method)
            : base(object_Renamed, method, "()V")
        {
        }

        /// <summary>
        /// Calls the bound method with the given text through the underlying typed delegate.
        /// </summary>
        public void invoke(System.String text)
        {
            ((_SetTextMethod_Delegate)this.@__sysDelegate).Invoke(text);
        }

        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Builds the framework delegate of the private one-string type for the named method on the
        /// given object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Delegate createDelegateHelper(Object object_Renamed, System.String method)
        {
            SetTextMethod _this = this;
            System.Type type_Renamed = typeof(_SetTextMethod_Delegate);
            System.Delegate createdDelegate =
                        global::System.Delegate.CreateDelegate(type_Renamed, object_Renamed, method);
            return createdDelegate;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Object dynamicInvokeHelper(Object[] args)
        {
            // Copies just the first entry of args, since count starts at 1, into an array the size
            // of args, then invokes the bound method dynamically.
            Object[] invokeArgs = new Object[args.Length];
            _SetTextMethod_Delegate invokeDelegate = (_SetTextMethod_Delegate)this.@__sysDelegate;
            System.Int32 count = 1;
            System.Int32 index = 0;
            while (count > 0)
            {
                invokeArgs[index] = args[index];
                ++index;
                count--;
            }
            return invokeDelegate.DynamicInvoke(invokeArgs);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal delegate void _SetTextMethod_Delegate(System.String text);
    }

    /// <summary>
    /// Ties the minor diameter edit to the mediator's minor diameter parameter. The decorator reads
    /// it with getParameter and writes back through setParameterValue.
    /// </summary>
    public class AnonymousClassEquationDecorator : EquationDecorator
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private ExternalCosmeticThreadPage _enclosing;

        public override IParameter getParameter()
        {
            IParameter minorDiameter =
                            _enclosing.mediator.getMinorDiameter();
            return minorDiameter;
        }

        public override void setParameterValue(Object value)
        {
            // Null values are ignored, so the mediator keeps its previous minor diameter.
            if (value != null)
                _enclosing.mediator.setMinorDiameter(value);
        }

        /// <exclude/>
        public override void onGotFocus(Event event_Renamed)
        {
            // Whenever the edit gains focus, the mediator is asked to note changes, and the null
            // check allows focus before the mediator is set.
            base.onGotFocus(event_Renamed);
            if (_enclosing.mediator != null)
                    _enclosing.mediator.noteChanges();
        }

        public AnonymousClassEquationDecorator(ExternalCosmeticThreadPage _enclosing, IEngineeringWorkspaceEditor dummy0, MeasurementEdit dummy1)
            : base(dummy0, dummy1)
        {
            this._enclosing = _enclosing;
            if (_enclosing == null)
                com.ms.vjsharp.lang.ObjectImpl.getClass(_enclosing);
        }
    }

    /// <summary>
    /// Same binding as the minor diameter decorator, but for the mediator's thread length
    /// parameter.
    /// </summary>
    public class AnonymousClassEquationDecorator1 : EquationDecorator
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private ExternalCosmeticThreadPage _enclosing;

        public override IParameter getParameter()
        {
            IParameter threadLength =
                            _enclosing.mediator.getThreadLength();
            return threadLength;
        }

        public override void setParameterValue(Object value)
        {
            // Null values are ignored, so the mediator keeps its previous thread length.
            if (value != null)
                _enclosing.mediator.setThreadLength(value);
        }

        /// <exclude/>
        public override void onGotFocus(Event event_Renamed)
        {
            base.onGotFocus(event_Renamed);
            // Asks the mediator to note changes on focus, after the base focus handling.
            if (_enclosing.mediator != null)
                    _enclosing.mediator.noteChanges();
        }

        public AnonymousClassEquationDecorator1(ExternalCosmeticThreadPage _enclosing, IEngineeringWorkspaceEditor dummy0, MeasurementEdit dummy1)
            : base(dummy0, dummy1)
        {
            this._enclosing = _enclosing;
            if (_enclosing == null)
                com.ms.vjsharp.lang.ObjectImpl.getClass(_enclosing);
        }
    }

    /// <summary>
    /// Page helper that refreshes this page whenever it is asked to update.
    /// </summary>
    public class AnonymousClassPageHelper : PageHelper
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private ExternalCosmeticThreadPage _enclosing;
        public override void updatePageHelper(Object argument)
        {
            // An inactive mediator cancels the dialog. Otherwise the whole page is repopulated and
            // the OK state re-checked, in that order, so the check sees fresh values.
            if (!_enclosing.mediator.isActive())
                processCancel(getDialog());
            else
            {
                _enclosing.populate();
                _enclosing.helper.checkDialogOk();
            }
        }

        public AnonymousClassPageHelper(ExternalCosmeticThreadPage _enclosing, UserControl dummy0, Mediator dummy1)
            : base(dummy0, dummy1)
        {
            this._enclosing = _enclosing;
            if (_enclosing == null)
                com.ms.vjsharp.lang.ObjectImpl.getClass(_enclosing);
        }
    }

}
}
