/*
 * Builds and runs a dialog page that edits a surface finish annotation held by the engineering
 * context's AnnotationFinishMediator. show constructs the page, whose constructor lays out the
 * controls, binds the mediator and a FinishPageHelper, links caption labels and fills the symbol
 * and lay lists. It then shows the page and copies the annotation's values into the controls with
 * populateDialog. Change handlers write each edited value straight back into the FinishAnnotation
 * and notify the mediator, while the shared insideChange flag stops updates made by the page
 * itself from being handled again. The helper's OK path commits the annotation through the
 * mediator.
 */
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using Container = com.ms.wfc.core.Container;

namespace com.renvonix.engineering.app
{

/// <summary>
/// Class AnnotationFinishPage.
/// </summary>
public class AnnotationFinishPage : StandardPage
{

/// <summary>
/// Light gray, RGB 239, 239, 239, applied to the page background in initUIScheme.
/// </summary>
private static Color DIALOG_BACKGROUND = new Color(239, 239, 239);

/// <summary>Field JIS_INDEX_OFFSET.</summary>
private const int JIS_INDEX_OFFSET = 3;

/// <summary>Field ANSI_SYMBOLS.</summary>
private static System.Object[] ANSI_SYMBOLS = new System.Object[]
{
    System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_870"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_871"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_872"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_873"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_874"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_875"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_876"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_877"), typeof(System.Object))
}
;

/// <summary>Field JIS_SYMBOLS.</summary>
private static System.Object[] JIS_SYMBOLS = new System.Object[]
{
    System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_877"), typeof(System.Object))
}
;

/// <summary>Field mediator.</summary>
private AnnotationFinishMediator mediator;

/// <summary>Field helper.</summary>
private PageHelper helper;

/// <summary>Field compositeFigure.</summary>
private CompositeFigureUV compositeFigure;

/// <summary>Field arrowStyles.</summary>
private Sequence arrowStyles;

/// <summary>Field insideChange.</summary>
private bool insideChange;

/// <summary>Field populate.</summary>
private bool populate;

/// <summary>Field owner.</summary>
private EngineeringBrowser owner;

/// <summary>Field flipSetByAngleEdit.</summary>
private bool flipSetByAngleEdit;

/// <summary>Field components.</summary>
public Container components;

/// <summary>Field materialRemovalBox.</summary>
private FlatGroupBox materialRemovalBox;

/// <summary>Field leaderBox.</summary>
private LeaderBox leaderBox;

/// <summary>Field methodLabel.</summary>
private FlatLabel methodLabel;

/// <summary>Field methodEdit.</summary>
private FlatEdit methodEdit;

/// <summary>Field wavinessLabel.</summary>
private FlatLabel wavinessLabel;

/// <summary>Field layLabel.</summary>
private FlatLabel layLabel;

/// <summary>Field allowanceLabel.</summary>
private FlatLabel allowanceLabel;

/// <summary>Field allowanceEdit.</summary>
private FlatEdit allowanceEdit;

/// <summary>Field symbolLabel.</summary>
private FlatLabel symbolLabel;

/// <summary>Field symbolComBox.</summary>
private FlatComboBox symbolComBox;

/// <summary>Field wavinessEdit.</summary>
private FlatEdit wavinessEdit;

/// <summary>Field wavSpacingEdit.</summary>
private FlatEdit wavSpacingEdit;

/// <summary>Field rouSpaceLabel.</summary>
private FlatLabel rouSpaceLabel;

/// <summary>Field JISButton.</summary>
private FlatRadioButton JISButton;

/// <summary>Field ISOButton.</summary>
private FlatRadioButton ISOButton;

/// <summary>Field ANSIButton.</summary>
private FlatRadioButton ANSIButton;

/// <summary>Field standardBox.</summary>
private FlatGroupBox standardBox;

/// <summary>Field minLabel.</summary>
private FlatLabel minLabel;

/// <summary>Field maxLabel.</summary>
private FlatLabel maxLabel;

/// <summary>Field rouSampleLengthEdit.</summary>
private FlatEdit rouSampleLengthEdit;

/// <summary>Field roughnessBox.</summary>
private FlatGroupBox roughnessBox;

/// <summary>Field rouSpacingEdit.</summary>
private FlatEdit rouSpacingEdit;

/// <summary>Field minRoughnessEdit.</summary>
private FlatEdit minRoughnessEdit;

/// <summary>Field maxRoughnessEdit.</summary>
private FlatEdit maxRoughnessEdit;

/// <summary>Field wavinessBox.</summary>
private FlatGroupBox wavinessBox;

/// <summary>Field layComBox.</summary>
private FlatComboBox layComBox;

/// <summary>Field wavSpacingLabel.</summary>
private FlatLabel wavSpacingLabel;

/// <summary>Field sampLengthLabel.</summary>
private FlatLabel sampLengthLabel;

/// <summary>Field rotationLabel.</summary>
private FlatLabel rotationLabel;

/// <summary>Field rotationEdit.</summary>
private AngleEdit rotationEdit;

/// <summary>Field surfaceList.</summary>
private FlatListBox surfaceList;

/// <summary>Field surfaceLabel.</summary>
private FlatLabel surfaceLabel;

/// <summary>Field flipCheck.</summary>
private FlatCheckBox flipCheck;

/// <summary>Method AnnotationFinishPage.</summary>
/// <param name="owner">a EngineeringBrowser value.</param>
private AnnotationFinishPage(EngineeringBrowser owner)
{
    AnnotationFinishPage annotationfinishpage = this;
    // insideChange is the re-entrancy guard shared by the handlers and setRotationAngle: while it
    // is true they return without touching the annotation, so control updates made by the page
    // itself are not written back.
    insideChange = false;
    // populate is true only while populateDialog sets the combo boxes and radio buttons, so their
    // handlers call noteChanges without marking the annotation as edited.
    populate = false;
    // Set to true whenever the rotation edit drives the flip check box.
    flipSetByAngleEdit = false;
    // Holds components that dispose releases along with the page.
    components = new Container();
    materialRemovalBox = new FlatGroupBox();
    methodLabel = new FlatLabel();
    methodEdit = new FlatEdit();
    wavinessLabel = new FlatLabel();
    layLabel = new FlatLabel();
    allowanceLabel = new FlatLabel();
    allowanceEdit = new FlatEdit();
    symbolLabel = new FlatLabel();
    symbolComBox = new FlatComboBox();
    wavinessEdit = new FlatEdit();
    wavSpacingEdit = new FlatEdit();
    rouSpaceLabel = new FlatLabel();
    JISButton = new FlatRadioButton();
    ISOButton = new FlatRadioButton();
    ANSIButton = new FlatRadioButton();
    standardBox = new FlatGroupBox();
    minLabel = new FlatLabel();
    maxLabel = new FlatLabel();
    rouSampleLengthEdit = new FlatEdit();
    roughnessBox = new FlatGroupBox();
    rouSpacingEdit = new FlatEdit();
    minRoughnessEdit = new FlatEdit();
    maxRoughnessEdit = new FlatEdit();
    wavinessBox = new FlatGroupBox();
    layComBox = new FlatComboBox();
    wavSpacingLabel = new FlatLabel();
    sampLengthLabel = new FlatLabel();
    rotationLabel = new FlatLabel();
    rotationEdit = new AngleEdit();
    surfaceList = new FlatListBox();
    surfaceLabel = new FlatLabel();
    flipCheck = new FlatCheckBox();
    setLocalizationMode(2);
    // owner must be assigned before initForm, because initForm builds the leader box from
    // owner.is2DWorkspace().
    this.owner = owner;
    rotationEdit.setContext(owner.getEngineeringContext());
    // Order matters: initForm creates leaderBox, which initMediator then binds to the mediator,
    // and initResources reads the mediator's annotation standard, so it must follow initMediator.
    annotationfinishpage.initForm();
    annotationfinishpage.initMediator();
    annotationfinishpage.initUIScheme();
    annotationfinishpage.initResources();
    setHelpID("Surface_Finish");
    setLayout(0);
}

/// <summary>Method show.</summary>
/// <param name="owner">a EngineeringBrowser value.</param>
public static void show(EngineeringBrowser owner)
{
    // Construction also creates the FinishPageHelper that showPageInDialog receives as the page's
    // helper.
    AnnotationFinishPage annotationfinishpage = new AnnotationFinishPage(owner);
    // True when an existing annotation is being modified rather than a new one created; only the
    // new case passes the extra argument 12 to showPageInDialog.
    bool isModifying = (System.Convert.ToBoolean(owner.getEngineeringContext().getAnnotationFinishMediator().isModifyingAnnotation()) ? true : false);
    if (isModifying)
    {
        PageHelper.showPageInDialog(owner, annotationfinishpage, annotationfinishpage.helper);
    }
    else
    {
        PageHelper.showPageInDialog(owner, annotationfinishpage, annotationfinishpage.helper, 12);
    }
    // The controls are filled after the page has been handed to the dialog; populateDialog reads
    // whatever annotation the mediator currently holds.
    annotationfinishpage.populateDialog();
}

/// <summary>Method dispose.</summary>
public override void  dispose()
{
    // Releases the base page and its components, then clears the page's references to the
    // mediator, figure, arrow styles and owner.
    base.dispose();
    components.dispose();
    mediator = null;
    compositeFigure = null;
    arrowStyles = null;
    owner = null;
}

/// <summary>Method onCreateHandle.</summary>
/// <param name="event">a Event value.</param>
public override void  onCreateHandle(Event @event)
{
    // Once the native handle exists, the rotation edit gets the mediator's angle and the OK button
    // state is re-evaluated through the helper.
    base.onCreateHandle(@event);
    // If this raises onRotationAngleValueChanged, the value matches the mediator's angle within
    // that handler's tolerance, so nothing is written back.
    rotationEdit.setValue(mediator.getRotationAngle());
    helper.checkDialogOk();
}

/// <summary>Method disableRotation.</summary>
private void  disableRotation()
{
    AnnotationFinishPage annotationfinishpage = this;
    // Resets the mediator's rotation to zero and hides the edit and its label. Because
    // insideChange is held for the whole sequence, the setRotationAngle call below returns at once
    // without touching the edit.
    insideChange = true;
    mediator.setRotationAngle(AngleUV.ZERO);
    annotationfinishpage.setRotationAngle();
    rotationEdit.setVisible(false);
    rotationLabel.setVisible(false);
    insideChange = false;
}

/// <summary>Method edit_textChanged.</summary>
/// <param name="source">a Object value.</param>
/// <param name="e">a Event value.</param>
private void  edit_textChanged(System.Object source, Event e)
{
    // Skipped while another handler or setRotationAngle holds insideChange; otherwise the flag is
    // held until the annotation has been updated and the mediator notified.
    if (!(System.Convert.ToBoolean(insideChange) ? true : false))
    {
        insideChange = true;
        // The cast requires the mediator's current annotation to be a FinishAnnotation; edits go
        // directly into that object.
        FinishAnnotation finishannotation = (FinishAnnotation)mediator.getAnnotation();
        // The source is matched with Equals against each edit in turn, and the trimmed text goes
        // to the matching property; for example, typing " 0.8 " into maxRoughnessEdit stores "0.8"
        // as the maximum roughness.
        if (System.Convert.ToBoolean(source.Equals(methodEdit)))
        {
            finishannotation.setMethod(StringImpl.trim(methodEdit.getText()));
        }
        else if (System.Convert.ToBoolean(source.Equals(allowanceEdit)))
        {
            finishannotation.setAllowance(StringImpl.trim(allowanceEdit.getText()));
        }
        else if (System.Convert.ToBoolean(source.Equals(wavinessEdit)))
        {
            finishannotation.setWaviness(StringImpl.trim(wavinessEdit.getText()));
        }
        else if (System.Convert.ToBoolean(source.Equals(wavSpacingEdit)))
        {
            finishannotation.setWaveSpacing(StringImpl.trim(wavSpacingEdit.getText()));
        }
        else if (System.Convert.ToBoolean(source.Equals(rouSampleLengthEdit)))
        {
            finishannotation.setSampleLength(StringImpl.trim(rouSampleLengthEdit.getText()));
        }
        else if (System.Convert.ToBoolean(source.Equals(rouSpacingEdit)))
        {
            finishannotation.setRoughnessSpacing(StringImpl.trim(rouSpacingEdit.getText()));
        }
        else if (System.Convert.ToBoolean(source.Equals(minRoughnessEdit)))
        {
            finishannotation.setMinRoughness(StringImpl.trim(minRoughnessEdit.getText()));
        }
        else if (System.Convert.ToBoolean(source.Equals(maxRoughnessEdit)))
        {
            finishannotation.setMaxRoughness(StringImpl.trim(maxRoughnessEdit.getText()));
        }
                // Reached for every source, including one that matches no edit: the annotation is
                // marked edited and the mediator is told of the change.
                mediator.setIsEdited(true);
                mediator.noteChanges();
        insideChange = false;
    }
}

/// <summary>Method initMediator.</summary>
private void  initMediator()
{
    // The mediator comes from the owner's engineering context; dispose only clears this page's
    // reference to it.
    mediator = owner.getEngineeringContext().getAnnotationFinishMediator();
    // When a new annotation is being created, the mediator is first asked to ensure it starts from
    // a clean annotation.
    if (!(System.Convert.ToBoolean(mediator.isModifyingAnnotation()) ? true : false))
    {
        mediator.ensureCleanAnnotation();
    }
    // leaderBox must already exist here, which is why initForm runs before this method.
    leaderBox.setMediator(mediator);
    // The page passes itself both as the owning page and as the control; this helper is the one
    // show, onCreateHandle and updatePageHelper use.
    helper = new FinishPageHelper(this, this, mediator);
}

/// <summary>Method initResources.</summary>
private void  initResources()
{
    // JIS is standard code 2; with no mediator the page falls back to the ANSI list. Example: an
    // annotation with standard 1 (ISO) gets the eight ANSI_SYMBOLS entries, and one with standard
    // 2 gets the single JIS_SYMBOLS entry.
    bool isJIS = (System.Convert.ToBoolean(mediator == null) ? false : (((FinishAnnotation)mediator.getAnnotation()).getStandard() == 2 ? true : false)) ? true : false;
    symbolComBox.setItems(!(System.Convert.ToBoolean(isJIS) ? true : false)
                ? ANSI_SYMBOLS
                : JIS_SYMBOLS);
    // Replaces the lay items set in initForm with eight entries from the FINISH_LAY_ keys; an
    // entry's position is the lay code that selectedIndexChanged stores and populateDialog
    // selects.
    layComBox.setItems(new System.Object[]
        {
            System.Convert.ChangeType(LString.getLocalizedString("FINISH_LAY_NONE"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("FINISH_LAY_PARALLEL"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "FINISH_LAY_PERPENDICULAR"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("FINISH_LAY_CROSSED"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "FINISH_LAY_MULTIDIRECTIONAL"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("FINISH_LAY_CIRCULAR"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "FINISH_LAY_RADIAL"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("FINISH_LAY_PARTICULATE"), typeof(System.Object))
        }
    );
}

/// <summary>Method initUIScheme.</summary>
private void  initUIScheme()
{
    // Each caption label is linked to the control it describes.
    setBackColor(DIALOG_BACKGROUND);
    surfaceList.setCaptionLabel(surfaceLabel);
    maxRoughnessEdit.setCaptionLabel(maxLabel);
    minRoughnessEdit.setCaptionLabel(minLabel);
    rouSpacingEdit.setCaptionLabel(rouSpaceLabel);
    rouSampleLengthEdit.setCaptionLabel(sampLengthLabel);
    methodEdit.setCaptionLabel(methodLabel);
    allowanceEdit.setCaptionLabel(allowanceLabel);
    wavinessEdit.setCaptionLabel(wavinessLabel);
    wavSpacingEdit.setCaptionLabel(wavSpacingLabel);
    symbolComBox.setCaptionLabel(symbolLabel);
    layComBox.setCaptionLabel(layLabel);
    rotationEdit.setCaptionLabel(rotationLabel);
}

/// <summary>Method onRotationAngleValueChanged.</summary>
/// <param name="source">a Object value.</param>
/// <param name="event">a Event value.</param>
private void  onRotationAngleValueChanged(System.Object source, Event @event)
{
    // Acts only when the edit's angle differs from the mediator's by more than about 1e-6 degrees,
    // so values that already match the mediator, such as the one set in onCreateHandle, cause no
    // update.
    if (System.Math.Abs(rotationEdit.getAngle().getDegrees() -
    mediator.getRotationAngle().getDegrees()) > 1.00000000000000004792E-06)
    {
        // The mediator's angle is updated first; the flip check box is adjusted only when the
        // annotation is a FinishAnnotation.
        mediator.setRotationAngle(rotationEdit.getAngle());
        if (mediator.getAnnotation() is FinishAnnotation)
        {
            flipSetByAngleEdit = true;
            // In quadrants 2 and 3, text is flipped when the absolute angle lies strictly between
            // 90 and 270 degrees; for example, 180 gives |180| inside that range, so the box is
            // checked. The check box state reaches the mediator through flip_CheckedChanged.
            if (rotationEdit.getAngle().getQuadrant() > 1 && rotationEdit.getAngle().getQuadrant() < 4)
            {
                if (System.Math.Abs(rotationEdit.getAngle().getDegrees()) > 90.0 &&
                System.Math.Abs(rotationEdit.getAngle().getDegrees()) < 270.0)
                {
                    flipCheck.setChecked(true);
                }
                else
                {
                    flipCheck.setChecked(false);
                }
            }
            else if (System.Math.Abs(rotationEdit.getAngle().getDegrees() - 270) <
            1.00000000000000004792E-06 ||
            System.Math.Abs(rotationEdit.getAngle().getDegrees() + 90) < 1.00000000000000004792E-06)
            {
                flipCheck.setChecked(true);
            }
            else
            {
                flipCheck.setChecked(false);
            }
        }
    }
}

/// <summary>Method populateDialog.</summary>
private void  populateDialog()
{
    AnnotationFinishPage annotationfinishpage = this;
    // Copies the annotation into the controls; it does nothing while a handler holds insideChange
    // and does not take the flag itself.
    if (!(System.Convert.ToBoolean(insideChange) ? true : false))
    {
        // The leader box fills its own controls from the mediator.
        leaderBox.populateBox(mediator);
        FinishAnnotation finishannotation = (FinishAnnotation)mediator.getAnnotation();
        methodEdit.setText(finishannotation.getMethod());
        allowanceEdit.setText(finishannotation.getAllowance());
        wavinessEdit.setText(finishannotation.getWaviness());
        wavSpacingEdit.setText(finishannotation.getWaveSpacing());
        rouSampleLengthEdit.setText(finishannotation.getSampleLength());
        rouSpacingEdit.setText(finishannotation.getRoughnessSpacing());
        minRoughnessEdit.setText(finishannotation.getMinRoughness());
        maxRoughnessEdit.setText(finishannotation.getMaxRoughness());
        int standard = finishannotation.getStandard();
        // The combo and radio updates below run with populate set, so selectedIndexChanged and
        // standard_checkedChanged skip setIsEdited for them but still call noteChanges.
        populate = true;
        // Standards 2 and above store symbols offset by JIS_INDEX_OFFSET, which is 3, so the combo
        // index is the stored symbol minus 3. Example: JIS symbol 3 selects item 0, the only
        // JIS_SYMBOLS entry, while an ANSI or ISO symbol 5 selects item 5.
        symbolComBox.setSelectedIndex(standard >= 2
                ? finishannotation.getSymbol() - JIS_INDEX_OFFSET
                : finishannotation.getSymbol());
        // The lay code is used directly as the list position.
        layComBox.setSelectedIndex(finishannotation.getLay());
        // Standard codes 0, 1 and 2 map to ANSI, ISO and JIS, matching the button tab indices that
        // standard_checkedChanged stores.
        ANSIButton.setChecked((standard == 0 ? true : false));
        ISOButton.setChecked((standard == 1 ? true : false));
        JISButton.setChecked((standard == 2 ? true : false));
        populate = false;
        // Surface, rotation and flip are set after populate is cleared; setRotationAngle takes
        // insideChange itself while it updates the edit.
        annotationfinishpage.setSurfaceList();
        annotationfinishpage.setRotationAngle();
        // The stored flip state is shown in the check box, and flip_CheckedChanged passes any
        // resulting change on to the mediator.
        flipCheck.setChecked(finishannotation.getFlipText());
    }
}

/// <summary>Method setRotationAngle.</summary>
private void  setRotationAngle()
{
    // Returns when a handler already holds insideChange, as disableRotation does.
    if (System.Convert.ToBoolean(insideChange))
    {
        return;
    }
    insideChange = true;
    // Shows the annotation's own angle, or zero when the mediator has no annotation. If this
    // raises onRotationAngleValueChanged, that handler copies the angle to the mediator when it
    // differs by more than 1e-6 degrees.
    rotationEdit.setValue(mediator.getAnnotation() != null
                ? mediator.getAnnotation().getRotationAngle()
                : AngleUV.ZERO as object);
    insideChange = false;
}

/// <summary>Method roughness_enter.</summary>
/// <param name="source">a Object value.</param>
/// <param name="e">a Event value.</param>
private void  roughness_enter(System.Object source, Event e)
{
}

/// <summary>Method roughSampleSpace_enter.</summary>
/// <param name="source">a Object value.</param>
/// <param name="e">a Event value.</param>
private void  roughSampleSpace_enter(System.Object source, Event e)
{
}

/// <summary>Method selectedIndexChanged.</summary>
/// <param name="source">a Object value.</param>
/// <param name="e">a Event value.</param>
private void  selectedIndexChanged(System.Object source, Event e)
{
    // Skipped while insideChange is held; for example, standard_checkedChanged resets the symbol
    // selection itself without coming through here.
    if (!(System.Convert.ToBoolean(insideChange) ? true : false))
    {
        insideChange = true;
        FinishAnnotation finishannotation = (FinishAnnotation)mediator.getAnnotation();
        // Only symbolComBox and layComBox are wired to this handler; a selection of -1, meaning
        // nothing is selected, is treated as item 0.
        int i = ((FlatComboBox) source).getSelectedIndex();
        if (i < 0)
        {
            i = 0;
        }
        if (System.Convert.ToBoolean(source.Equals(symbolComBox)))
        {
            // Under JIS the combo index is shifted up by JIS_INDEX_OFFSET, so selecting item 0
            // stores symbol 3; under ANSI or ISO, index and symbol are equal.
            finishannotation.setSymbol(finishannotation.getStandard() >= 2
                        ? i + JIS_INDEX_OFFSET
                        : i);
        }
        if (System.Convert.ToBoolean(source.Equals(layComBox)))
        {
            finishannotation.setLay(i);
        }
        // Selections made by populateDialog do not count as user edits, but the mediator is still
        // notified below.
        if (!populate)
        {
                    mediator.setIsEdited(true);
        }
                mediator.noteChanges();
        insideChange = false;
    }
}

/// <summary>Method flip_CheckedChanged.</summary>
/// <param name="source">a Object value.</param>
/// <param name="e">a Event value.</param>
private void  flip_CheckedChanged(System.Object source, Event e)
{
    // Not guarded by insideChange: every state change, including those set by the rotation handler
    // or by populateDialog, is passed to the mediator.
    mediator.setFlipText(flipCheck.getChecked());
}

/// <summary>Method setSurfaceList.</summary>
private void  setSurfaceList()
{
    // Leaves exactly one entry, the target the owner reports for this mediator, replacing any
    // earlier one.
    surfaceList.removeAll();
    surfaceList.addItem(owner.getTarget(mediator));
}

/// <summary>Method standard_checkedChanged.</summary>
/// <param name="source">a Object value.</param>
/// <param name="e">a Event value.</param>
private void  standard_checkedChanged(System.Object source, Event e)
{
    // Skipped while insideChange is held, so standard changes made during another handler are not
    // processed again.
    if (!(System.Convert.ToBoolean(insideChange) ? true : false))
    {
        insideChange = true;
        FinishAnnotation finishannotation = (FinishAnnotation)mediator.getAnnotation();
        // This can run for a button being cleared as well as for the one being checked; only a
        // checked source updates the standard, so for a cleared source wasJIS and isJIS stay
        // equal.
        bool wasJIS = (finishannotation.getStandard() == 2 ? true : false) ? true : false;
        FlatRadioButton flatradiobutton = (FlatRadioButton) source;
        if (flatradiobutton.getChecked())
        {
            // The button's tab index is the standard code: ANSI 0, ISO 1, JIS 2.
            finishannotation.setStandard(flatradiobutton.getTabIndex());
        }
        bool isJIS = (finishannotation.getStandard() == 2 ? true : false) ? true : false;
        // The symbol list changes only when JIS is entered or left. Example: ANSI to JIS swaps in
        // JIS_SYMBOLS, selects item 0 and stores symbol 3; ANSI to ISO keeps the list and the
        // current symbol.
        if (System.Convert.ToBoolean(!(wasJIS == isJIS)))
        {
            symbolComBox.setItems(!(System.Convert.ToBoolean(isJIS) ? true : false)
                            ? ANSI_SYMBOLS
                            : JIS_SYMBOLS);
            // insideChange is still held, so this selection is ignored by selectedIndexChanged,
            // which is why the matching symbol is stored explicitly next.
            symbolComBox.setSelectedIndex(0);
            finishannotation.setSymbol(!(System.Convert.ToBoolean(isJIS) ? true : false)
                            ? 0
                            : JIS_INDEX_OFFSET);
        }
        if (!populate)
        {
                    mediator.setIsEdited(true);
        }
                // noteChanges runs even during populate, so the mediator hears about standard
                // changes made while the dialog is loading.
                mediator.noteChanges();
        insideChange = false;
    }
}

/// <summary>Method waviness_enter.</summary>
/// <param name="source">a Object value.</param>
/// <param name="e">a Event value.</param>
private void  waviness_enter(System.Object source, Event e)
{
}

/// <summary>Method initForm.</summary>
private void  initForm()
{
    // flag is always true, so the leader box below receives the negation of is2DWorkspace().
    bool flag = true ? true : false;
    setSize(new Point(444, 255));
    setText(LString.getLocalizedString("Surface_Finish"));
    materialRemovalBox.setControlID("materialRemovalBox");
    materialRemovalBox.setLocation(new Point(8, 180));
    materialRemovalBox.setSize(new Point(143, 42));
    materialRemovalBox.setTabIndex(4);
    materialRemovalBox.setTabStop(false);
    materialRemovalBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_863"));
    // leaderBox is created here rather than with the other controls because its constructor
    // argument depends on owner, which the constructor assigns before calling initForm.
    leaderBox = new LeaderBox((owner.is2DWorkspace() ? true : false) ^ flag);
    leaderBox.setLocation(new Point(280, 122));
    leaderBox.setSize(new Point(164, 110));
    leaderBox.setTabIndex(15);
    leaderBox.setTabStop(false);
    leaderBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_864"));
    methodLabel.setControlID("methodLabel");
    methodLabel.setLocation(new Point(280, 78));
    methodLabel.setSize(new Point(145, 16));
    methodLabel.setTabIndex(12);
    methodLabel.setTabStop(false);
    methodLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_865"));
    methodLabel.setTextAlign(17);
    methodEdit.setControlID("methodEdit");
    methodEdit.setLocation(new Point(280, 94));
    methodEdit.setSize(new Point(164, 20));
    methodEdit.setTabIndex(14);
    methodEdit.setText("");
    // All text edits share edit_textChanged, which tells them apart by the event source.
    methodEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    wavinessLabel.setControlID("wavinessLabel");
    wavinessLabel.setLocation(new Point(8, 18));
    wavinessLabel.setSize(new Point(66, 18));
    wavinessLabel.setTabIndex(0);
    wavinessLabel.setTabStop(false);
    wavinessLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_866"));
    wavinessLabel.setTextAlign(17);
    layLabel.setControlID("layLabel");
    layLabel.setLocation(new Point(159, 4));
    layLabel.setSize(new Point(99, 16));
    layLabel.setTabIndex(2);
    layLabel.setTabStop(false);
    layLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_867"));
    layLabel.setTextAlign(17);
    allowanceLabel.setControlID("allowanceLabel");
    allowanceLabel.setLocation(new Point(8, 18));
    allowanceLabel.setSize(new Point(66, 18));
    allowanceLabel.setTabIndex(0);
    allowanceLabel.setTabStop(false);
    allowanceLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_868"));
    allowanceLabel.setTextAlign(17);
    allowanceEdit.setControlID("allowanceEdit");
    allowanceEdit.setLocation(new Point(83, 16));
    allowanceEdit.setSize(new Point(52, 20));
    allowanceEdit.setTabIndex(1);
    allowanceEdit.setText("");
    allowanceEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    symbolLabel.setControlID("symbolLabel");
    symbolLabel.setLocation(new Point(8, 4));
    symbolLabel.setSize(new Point(48, 16));
    symbolLabel.setTabIndex(0);
    symbolLabel.setTabStop(false);
    symbolLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_869"));
    symbolLabel.setTextAlign(17);
    symbolComBox.setControlID("symbolComBox");
    symbolComBox.setLocation(new Point(8, 20));
    symbolComBox.setSize(new Point(143, 21));
    symbolComBox.setTabIndex(1);
    symbolComBox.setText("");
    symbolComBox.setStyle(2);
    // Uses the same eight keys as ANSI_SYMBOLS; initResources later replaces the list with
    // ANSI_SYMBOLS or JIS_SYMBOLS depending on the annotation's standard.
    symbolComBox.setItems(new System.Object[]
        {
            System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_870"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_871"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_872"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_873"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_874"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_875"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_876"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_877"), typeof(System.Object))
        }
    );
    symbolComBox.addOnSelectedIndexChanged(new EventHandler(this, "selectedIndexChanged"));
    wavinessEdit.setControlID("wavinessEdit");
    wavinessEdit.setLocation(new Point(104, 16));
    wavinessEdit.setSize(new Point(52, 20));
    wavinessEdit.setTabIndex(1);
    wavinessEdit.setText("");
    wavinessEdit.addOnEnter(new EventHandler(this, "waviness_enter"));
    wavinessEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    wavSpacingEdit.setControlID("wavSpacingEdit");
    wavSpacingEdit.setLocation(new Point(104, 40));
    wavSpacingEdit.setSize(new Point(52, 20));
    wavSpacingEdit.setTabIndex(3);
    wavSpacingEdit.setText("");
    wavSpacingEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    rouSpaceLabel.setControlID("rouSpaceLabel");
    rouSpaceLabel.setLocation(new Point(8, 66));
    rouSpaceLabel.setSize(new Point(58, 18));
    rouSpaceLabel.setTabIndex(4);
    rouSpaceLabel.setTabStop(false);
    // The roughness and waviness spacing labels share one localized string key.
    rouSpaceLabel.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
    rouSpaceLabel.setTextAlign(17);
    // The three standard buttons' tab indices, JIS 2, ISO 1 and ANSI 0, double as the standard
    // codes that standard_checkedChanged stores, so changing them changes what is saved.
    JISButton.setControlID("JISButton");
    JISButton.setLocation(new Point(8, 56));
    JISButton.setSize(new Point(96, 18));
    JISButton.setTabIndex(2);
    JISButton.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_878"));
    JISButton.addOnCheckedChanged(new EventHandler(this, "standard_checkedChanged"));
    ISOButton.setControlID("ISOButton");
    ISOButton.setLocation(new Point(8, 36));
    ISOButton.setSize(new Point(96, 18));
    ISOButton.setTabIndex(1);
    ISOButton.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_879"));
    ISOButton.addOnCheckedChanged(new EventHandler(this, "standard_checkedChanged"));
    ANSIButton.setControlID("ANSIButton");
    ANSIButton.setLocation(new Point(8, 16));
    ANSIButton.setSize(new Point(96, 18));
    ANSIButton.setTabIndex(0);
    ANSIButton.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_880"));
    ANSIButton.addOnCheckedChanged(new EventHandler(this, "standard_checkedChanged"));
    standardBox.setControlID("standardBox");
    standardBox.setLocation(new Point(159, 48));
    standardBox.setSize(new Point(113, 82));
    standardBox.setTabIndex(6);
    standardBox.setTabStop(false);
    standardBox.setText(LString.getLocalizedString("DLG_SheetPage_845"));
    minLabel.setControlID("minLabel");
    minLabel.setLocation(new Point(8, 42));
    minLabel.setSize(new Point(58, 18));
    minLabel.setTabIndex(2);
    minLabel.setTabStop(false);
    minLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_881"));
    minLabel.setTextAlign(17);
    maxLabel.setControlID("maxLabel");
    maxLabel.setLocation(new Point(8, 16));
    maxLabel.setSize(new Point(58, 18));
    maxLabel.setTabIndex(0);
    maxLabel.setTabStop(false);
    maxLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_882"));
    maxLabel.setTextAlign(17);
    rouSampleLengthEdit.setControlID("rouSampleLengthEdit");
    rouSampleLengthEdit.setLocation(new Point(83, 88));
    rouSampleLengthEdit.setSize(new Point(52, 20));
    rouSampleLengthEdit.setTabIndex(7);
    rouSampleLengthEdit.setText("");
    // The enter handlers wired here and on the waviness and roughness edits have empty bodies.
    rouSampleLengthEdit.addOnEnter(new EventHandler(this, "roughSampleSpace_enter"));
    rouSampleLengthEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    roughnessBox.setControlID("roughnessBox");
    roughnessBox.setLocation(new Point(8, 56));
    roughnessBox.setSize(new Point(143, 114));
    roughnessBox.setTabIndex(3);
    roughnessBox.setTabStop(false);
    roughnessBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_883"));
    rouSpacingEdit.setControlID("rouSpacingEdit");
    rouSpacingEdit.setLocation(new Point(83, 64));
    rouSpacingEdit.setSize(new Point(52, 20));
    rouSpacingEdit.setTabIndex(5);
    rouSpacingEdit.setText("");
    rouSpacingEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    minRoughnessEdit.setControlID("minRoughnessEdit");
    minRoughnessEdit.setLocation(new Point(83, 40));
    minRoughnessEdit.setSize(new Point(52, 20));
    minRoughnessEdit.setTabIndex(3);
    minRoughnessEdit.setText("");
    minRoughnessEdit.addOnEnter(new EventHandler(this, "roughness_enter"));
    minRoughnessEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    maxRoughnessEdit.setControlID("maxRoughnessEdit");
    maxRoughnessEdit.setLocation(new Point(83, 16));
    maxRoughnessEdit.setSize(new Point(52, 20));
    maxRoughnessEdit.setTabIndex(1);
    maxRoughnessEdit.setText("");
    maxRoughnessEdit.addOnEnter(new EventHandler(this, "roughness_enter"));
    maxRoughnessEdit.addOnTextChanged(new EventHandler(this, "edit_textChanged"));
    wavinessBox.setControlID("wavinessBox");
    wavinessBox.setLocation(new Point(280, 4));
    wavinessBox.setSize(new Point(164, 66));
    wavinessBox.setTabIndex(11);
    wavinessBox.setTabStop(false);
    wavinessBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_884"));
    layComBox.setControlID("layComBox");
    layComBox.setLocation(new Point(159, 20));
    layComBox.setSize(new Point(113, 21));
    layComBox.setTabIndex(2);
    layComBox.setText("");
    layComBox.setStyle(2);
    // initResources later replaces these items with the FINISH_LAY_ list, which has the same
    // number of entries.
    layComBox.setItems(new System.Object[]
        {
            System.Convert.ChangeType(LString.getLocalizedString("DLG_ChangeItemsWorkflowDialog_8"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_885"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_886"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_887"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_888"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_889"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString(
                "DLG_AnnotationFinishPage_890"), typeof(System.Object)), System.Convert.ChangeType(LString.getLocalizedString("DLG_AnnotationFinishPage_891"), typeof(System.Object))
        }
    );
    layComBox.addOnSelectedIndexChanged(new EventHandler(this, "selectedIndexChanged"));
    wavSpacingLabel.setControlID("wavSpacingLabel");
    wavSpacingLabel.setLocation(new Point(8, 40));
    wavSpacingLabel.setSize(new Point(48, 18));
    wavSpacingLabel.setTabIndex(2);
    wavSpacingLabel.setTabStop(false);
    wavSpacingLabel.setText(LString.getLocalizedString("DLG_FeatureLinearPatternPage_535"));
    wavSpacingLabel.setTextAlign(17);
    sampLengthLabel.setControlID("sampLengthLabel");
    sampLengthLabel.setLocation(new Point(8, 90));
    sampLengthLabel.setSize(new Point(58, 18));
    sampLengthLabel.setTabIndex(6);
    sampLengthLabel.setTabStop(false);
    sampLengthLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_892"));
    sampLengthLabel.setTextAlign(17);
    rotationLabel.setControlID("rotationLabel");
    rotationLabel.setLocation(new Point(159, 176));
    rotationLabel.setSize(new Point(100, 18));
    rotationLabel.setTabIndex(8);
    rotationLabel.setTabStop(false);
    rotationLabel.setText(LString.getLocalizedString("ROTATION_ANGLE_LABEL"));
    rotationEdit.setControlID("rotationEdit");
    rotationEdit.setLocation(new Point(159, 198));
    rotationEdit.setSize(new Point(88, 21));
    rotationEdit.setTabIndex(9);
    rotationEdit.setTabStop(true);
    // Value changes go to onRotationAngleValueChanged, which updates the mediator and also drives
    // flipCheck.
    rotationEdit.addOnValueChanged(new EventHandler(this, "onRotationAngleValueChanged"));
    flipCheck.setControlID("flipCheck");
    flipCheck.setLocation(new Point(159, 220));
    flipCheck.setSize(new Point(100, 23));
    flipCheck.setTabIndex(10);
    flipCheck.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_FlipText"));
    flipCheck.addOnCheckedChanged(new EventHandler(this, "flip_CheckedChanged"));
    surfaceList.setControlID("surfaceList");
    surfaceList.setLocation(new Point(156, 154));
    surfaceList.setSize(new Point(113, 24));
    surfaceList.setTabIndex(7);
    surfaceList.setText("");
    surfaceList.setMultiColumn(true);
    surfaceList.setUseTabStops(true);
    surfaceLabel.setControlID("surfaceLabel");
    surfaceLabel.setLocation(new Point(159, 138));
    surfaceLabel.setSize(new Point(100, 16));
    surfaceLabel.setTabIndex(4);
    surfaceLabel.setTabStop(false);
    surfaceLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_894"));
    surfaceLabel.setTextAlign(17);
    AnnotationFinishPage annotationfinishpage = this;
    // Top-level children of the page, one per slot of the sixteen-entry array; the contents of the
    // group boxes are attached to their boxes separately below.
    Control[] pageControls = new Control[16];
    pageControls[0] = flipCheck;
    pageControls[1] = leaderBox;
    pageControls[2] = surfaceLabel;
    pageControls[3] = surfaceList;
    pageControls[4] = rotationLabel;
    pageControls[5] = rotationEdit;
    pageControls[6] = methodLabel;
    pageControls[7] = methodEdit;
    pageControls[8] = layLabel;
    pageControls[9] = symbolLabel;
    pageControls[10] = layComBox;
    pageControls[11] = symbolComBox;
    pageControls[12] = materialRemovalBox;
    pageControls[13] = wavinessBox;
    pageControls[14] = roughnessBox;
    pageControls[15] = standardBox;
    annotationfinishpage.setNewControls(pageControls);
    // Each group box gets its own child list; none of the controls listed from here on appear in
    // pageControls.
    FlatGroupBox flatgroupbox = materialRemovalBox;
    Control[] materialRemovalControls = new Control[2];
    materialRemovalControls[0] = allowanceLabel;
    materialRemovalControls[1] = allowanceEdit;
    flatgroupbox.setNewControls(materialRemovalControls);
    FlatGroupBox flatgroupbox1 = standardBox;
    Control[] standardControls = new Control[3];
    standardControls[0] = ANSIButton;
    standardControls[1] = ISOButton;
    standardControls[2] = JISButton;
    flatgroupbox1.setNewControls(standardControls);
    FlatGroupBox flatgroupbox2 = roughnessBox;
    Control[] roughnessControls = new Control[8];
    roughnessControls[0] = sampLengthLabel;
    roughnessControls[1] = rouSpaceLabel;
    roughnessControls[2] = minLabel;
    roughnessControls[3] = maxLabel;
    roughnessControls[4] = rouSampleLengthEdit;
    roughnessControls[5] = rouSpacingEdit;
    roughnessControls[6] = minRoughnessEdit;
    roughnessControls[7] = maxRoughnessEdit;
    flatgroupbox2.setNewControls(roughnessControls);
    FlatGroupBox flatgroupbox3 = wavinessBox;
    Control[] wavinessControls = new Control[4];
    wavinessControls[0] = wavinessEdit;
    wavinessControls[1] = wavSpacingEdit;
    wavinessControls[2] = wavinessLabel;
    wavinessControls[3] = wavSpacingLabel;
    flatgroupbox3.setNewControls(wavinessControls);
}

/// <summary>Class FinishPageHelper.</summary>
public class FinishPageHelper : PageHelper
{
    /// <summary>
    /// The page whose mediator, helper and populateDialog the overrides use; as a nested class, the
    /// helper can reach the page's private members.
    /// </summary>
    private AnnotationFinishPage page;


/// <summary>Method updatePageHelper.</summary>
/// <param name="argument">a Object value.</param>
public
override void  updatePageHelper(System.Object argument)
{
    // When the mediator is no longer active the dialog is cancelled; otherwise the controls are
    // refreshed from the annotation and the OK state is checked again.
    if (!(System.Convert.ToBoolean(page.mediator.isActive()) ? true : false))
    {
        processCancel(getDialog());
    }
    else
    {
        page.populateDialog();
        // page.helper is this same helper instance, assigned in initMediator.
        page.helper.checkDialogOk();
    }
}

/// <summary>Method processOk.</summary>
/// <param name="dialog">a StandardDialog value.</param>
public
override bool processOk(StandardDialog dialog)
{
    // OK commits the mediator's current annotation and reports success by returning true.
    page.mediator.commitCurrentAnnotation();
    return true;
}

/// <summary>Method canEnableOk.</summary>
/// <param name="dialog">a StandardDialog value.</param>
public
override bool canEnableOk(StandardDialog dialog)
{
    // OK is enabled exactly when the mediator says the annotation can be committed; checkDialogOk
    // in onCreateHandle and updatePageHelper checks this again.
    return page.mediator.canCommit();
}

/// <summary>Method FinishPageHelper.</summary>
/// <param name="owningPage">a AnnotationFinishPage value.</param>
/// <param name="control">a UserControl value.</param>
/// <param name="pageMediator">a Mediator value.</param>
public FinishPageHelper(AnnotationFinishPage owningPage, UserControl control, Mediator pageMediator) :
base(control,
pageMediator)
{
// Stores the owning page; the base class receives the control and the mediator.
page = owningPage;
if (page == null)
{
    ObjectImpl.getClass(owningPage);
}
}
}
} // class AnnotationFinishPage
} // namespace com.renvonix.engineering.app
