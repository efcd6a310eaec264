/*
 * Edits a linear topology pattern operation: a seed face, no-cross faces, two pattern directions,
 * each with a reverse flag, spacing and count, a check-results flag and an operation name. The
 * page holds no model state of its own; control events write straight into the shared
 * TopologyLinearPatternMediator, and LinearPatternPageHelper.updatePageHelper pulls every value
 * back through setAll. Spacing and count edits go through four nested EquationDecorator subclasses
 * that read and write the mediator's parameters. The constructor must run initMediator before
 * initUIScheme, and showPage must run before the helper refreshes the controls.
 */
using com.renvonix.design.client;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;

namespace com.renvonix.design.app
{
/// <summary>
/// Dialog page for the linear topology pattern; the owning DesignEditor supplies the design
/// context, the mediator and the adapter selector that turns mating instances into list items.
/// </summary>
public class TopologyLinearPatternPage : StandardPage
{
    /// <summary>
    /// Values passed to setLocalizationMode, setLayout and every label's setTextAlign; they are
    /// used only as those calls' arguments.
    /// </summary>
    private const int LOCALIZATION_ALL = 2;
    private const int LAYOUT_VERTICAL = 0;
    private const int ALIGN_MIDDLE_LEFT = 17;

    /// <summary>
    /// Re-entrancy guard: while it is true, setAll returns at once, so a handler that is writing to
    /// the mediator does not have its controls rewritten in the middle of that write.
    /// </summary>
    private bool insideChange = false;

    /*---------------------
        Mediator Methods
    -------------------------*/
    private TopologyLinearPatternMediator mediator;

    /** Page Helper **/
    private PageHelper helper;

    /// <summary>
    /// Editor that owns this page; it provides the context, the mediator and the adapter selector
    /// used by every list refresh.
    /// </summary>
    private DesignEditor owner;

    /// <summary>
    /// Decorators that tie the spacing and count edits to mediator parameters; they are created in
    /// initMediator and refreshed through resetValue in setAll.
    /// </summary>
    private EquationDecorator spacingDecorator1;
    private EquationDecorator spacingDecorator2;
    private EquationDecorator patternNoDecorator1;
    private EquationDecorator patternNoDecorator2;

    /// <summary>
    /// Component container declared with the form controls; nothing else in this class reads it.
    /// </summary>
    private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
    /// <summary>
    /// Form controls, laid out in initForm; the seed and no-cross lists sit on the page, and each
    /// direction's list, reverse check, spacing and count sit inside groupBox1 or groupBox2.
    /// </summary>
    private FlatLabel seedLabel = new FlatLabel();
    private IconListBox seedList = new IconListBox();
    private FlatLabel noCrossLabel = new FlatLabel();
    private FlatLabel numInferredFacesLabel = new FlatLabel();
    private IconListBox noCrossFaceList = new IconListBox();
    private FlatGroupBox groupBox1 = new FlatGroupBox();
    private FlatLabel directionLabel1 = new FlatLabel();
    private IconListBox firstDirectionList = new IconListBox();
    private FlatCheckBox firstReverseCheck = new FlatCheckBox();
    private FlatLabel spacingLabel1 = new FlatLabel();
    private DistanceEdit firstSpacing = new DistanceEdit();
    private FlatLabel numberLabel1 = new FlatLabel();
    private IntegerEdit firstPatternNo = new IntegerEdit();
    private FlatGroupBox groupBox2 = new FlatGroupBox();
    private FlatLabel directionLabel2 = new FlatLabel();
    private IconListBox secondDirectionList = new IconListBox();
    private FlatCheckBox secondReverseCheck = new FlatCheckBox();
    private FlatLabel spacingLabel2 = new FlatLabel();
    private DistanceEdit secondSpacing = new DistanceEdit();
    private FlatLabel numberLabel2 = new FlatLabel();
    private IntegerEdit secondPatternNo = new IntegerEdit();
    private FlatCheckBox checkResultsCheckBox = new FlatCheckBox();
    private FlatEdit nameEdit = new FlatEdit();
    private FlatLabel nameLabel = new FlatLabel();

	/// <summary>
	/// Builds the page in a fixed order: context on the edits, then the form layout, then the
	/// mediator with its decorators and helper, then list icons and caption labels.
	/// </summary>
	public TopologyLinearPatternPage(DesignEditor owner)
	{
		//{{INIT_CONTROLS
		setLocalizationMode( LOCALIZATION_ALL );
		//}}
		this.owner = owner;
        /* set context for the distance edits */
        DesignContext context = owner.getContext();
        // Each direction's spacing and count edits get the design context before any decorator
        // wraps them in initMediator.
        firstSpacing.setContext(context);
        firstPatternNo.setContext(context);

        secondSpacing.setContext(context);
        secondPatternNo.setContext(context);

		// initForm must come before initMediator, because the decorators wrap edits that initForm
		// has already configured; initMediator must come before initUIScheme and before any event
		// can reach a handler, since every handler uses the mediator.
		initForm();
        initMediator();
        initUIScheme();
		// Help topic key for this page; the string must match an entry known to the help system.
		setHelpID("Topology_Linear_Pattern");

        // Vertical layout
        setLayout(LAYOUT_VERTICAL);
	}
	
    /*---------------------------
        Show Initialized Page
    -----------------------------*/
    public override void showPage()
    {        
        // Suspend Layout and Layout after initializing (like Pattern)
        suspendLayout();

        // Initialize Name
        if (mediator.getName() == null || mediator.getName().Length == 0)
            mediator.setName(mediator.getIndexedName(LString.getLocalizedString("TOPOLOGY_PATTERN")));

        /* show the page autodetecting update needs */
        PageHelper.showPageInDialog(owner, this, helper);

        // Layout dialog after page show
        helper.updatePageHelper(null);

        // Closes the suspendLayout at the top of showPage. Before this point, showPage gives an
        // empty or null name a default from getIndexedName with the localized pattern label, shows
        // the page through PageHelper.showPageInDialog, then calls updatePageHelper(null) so
        // setAll fills every control while layout is still suspended.
        resumeLayout();
    }


    /***************************/
    /* First Pattern Direction */
    /***************************/
    /* a single method to enable (disable) all of the first direction controls */
    private void enableFirstDirection(bool enable ) {
        // Enables or disables the first direction's list, spacing edit and reverse check together;
        // the count edit firstPatternNo is not part of this group.
        firstDirectionList.setEnabled(enable);
        firstSpacing.setEnabled(enable);
        firstReverseCheck.setEnabled(enable);
    }

    /****************************/
    /* Second Pattern Direction */
    /****************************/
    /* a single method to enable (disable) all of the second direction controls */
    private void enableSecondDirection(bool enable ) {
        // Second-direction counterpart of enableFirstDirection, covering the same three controls
        // and likewise leaving secondPatternNo untouched.
        secondDirectionList.setEnabled(enable);
        secondSpacing.setEnabled(enable);
        secondReverseCheck.setEnabled(enable);
    }

    /// <summary>
    /// Gets the mediator from the design context, then creates the objects that depend on it: four
    /// equation decorators and the page helper.
    /// </summary>
    private void initMediator() {
		// Each decorator and the helper reads this field through its page reference, so it must be
		// set before any of them is used.
		mediator = owner.getContext().getTopologyLinearPatternMediator();

        //---------------------------------------------------------
        //
        // Spacing Equation decorator for Edit Control
        spacingDecorator1 = new FirstSpacingDecorator(this, owner, firstSpacing);
        // Control IDs give each decorator a distinct identity, one per wrapped edit.
        spacingDecorator1.setControlID("spacingDecorator1");

        spacingDecorator2 = new SecondSpacingDecorator(this, owner, secondSpacing);
        spacingDecorator2.setControlID("spacingDecorator2");


        //---------------------------------------------------------
        //
        // Pattern Number Equation decorator for Edit Control
        patternNoDecorator1 = new FirstPatternNoDecorator(this, owner, firstPatternNo);
        patternNoDecorator1.setControlID("patternNoDecorator1");

        patternNoDecorator2 = new SecondPatternNoDecorator(this, owner, secondPatternNo);
        patternNoDecorator2.setControlID("patternNoDecorator2");


        /* Page Helper */
        helper = new LinearPatternPageHelper(this, this, mediator);
    }

    /****************************
     init the UI scheme of the page
     ****************************/
    private void initUIScheme() {
        //-----------------
        // SeedFace
        seedList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

        //--------------------
        // No Cross Face List
        noCrossFaceList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

        //-------------------
        // First Direction
        firstDirectionList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

        //--------------------
        // Second Direction
        secondDirectionList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

        // in a single step
        firstPatternNo.setCaptionLabel(numberLabel1);
        // Pairs each edit with its caption label, so each number, spacing and name edit is tied to
        // the label placed beside it in initForm.
        firstSpacing.setCaptionLabel(spacingLabel1);

        secondPatternNo.setCaptionLabel(numberLabel2);
        secondSpacing.setCaptionLabel(spacingLabel2);

        nameEdit.setCaptionLabel(nameLabel);
    }

    /**********************
     clear all no cross faces
     *************************/
    private void onClearAllNoCrossFaces(object sender, Event @event) {
        // Clears the list on screen, then empties the mediator's no-cross collection, then hands
        // the sources of the list's unselected items back to the mediator's selection.
        noCrossFaceList.removeAll();
        mediator.clearAllNoCrossFaceInstances();

        // resel
        mediator.selectAll(AdapterSelector.getAllSources(noCrossFaceList.getUnselectedItems()));
    }

    /**********************
     remove no cross face
     */
    private void onRemoveNoCrossFace(object sender, Event @event) {
        // A negative selected index means nothing is picked, so the remove request is ignored.
        if (noCrossFaceList.getSelectedIndex() >= 0) {
            Sequence instances = mediator.getNoCrossFaceInstances();
            // The list row and the mediator sequence share one order: with three faces and row 1
            // selected, instances.at(1) is removed and the remaining two are written back through
            // updateNoCrossFaceInstances, which leads to a later setNoCrossFaceList rebuilding the
            // list.
            instances.remove(instances.at(noCrossFaceList.getSelectedIndex()));
            mediator.updateNoCrossFaceInstances(instances);

            // resel
            mediator.selectAll(AdapterSelector.getAllSources(noCrossFaceList.getUnselectedItems()));
        }
    }

    /************************************
     Event handler when user clicks remove,
     ************************************/
    private void onRemoveSecondDirection(object sender, Event @event) {
        // Only one direction can be held, so removing the selected item clears the whole list and
        // the mediator's second direction; nothing happens if no item is selected.
        if (secondDirectionList.getSelectedItem() != null) {
            secondDirectionList.removeAll();
            mediator.clearDirection2();

            // OK, OK.  All we have to do is re-select the selected guys again
            // SWF does not take our changes (mediator) seriously (a deal of programming heartbreak)
            mediator.selectAll(AdapterSelector.getAllSources(secondDirectionList.getUnselectedItems()));
        }
    }

    /************************************
     Event handler when user clicks clear all,
     ************************************/
    private void onClearAllSecondDirection(object sender, Event @event) {
        // Clear-all clears the second direction with no selection check, then refreshes the
        // mediator's selection from the list.
        secondDirectionList.removeAll();
        mediator.clearDirection2();
            
        // reselect
        mediator.selectAll(AdapterSelector.getAllSources(secondDirectionList.getUnselectedItems()));
    }

    /************************************
     Event handler when user clicks remove,
     for seed face list
     ************************************/
    private void onRemoveSelectedSeed(object sender, Event @event) {
        // The seed list holds at most one face (setSeedFace adds one or none), so removing the
        // selected item clears the list and the mediator's seed.
        if (seedList.getSelectedItem() != null) {
            seedList.removeAll();
            mediator.clearSeed();

            // reselect
            mediator.selectAll(AdapterSelector.getAllSources(seedList.getUnselectedItems()));
        }
    }

    /************************************
     Event handler when user clicks clear all,
     seed face list
     ************************************/
    private void onClearAllSeed(object sender, Event @event) {
        // Unconditional form of onRemoveSelectedSeed: empties the seed list and the mediator's
        // seed, then refreshes the selection.
        seedList.removeAll();
        mediator.clearSeed();

        // reselect
        mediator.selectAll(AdapterSelector.getAllSources(seedList.getUnselectedItems()));
    }

    /************************************
     Event handler when user clicks remove,
     ************************************/
    private void onRemoveFirstDirection(object sender, Event @event) {
        // First-direction counterpart of onRemoveSecondDirection: runs only with a selected item,
        // then clears the list and mediator.clearDirection1.
        if (firstDirectionList.getSelectedItem() != null) {
            firstDirectionList.removeAll();
            mediator.clearDirection1();

            // OK, OK.  All we have to do is re-select the selected guys again
            // SWF does not take our changes (mediator) seriously (a deal of programming heartbreak)
            mediator.selectAll(AdapterSelector.getAllSources(firstDirectionList.getUnselectedItems()));
        }
    }

    /************************************
     Event handler when user clicks clear all,
     ************************************/
    private void onClearAllFirstDirection(object sender, Event @event) {
        // Clears the first direction with no selection check, mirroring onClearAllSecondDirection.
        firstDirectionList.removeAll();
        mediator.clearDirection1();

        // OK, OK.  All we have to do is re-select the selected guys again
        // SWF does not take our changes (mediator) seriously (a deal of programming heartbreak)
        mediator.selectAll(AdapterSelector.getAllSources(firstDirectionList.getUnselectedItems()));
    }

    /* Event handler for operation name */
    private void onTextChangeForName(object sender, Event @event) {
        // Copies the typed name into the mediator on every text change, holding the mediator's
        // monitor and raising insideChange so a setAll reached during setName does not overwrite
        // the edit being typed into.
        lock(mediator) {
            insideChange = true;
            mediator.setName(nameEdit.getText());
            insideChange = false;
        }
    }

    /**
     * Check Results
     */
    private void onClickCheckResults(object sender, Event @event) {
        // Only checkResultsCheckBox is wired to this handler, so the sender cast holds; the
        // checkbox state goes to the mediator as it is.
        bool checkResults = ( ( FlatCheckBox) sender).getChecked();

        mediator.setCheckResults(checkResults);
    }

    /* Event handling */
    private void onReverseCheckChanged(object source, Event e) {
        // Both reverse checkboxes share this handler; the source is compared with each control, so
        // one click updates only its own direction's reverse flag while the guard is raised.
        insideChange = true;
        if (source.Equals(firstReverseCheck))
            mediator.setReverse1(firstReverseCheck.getChecked());

        if (source.Equals(secondReverseCheck))
            mediator.setReverse2(secondReverseCheck.getChecked());

        insideChange = false;
    }

    /// <summary>
    /// Pulls every value from the mediator into the controls;
    /// LinearPatternPageHelper.updatePageHelper calls it, including the call made from showPage.
    /// </summary>
    private void setAll() {
        if (!insideChange) {
            // The flag stays raised for the whole refresh, so programmatic changes to controls
            // during it cannot start a second, nested setAll.
            insideChange = true;
            // Lists are refreshed first, then check results, counts, directions, spacings, reverse
            // flags and finally the name; each setter rebuilds its control from the mediator
            // instead of patching it.
            setSeedFace();
            setNoCrossFaceList();
            setCheckResult();
            setFirstPatternNo();
            setSecondPatternNo();
            setFirstDirection();
            setSecondDirection();
            setFirstSpacing();
            setSecondSpacing();
            setReverse1();
            setReverse2();
            setOperationName();
            insideChange = false;
        }
    }

    /*---------------
        SeedFace
    ------------------*/
    private void setSeedFace()
    {
        // The list is emptied first and then gets one adapter if the mediator has a seed, so a
        // null seed leaves it empty.
        seedList.removeAll();
        MatingInstance instance = mediator.getSeedFace();
        if (instance != null)
            seedList.addItem(owner.getAdapterSelector().getAdapter(instance) );

        // Number and localized suffix are joined by string concatenation: a count of 3 shows as
        // "3" directly followed by the suffix text.
        numInferredFacesLabel.setText(mediator.getNumberBumpFaces() +
            LString.getLocalizedString("TOPO_PATTERN_PATTERNED_FACES"));

    }

    /*------------------------------
        Set no-cross Face Instances
    ------------------------------*/
    private void setNoCrossFaceList()
    {
        // Rebuilds the whole no-cross list from the mediator's sequence, so the list order matches
        // the sequence order that onRemoveNoCrossFace relies on.
        Sequence noCrossFaceInstances = mediator.getNoCrossFaceInstances();
        noCrossFaceList.removeAll();

		// The sequence is walked with its forward iterator from start until atEnd, adding one item
		// per element; an empty sequence leaves the list empty.
		ForwardIterator itr = noCrossFaceInstances.start();
		while (!itr.atEnd())
        {
            // No-cross items go through forceAdapter, while the seed and direction lists use
            // getAdapter.
            noCrossFaceList.addItem(owner.getAdapterSelector().forceAdapter(itr.get()));
            itr.advance();
        }
    }

    /*-------------------------------
        Check Results
    ------------------------------*/
    private void setCheckResult()
    {
        // Mirrors the mediator's check-results flag into the checkbox whose clicks write it in
        // onClickCheckResults.
        checkResultsCheckBox.setChecked(mediator.getCheckResults());
    }


    /*-------------------------------
        Set First Pattern Direction
    ------------------------------*/
    private void setFirstDirection()
    {
        // Same rebuild as setSeedFace: clear the list, then add one adapter only if the mediator
        // has a first direction.
        firstDirectionList.removeAll();
        MatingInstance instance = mediator.getFirstDirection();
        if (instance != null)
            firstDirectionList.addItem(owner.getAdapterSelector().getAdapter( instance ));
    }

    private void setFirstPatternNo()
    {
        // The count value is not copied here; the decorator's resetValue refreshes the edit, and
        // that decorator's getParameter reads mediator.getFirstPatternNo.
        patternNoDecorator1.resetValue();
    }

    private void setFirstSpacing()
    {
        spacingDecorator1.resetValue();
    }

    /*-------------------------------
        Set Operation Name
    ------------------------------*/
    private void setOperationName()
    {
        // Writing the name into nameEdit raises its text-changed event, which reaches
        // onTextChangeForName and writes the same name back to the mediator.
        nameEdit.setText(mediator.getName());
    }

    private void setReverse1()
    {
        // Loads the first reverse flag into its checkbox; onReverseCheckChanged writes it back on
        // click.
        firstReverseCheck.setChecked(mediator.isReverse1());
    }

    private void setReverse2()
    {
        secondReverseCheck.setChecked(mediator.isReverse2());
    }

    /*-------------------------------
        Set Second Pattern Direction
    ------------------------------*/
    private void setSecondDirection()
    {
        // Second-direction counterpart of setFirstDirection.
        secondDirectionList.removeAll();
        MatingInstance instance = mediator.getSecondDirection();
        if (instance != null)
            secondDirectionList.addItem(owner.getAdapterSelector().getAdapter( instance ));
    }

    private void setSecondPatternNo()
    {
        patternNoDecorator2.resetValue();
    }

    private void setSecondSpacing()
    {
        spacingDecorator2.resetValue();
    }

    /*-------------------------
        Call backs
    ---------------------------*/
    /**
     * Highlights the label of the control that has received the input focus.
     *
     * @param   child  Control which  has received the input focus.
     */
    public virtual void updateLabelFocus(Control child)
    {
        // Each of the four list labels is set bold when its list is the focused child and normal
        // otherwise, so at most one of them is bold at a time.
        if (child == seedList)
            seedLabel.setFont( StandardPage.BOLD_FONT );
        else
            seedLabel.setFont( StandardPage.NORMAL_FONT );

        if ( child == noCrossFaceList)
            noCrossLabel.setFont( StandardPage.BOLD_FONT );
        else
            noCrossLabel.setFont( StandardPage.NORMAL_FONT );

        if ( child == firstDirectionList )
            directionLabel1.setFont( StandardPage.BOLD_FONT );
        else
            directionLabel1.setFont( StandardPage.NORMAL_FONT );

        if ( child == secondDirectionList )
            directionLabel2.setFont( StandardPage.BOLD_FONT );
        else
            directionLabel2.setFont( StandardPage.NORMAL_FONT );
    }

    /**
     * Event indicating that the child control has received the input focus.
     *
     * @param   child  Control which  has received the input focus.
     *
     * @see     Control.onChildGotFocus
     */
    public override void childGotFocus(Control child)
    {
        // Calls the base handling first, then updates label fonts, then tells the mediator which
        // input area is now active.
        base.childGotFocus(child);
        updateLabelFocus(child);

        // Only the four lists map to interest areas; focus on any other control, such as an edit
        // or checkbox, sets UNSPECIFIED_AREA. The seed and no-cross constants come from
        // TopologyPatternMediator and the direction constants from TopologyLinearPatternMediator.
        if ( child == seedList)
            mediator.setCurrentInterestArea(TopologyPatternMediator.SEED_FACE);
        else if ( child == noCrossFaceList)
            mediator.setCurrentInterestArea(TopologyPatternMediator.NO_CROSS_FACES);
        else if ( child == firstDirectionList)
            mediator.setCurrentInterestArea(TopologyLinearPatternMediator.DIRECTION_ONE);
        else if ( child == secondDirectionList)
            mediator.setCurrentInterestArea(TopologyLinearPatternMediator.DIRECTION_TWO);
        else
            mediator.setCurrentInterestArea(TopologyPatternMediator.UNSPECIFIED_AREA);
    }

//##begin TopologyLinearPatternPage.initForm preserve=yes

	private void initForm() {

		// The page is 328 by 220; the name edit at y 200 with height 20 ends exactly at the bottom
		// edge.
		this.setSize(new Point(328, 220));
		this.setText(LString.getLocalizedString("Topology_Linear_Pattern"));

		seedLabel.setControlID("seedLabel");
		seedLabel.setLocation(new Point(8, 3));
		seedLabel.setSize(new Point(70, 16));
		seedLabel.setTabStop(false);
		seedLabel.setText(LString.getLocalizedString("TOPO_PATTERN_SEED_FACE"));
		seedLabel.setTextAlign(ALIGN_MIDDLE_LEFT);

		// Remove and clear-all handlers are bound by method name given as a string, so renaming
		// any handler method means changing the string that registers it.
		seedList.setControlID("seedList");
		seedList.setLocation(new Point(80, 2));
		seedList.setSize(new Point(120, 21));
		seedList.setTabIndex(1);
		seedList.setText("");
		seedList.setUseTabStops(true);
        seedList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveSelectedSeed"));
        seedList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllSeed"));

		// Its text is filled in by setSeedFace from the mediator's face count, so no text is set
		// here.
		numInferredFacesLabel.setControlID("numInferredFacesLabel");
		numInferredFacesLabel.setLocation(new Point(210, 4));
		numInferredFacesLabel.setSize(new Point(136, 16));
		numInferredFacesLabel.setTabStop(false);
		numInferredFacesLabel.setTextAlign(ALIGN_MIDDLE_LEFT);

		noCrossLabel.setControlID("noCrossLabel");
		noCrossLabel.setLocation(new Point(8, 22));
		noCrossLabel.setSize(new Point(136, 16));
		noCrossLabel.setTabStop(false);
		noCrossLabel.setText("No Cross Faces:");
		noCrossLabel.setTextAlign(ALIGN_MIDDLE_LEFT);

		// At 314 wide starting at x 8, this list spans the full width, ending at x 322.
		noCrossFaceList.setControlID("noCrossFaceList");
		noCrossFaceList.setLocation(new Point(8, 39));
		noCrossFaceList.setSize(new Point(314, 54));
		noCrossFaceList.setTabIndex(2);
		noCrossFaceList.setText("");
		noCrossFaceList.setUseTabStops(true);
        noCrossFaceList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveNoCrossFace"));
        noCrossFaceList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllNoCrossFaces"));

		// The two direction boxes sit side by side: groupBox1 covers x 8 to 163, groupBox2 covers
		// x 167 to 322, leaving a 4-pixel gap and 6 pixels to the 328-wide page edge.
		groupBox1.setControlID("groupBox1");
		groupBox1.setLocation(new Point(8, 25));
		groupBox1.setSize(new Point(155, 145));
		groupBox1.setTabIndex(4);
		groupBox1.setTabStop(false);
		groupBox1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_538"));

		directionLabel1.setControlID("directionLabel1");
		directionLabel1.setLocation(new Point(8, 16));
		directionLabel1.setSize(new Point(80, 16));
		directionLabel1.setTabStop(false);
		directionLabel1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_534"));
		directionLabel1.setTextAlign(ALIGN_MIDDLE_LEFT);

		firstDirectionList.setControlID("firstDirectionList");
		firstDirectionList.setLocation(new Point(8, 32));
		firstDirectionList.setSize(new Point(136, 21));
		firstDirectionList.setTabIndex(1);
		firstDirectionList.setText("");
		firstDirectionList.setUseTabStops(true);
        firstDirectionList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveFirstDirection"));
        firstDirectionList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllFirstDirection"));

		// Child coordinates inside a group box are relative to the box, so both boxes reuse the
		// same positions for their direction, reverse, spacing and count controls.
		firstReverseCheck.setControlID("firstReverseCheck");
		firstReverseCheck.setLocation(new Point(8, 51));
		firstReverseCheck.setSize(new Point(115, 23));
		firstReverseCheck.setTabIndex(2);
		firstReverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
		firstReverseCheck.setChecked(false);
		firstReverseCheck.setThreeState(false);
		firstReverseCheck.setCheckState(0);
                firstReverseCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onReverseCheckChanged"));

		spacingLabel1.setControlID("spacingLabel1");
		spacingLabel1.setLocation(new Point(8, 74));
		spacingLabel1.setSize(new Point(48, 16));
		spacingLabel1.setTabStop(false);
		spacingLabel1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
		spacingLabel1.setTextAlign(ALIGN_MIDDLE_LEFT);

		firstSpacing.setControlID("firstSpacing");
		// Both spacing edits get the CONTROL background color and text taken from a localized
		// resource string.
		firstSpacing.setBackColor(Color.CONTROL);
		firstSpacing.setLocation(new Point(8, 91));
		firstSpacing.setSize(new Point(138, 20));
		firstSpacing.setTabIndex(4);
		firstSpacing.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));

		numberLabel1.setControlID("numberLabel1");
		numberLabel1.setLocation(new Point(8, 116));
		numberLabel1.setSize(new Point(80, 20));
		numberLabel1.setTabStop(false);
		numberLabel1.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
		numberLabel1.setTextAlign(ALIGN_MIDDLE_LEFT);

		firstPatternNo.setControlID("firstPatternNo");
		firstPatternNo.setLocation(new Point(62, 116));
		firstPatternNo.setSize(new Point(84, 20));
		firstPatternNo.setTabIndex(6);
		// Both count edits start at "1" until the decorators' resetValue in setAll replaces the
		// value from the mediator.
		firstPatternNo.setText("1");
                firstPatternNo.setShowFormatted(true);

		groupBox2.setControlID("groupBox2");
		// groupBox2 repeats groupBox1's layout 159 pixels further right, with tab index 5 against
		// groupBox1's 4.
		groupBox2.setLocation(new Point(167, 25));
		groupBox2.setSize(new Point(155, 145));
		groupBox2.setTabIndex(5);
		groupBox2.setTabStop(false);
		groupBox2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_539"));

		directionLabel2.setControlID("directionLabel2");
		directionLabel2.setLocation(new Point(8, 16));
		directionLabel2.setSize(new Point(80, 16));
		directionLabel2.setTabStop(false);
		directionLabel2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_534"));
		directionLabel2.setTextAlign(ALIGN_MIDDLE_LEFT);

		secondDirectionList.setControlID("secondDirectionList");
		secondDirectionList.setLocation(new Point(8, 32));
		secondDirectionList.setSize(new Point(136, 21));
		secondDirectionList.setTabIndex(1);
		secondDirectionList.setText("");
		secondDirectionList.setUseTabStops(true);
        secondDirectionList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveSecondDirection"));
        secondDirectionList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllSecondDirection"));

		secondReverseCheck.setControlID("secondReverseCheck");
		secondReverseCheck.setLocation(new Point(8, 51));
		secondReverseCheck.setSize(new Point(115, 23));
		secondReverseCheck.setTabIndex(2);
		secondReverseCheck.setText(LString.getLocalizedString("DLG_FeatureCircularPatternPage_526"));
		secondReverseCheck.setChecked(false);
		secondReverseCheck.setThreeState(false);
		secondReverseCheck.setCheckState(0);
                // Same handler as firstReverseCheck; onReverseCheckChanged tells the two apart by
                // comparing the sender.
                secondReverseCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onReverseCheckChanged"));

		spacingLabel2.setControlID("spacingLabel2");
		spacingLabel2.setLocation(new Point(8, 74));
		spacingLabel2.setSize(new Point(48, 16));
		spacingLabel2.setTabStop(false);
		spacingLabel2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
		spacingLabel2.setTextAlign(ALIGN_MIDDLE_LEFT);

		secondSpacing.setControlID("secondSpacing");
		secondSpacing.setBackColor(Color.CONTROL);
		secondSpacing.setLocation(new Point(8, 91));
		secondSpacing.setSize(new Point(138, 20));
		secondSpacing.setTabIndex(4);
		secondSpacing.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_536"));

		numberLabel2.setControlID("numberLabel2");
		numberLabel2.setLocation(new Point(8, 116));
		numberLabel2.setSize(new Point(50, 20));
		numberLabel2.setTabStop(false);
		numberLabel2.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_537"));
		numberLabel2.setTextAlign(ALIGN_MIDDLE_LEFT);

		secondPatternNo.setControlID("secondPatternNo");
		secondPatternNo.setLocation(new Point(62, 116));
		secondPatternNo.setSize(new Point(84, 20));
		secondPatternNo.setTabIndex(6);
		secondPatternNo.setText("1");
                secondPatternNo.setShowFormatted(true);

		// Placed below both group boxes, which end at y 170, and above the name row at y 200.
		checkResultsCheckBox.setControlID("checkResultsCheckBox");
		checkResultsCheckBox.setLocation(new Point(73, 172));
		checkResultsCheckBox.setSize(new Point(120, 23));
		checkResultsCheckBox.setTabIndex(3);
		checkResultsCheckBox.setText(LString.getLocalizedString("TOPO_PATTERN_CHECK_RESULTS"));
		checkResultsCheckBox.setChecked(false);
		checkResultsCheckBox.setThreeState(false);
		checkResultsCheckBox.setCheckState(0);
        checkResultsCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClickCheckResults"));

        nameLabel.setControlID("nameLabel");
        nameLabel.setLocation(new Point(8, 200));
        nameLabel.setSize(new Point(46, 20));
        nameLabel.setTabStop(false);
        nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
        nameLabel.setTextAlign(ALIGN_MIDDLE_LEFT);

        nameEdit.setControlID("nameEdit");
        nameEdit.setLocation(new Point(73, 200));
        nameEdit.setSize(new Point(247, 20));
        nameEdit.setTabIndex(9);
        nameEdit.setText("");
        // Every keystroke in the name field writes the name to the mediator through
        // onTextChangeForName.
        nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));

		// Direct children of the page; the direction controls are added through their group boxes
		// below, not here.
		setNewControls(new Control[] {groupBox2, seedLabel, seedList, numInferredFacesLabel, groupBox1, checkResultsCheckBox, nameEdit, nameLabel});

		// Parents the first-direction controls to groupBox1, which makes their locations relative
		// to that box.
		groupBox1.setNewControls(new Control[] {firstSpacing, firstReverseCheck, firstPatternNo, directionLabel1, firstDirectionList, spacingLabel1, numberLabel1});

		// Parents the second-direction controls to groupBox2, mirroring groupBox1.
		groupBox2.setNewControls(new Control[] {numberLabel2, secondSpacing, spacingLabel2, secondDirectionList, directionLabel2, secondPatternNo, secondReverseCheck});
	}
//##end TopologyLinearPatternPage.initForm

    /* Equation decorator for the first direction spacing */
    public class FirstSpacingDecorator : EquationDecorator
    {
        /// <summary>
        /// Page back-reference; as a nested class the decorator can read the page's private
        /// mediator field.
        /// </summary>
        private TopologyLinearPatternPage page;

        /// <summary>
        /// Passes the editor and the wrapped edit to EquationDecorator and keeps the page for
        /// reaching the mediator.
        /// </summary>
        public FirstSpacingDecorator(TopologyLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
        {
            this.page = page;
        }

        /// <summary>
        /// Looks up the mediator's first spacing parameter on every call instead of caching it.
        /// </summary>
        public override IParameter getParameter() {
            return page.mediator.getFirstSpacing();
        }

        /// <summary>
        /// Values written through this decorator go straight to mediator.setFirstSpacing.
        /// </summary>
        public override void setParameterValue(object value) {
            page.mediator.setFirstSpacing(value);
        }
    }

    /* Equation decorator for the second direction spacing */
    public class SecondSpacingDecorator : EquationDecorator
    {
        /// <summary>
        /// Same pattern as FirstSpacingDecorator, bound to the second spacing.
        /// </summary>
        private TopologyLinearPatternPage page;

        public SecondSpacingDecorator(TopologyLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
        {
            this.page = page;
        }

        /// <summary>
        /// Looks up the second spacing parameter from the mediator on each call.
        /// </summary>
        public override IParameter getParameter() {
            return page.mediator.getSecondSpacing();
        }

        /// <summary>
        /// Writes the value to mediator.setSecondSpacing.
        /// </summary>
        public override void setParameterValue(object value) {
            page.mediator.setSecondSpacing(value);
        }
    }

    /* Equation decorator for the first direction pattern number */
    public class FirstPatternNoDecorator : EquationDecorator
    {
        /// <summary>
        /// Binds the first count edit to the mediator's first pattern number parameter.
        /// </summary>
        private TopologyLinearPatternPage page;

        public FirstPatternNoDecorator(TopologyLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
        {
            this.page = page;
        }

        /// <summary>
        /// Looks up the first pattern number parameter from the mediator on each call.
        /// </summary>
        public override IParameter getParameter() {
            return page.mediator.getFirstPatternNo();
        }

        /// <summary>
        /// Writes the value to mediator.setFirstPatternNo.
        /// </summary>
        public override void setParameterValue(object value) {
            page.mediator.setFirstPatternNo(value);
        }
    }

    /* Equation decorator for the second direction pattern number */
    public class SecondPatternNoDecorator : EquationDecorator
    {
        /// <summary>
        /// Binds the second count edit to the mediator's second pattern number parameter.
        /// </summary>
        private TopologyLinearPatternPage page;

        public SecondPatternNoDecorator(TopologyLinearPatternPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
        {
            this.page = page;
        }

        /// <summary>
        /// Looks up the second pattern number parameter from the mediator on each call.
        /// </summary>
        public override IParameter getParameter() {
            return page.mediator.getSecondPatternNo();
        }

        /// <summary>
        /// Writes the value to mediator.setSecondPatternNo.
        /// </summary>
        public override void setParameterValue(object value) {
            page.mediator.setSecondPatternNo(value);
        }
    }

    /* Page Helper */
    public class LinearPatternPageHelper : PageHelper
    {
        /// <summary>
        /// Helper for the page; the page is passed both as the typed back-reference and as the
        /// UserControl for the base class.
        /// </summary>
        private TopologyLinearPatternPage page;

        /// <summary>
        /// The mediator is handed to the PageHelper base, and the typed page reference gives access
        /// to setAll and the page's mediator.
        /// </summary>
        public LinearPatternPageHelper(TopologyLinearPatternPage page, UserControl control, Mediator pageMediator) : base(control, pageMediator)
        {
            this.page = page;
        }

        /// <summary>
        /// Refresh entry point: cancels the dialog if the mediator has gone inactive, otherwise
        /// refreshes the controls and then re-evaluates the dialog's OK state.
        /// </summary>
        public override void updatePageHelper(object argument) {
            // An inactive mediator ends the page through processCancel and returns before setAll,
            // so controls are never reloaded from an inactive mediator.
            if (!page.mediator.isActive()) {
                processCancel(getDialog());
                return;
            }
            // Controls are refreshed before checkDialogOk, so the OK check runs with the page
            // showing the mediator's current values.
            page.setAll();
            checkDialogOk();
        }
    }
}
}
