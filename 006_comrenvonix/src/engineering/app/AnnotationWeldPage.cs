/*
 * Runs a dialog page that creates or edits a weld annotation, keeping its controls in step with
 * the WeldAnnotation held by the AnnotationWeldMediator from the owner's engineering context. The
 * static show method builds the page and opens it in a dialog through PageHelper. The nested
 * WeldPageHelper sends OK to the mediator's commit and enables OK from canCommit. Each control
 * handler writes its value into the annotation, choosing the near or far field by the selected
 * tab, then marks the mediator edited and calls noteChanges. populateDialog does the reverse, and
 * the shared insideChange flag stops those programmatic writes from echoing back through the
 * handlers.
 */
using com.renvonix;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.engineering.app
{
	public class AnnotationWeldPage : SymbolInsertionPage
	{
		/// <summary>
		/// Dialog helper that links the standard dialog's OK, cancel and update steps to this page
		/// and its mediator.
		/// </summary>
		public class WeldPageHelper : PageHelper
		{
			private AnnotationWeldPage page;

			/// <summary>
			/// Closes the dialog as cancelled when the mediator is no longer active; otherwise it
			/// reloads every control from the annotation and then re-evaluates whether OK may be
			/// enabled.
			/// </summary>
			public override void updatePageHelper(object argument)
			{
				if (!page.mediator.isActive())
				{
					processCancel(getDialog());
					return;
				}
				page.populateDialog();
				page.helper.checkDialogOk();
			}

			/// <summary>
			/// Commits the annotation being edited and returns true so the dialog goes on with its
			/// OK handling.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				page.mediator.commitCurrentAnnotation();
				return true;
			}

			/// <summary>
			/// OK follows the mediator's own canCommit check; the page adds no validation of its
			/// own.
			/// </summary>
			public override bool canEnableOk(StandardDialog dialog)
			{
				return page.mediator.canCommit();
			}

			/// <summary>
			/// Keeps the page so later callbacks can reach its mediator, its helper and
			/// populateDialog; the other two arguments go only to the base class.
			/// </summary>
			public WeldPageHelper(AnnotationWeldPage weldPage, UserControl dummy0, Mediator dummy1)
				: base(dummy0, dummy1)
			{
				page = weldPage;
			}
		}

		private const int NONE = 0;

		/// <summary>
		/// Re-entrancy guard shared by every handler, initCombo and populateDialog. It is set while
		/// controls are changed from code, so handlers fired by those changes return at once
		/// instead of writing partial values back into the annotation.
		/// </summary>
		private bool insideChange;

		/// <summary>
		/// Weld mediator taken from the owner's engineering context in initMediator; it holds the
		/// annotation that all handlers edit.
		/// </summary>
		private AnnotationWeldMediator mediator;

		/// <summary>
		/// Helper that owns the hosting dialog; the focus and rich-edit handlers reach the dialog
		/// through it.
		/// </summary>
		private PageHelper helper;

		private EngineeringBrowser owner;

		private com.fenvovio.jgl.Sequence arrowStyles;

		/// <summary>
		/// Read once from the style sheet singleton when the class is first loaded, then shared by
		/// every instance.
		/// </summary>
		private static Color DIALOG_BACKGROUND = StyleSheet.getSingleton().getDialogBackgroundColor();

		private Container components;

		private FlatGroupBox dimensionGroup;

		private FlatLabel contourLabel;

		private FlatLabel finishingMethodLabel;

		private FlatLabel grooveAngleLabel;

		private FlatLabel rootOpeningLabel;

		private FlatEdit leftWeldSymbolEdit;

		private FlatComboBox weldSymbolCombo;

		private FlatEdit rightWeldSymbolEdit;

		private FlatComboBox contourCombo;

		private FlatComboBox finishCombo;

		private FlatEdit grooveAngleEdit;

		private FlatEdit rootOpeningEdit;

		private FlatCheckBox allAroundCheck;

		private FlatCheckBox fieldWeldCheck;

		private FlatCheckBox pointDownCheck;

		private FlatCheckBox staggerCheck;

		private FlatRichEdit specificationProcessEdit;

		private LeaderBox leaderBox;

		private FlatLabel specificationlFlatLabel;

		private FlatLabel joinWithSpacerLabel;

		private FlatComboBox jointWithSpacerCombo;

		private FlatLabel weldSymbolLabel;

		private FlatListBox surfaceList;

		private FlatLabel faceOrPointFlatLabel;

		private FlatTabControl weldTab;

		private StandardTabPage farTab;

		private StandardTabPage nearTab;

		/// <summary>
		/// Private constructor; pages are made only through show, which also places the page in its
		/// dialog.
		/// </summary>
		private AnnotationWeldPage(EngineeringBrowser owner)
		{
			insideChange = false;
			components = new Container();
			dimensionGroup = new FlatGroupBox();
			contourLabel = new FlatLabel();
			finishingMethodLabel = new FlatLabel();
			grooveAngleLabel = new FlatLabel();
			rootOpeningLabel = new FlatLabel();
			leftWeldSymbolEdit = new FlatEdit();
			weldSymbolCombo = new FlatComboBox();
			rightWeldSymbolEdit = new FlatEdit();
			contourCombo = new FlatComboBox();
			finishCombo = new FlatComboBox();
			grooveAngleEdit = new FlatEdit();
			rootOpeningEdit = new FlatEdit();
			allAroundCheck = new FlatCheckBox();
			fieldWeldCheck = new FlatCheckBox();
			pointDownCheck = new FlatCheckBox();
			staggerCheck = new FlatCheckBox();
			specificationProcessEdit = new FlatRichEdit();
			specificationlFlatLabel = new FlatLabel();
			joinWithSpacerLabel = new FlatLabel();
			jointWithSpacerCombo = new FlatComboBox();
			weldSymbolLabel = new FlatLabel();
			surfaceList = new FlatListBox();
			faceOrPointFlatLabel = new FlatLabel();
			weldTab = new FlatTabControl();
			farTab = new StandardTabPage();
			nearTab = new StandardTabPage();
			setLocalizationMode(2);
			this.owner = owner;
			// The order matters. initForm creates leaderBox, which initMediator then wires to the
			// mediator. The mediator must exist before the scheme, process text, finish items and
			// populateDialog can read the annotation. populateDialog runs last so it fills
			// controls whose item lists are already in place.
			initForm();
			initMediator();
			setSymbolReceiver(specificationProcessEdit);
			initUIScheme();
			initProcessEdit();
			initResources();
			setHelpID("Weld");
			populateDialog();
			setLayout(0);
		}

		/// <summary>
		/// Opens the dialog in one of two ways: a plain call while an existing annotation is being
		/// modified, or the overload with the extra argument 12 when a new annotation is created.
		/// </summary>
		public static void show(EngineeringBrowser owner)
		{
			AnnotationWeldPage annotationWeldPage = new AnnotationWeldPage(owner);
			if (owner.getEngineeringContext().getAnnotationWeldMediator().isModifyingAnnotation())
			{
				PageHelper.showPageInDialog(owner, annotationWeldPage, annotationWeldPage.helper);
			}
			else
			{
				PageHelper.showPageInDialog(owner, annotationWeldPage, annotationWeldPage.helper, 12);
			}
		}

		/// <summary>
		/// Detaches the process-text handler before base disposal, then disposes the component
		/// container and drops the references to the mediator, the owner and the arrow styles.
		/// </summary>
		public override void dispose()
		{
			// Works because .NET delegates built on the same target and method compare equal, so
			// this removes the handler added in initForm.
			specificationProcessEdit.removeOnTextChanged(new EventHandler(onSpecificationProcessEditChanged));
			base.dispose();
			components.dispose();
			mediator = null;
			owner = null;
			arrowStyles = null;
		}

		/// <summary>
		/// Overrides the base behaviour with no action, so focus moving between child controls does
		/// nothing at page level.
		/// </summary>
		public override void childGotFocus(Control child)
		{
		}

		/// <summary>
		/// Re-checks OK once the native handle exists, so the button state matches the mediator's
		/// canCommit when the dialog first appears.
		/// </summary>
		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			helper.checkDialogOk();
		}

		/// <summary>
		/// Rebuilds a combo from a sequence of NameValuePair items. The first entry is a localized
		/// helper entry with null values; each pair then adds its name as the display text and its
		/// value for both remaining arguments. With a null sequence only the helper entry is left.
		/// Indexes stored in the annotation count from this helper entry, which is index 0.
		/// </summary>
		private void initCombo(FlatComboBox combo, com.fenvovio.jgl.Sequence items)
		{
			// Raising the guard stops the selection-change handlers from running while the combo
			// is cleared and refilled.
			insideChange = true;
			combo.beginUpdate();
			combo.removeAll();
			combo.addHelperEntry(LString.getLocalizedString("DLG_ChangeItemsWorkflowDialog_8"), null, null);
			// With no source annotation holder the helper entry is selected by default; otherwise
			// the selection is left for populateDialog to set from the stored index.
			if (mediator.getSourceAnnotationHolder() == null)
			{
				combo.setSelectedIndex(0);
			}
			if (items != null)
			{
				for (com.fenvovio.jgl.ForwardIterator forwardIterator = items.start(); !forwardIterator.atEnd(); )
				{
					NameValuePair nameValuePair = (NameValuePair)forwardIterator.nextElement();
					combo.addHelperEntry(nameValuePair.getName(), nameValuePair.getValue(), nameValuePair.getValue());
				}
			}
			combo.endUpdate();
			insideChange = false;
		}

		/// <summary>
		/// Fetches the shared weld mediator and, when starting a new annotation rather than
		/// modifying one, asks it for a clean annotation so earlier values do not carry over. Then
		/// it wires the leader box, creates the helper and fills the surface list.
		/// </summary>
		private void initMediator()
		{
			mediator = owner.getEngineeringContext().getAnnotationWeldMediator();
			if (!mediator.isModifyingAnnotation())
			{
				mediator.ensureCleanAnnotation();
			}
			leaderBox.setMediator(mediator);
			helper = new WeldPageHelper(this, this, mediator);
			setSurfaceList();
		}

		/// <summary>
		/// Loads the stored process text as RTF into the rich edit and sets its display font size;
		/// a null or empty process leaves the edit blank.
		/// </summary>
		private void initProcessEdit()
		{
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			string process = weldAnnotation.getProcess();
			if (process != null && StringImpl.length(process) != 0)
			{
				specificationProcessEdit.setRTF(process);
				specificationProcessEdit.setFontSize(StandardPage.TEXTNOTE_DISPLAY_FONTSIZE);
			}
		}

		/// <summary>
		/// Replaces the single placeholder item set in initForm with seven localized finishing
		/// methods. The finish handler stores both the selected index and that item's text.
		/// </summary>
		private void initResources()
		{
			finishCombo.setItems(new object[7]
			{
				LString.getLocalizedString("INSERT_WELD_NONE"),
				LString.getLocalizedString("INSERT_WELD_CHIPPING"),
				LString.getLocalizedString("INSERT_WELD_GRINDING"),
				LString.getLocalizedString("INSERT_WELD_HAMMERING"),
				LString.getLocalizedString("INSERT_WELD_MACHINING"),
				LString.getLocalizedString("INSERT_WELD_ROLLING"),
				LString.getLocalizedString("INSERT_WELD_UNSPECIFIED")
			});
			// As in initCombo, index 0 is preselected only when there is no source annotation
			// holder.
			if (mediator.getSourceAnnotationHolder() == null)
			{
				finishCombo.setSelectedIndex(0);
			}
		}

		/// <summary>
		/// Applies the background colour, selects the near tab for new annotations and fills the
		/// three figure-based combos from the mediator's lists.
		/// </summary>
		private void initUIScheme()
		{
			setBackColor(DIALOG_BACKGROUND);
			if (mediator.getSourceAnnotationHolder() == null)
			{
				weldTab.setSelectedTab(nearTab);
			}
			initCombo(contourCombo, mediator.getContours());
			initCombo(jointWithSpacerCombo, mediator.getSpacers());
			initCombo(weldSymbolCombo, mediator.getWeldSymbols());
		}

		/// <summary>
		/// Stores the chosen finish index and its display text on the side named by the selected
		/// tab. Any tab other than the far one counts as near.
		/// </summary>
		private void onFinishComboSelectionChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			// Holds the annotation's monitor while both values of the pair are written.
			lock (weldAnnotation)
			{
				int selectedIndex = finishCombo.getSelectedIndex();
				string currentFinish = finishCombo.getSelectedItem().ToString();
				if (weldTab.getSelectedTab().Equals(farTab))
				{
					weldAnnotation.setFinishFarIndex(selectedIndex);
					weldAnnotation.setFinishFar(currentFinish);
				}
				else
				{
					weldAnnotation.setFinishNearIndex(selectedIndex);
					weldAnnotation.setFinishNear(currentFinish);
				}
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Looks up the FigureUV carried by the selected NameValuePair and stores it, with its
		/// index, on the near or far side.
		/// </summary>
		private void onContourComboSelectionChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			int selectedIndex = contourCombo.getSelectedIndex();
			// Selecting the helper entry at index 0 passes whatever value that entry carries;
			// initCombo created it with null values.
			com.renvonix.geometry.FigureUV figureUV = (com.renvonix.geometry.FigureUV)((NameValuePair)contourCombo.getItem(selectedIndex)).getValue();
			if (weldTab.getSelectedTab().Equals(farTab))
			{
				weldAnnotation.setContourFarIndex(selectedIndex);
				weldAnnotation.setContourFar(figureUV);
			}
			else
			{
				weldAnnotation.setContourNearIndex(selectedIndex);
				weldAnnotation.setContourNear(figureUV);
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Brings the hosting dialog to the front whenever the page gains focus.
		/// </summary>
		private void onGotFocus(object source, Event e)
		{
			helper.getDialog().bringToFront();
		}

		/// <summary>
		/// Stores the spacer figure and index; the spacer is shared by both sides, not split into
		/// near and far.
		/// </summary>
		private void onJointWithSpacerComboSelectionChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			int selectedIndex = jointWithSpacerCombo.getSelectedIndex();
			com.renvonix.geometry.FigureUV figureUV = (com.renvonix.geometry.FigureUV)((NameValuePair)jointWithSpacerCombo.getItem(selectedIndex)).getValue();
			weldAnnotation.setSpacerIndex(selectedIndex);
			weldAnnotation.setSpacer(figureUV);
			// Any spacer other than the helper entry disables the weld symbol combo. For example,
			// index 2 disables it and index 0 enables it again. The annotation's existing weld
			// symbols are left as they were.
			if (selectedIndex != 0)
			{
				weldSymbolCombo.setEnabled(false);
			}
			else
			{
				weldSymbolCombo.setEnabled(true);
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Stores the field-weld flag and lets the point-down check be used only while field weld
		/// is checked.
		/// </summary>
		private void onFieldWeldCheckChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			weldAnnotation.setField(fieldWeldCheck.getChecked());
			pointDownCheck.setEnabled(fieldWeldCheck.getChecked());
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Stores the all-around flag; like the other check boxes it is wired to the click event.
		/// </summary>
		private void onAllAroundCheckChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			weldAnnotation.setAllAround(allAroundCheck.getChecked());
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Stores whether the symbol is displayed pointing down; the check is enabled only while
		/// field weld is checked.
		/// </summary>
		private void onPointDownCheckChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			weldAnnotation.setDisplayPointingDown(pointDownCheck.getChecked());
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Converts the rich edit's content into the annotation's process text on every change.
		/// </summary>
		private void onSpecificationProcessEditChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			// The annotation scale is read first so the stored RTF font size can be rescaled by
			// it.
			float scale = (float)mediator.getAnnotation().getScale();
			string processRtf = "";
			// Text that is empty after trimming, such as "   ", stores an empty string instead of
			// RTF; otherwise the RTF is saved with its font size changed by the scale.
			if (StringImpl.length(StringImpl.trim(specificationProcessEdit.getText())) > 0)
			{
				processRtf = RichTextHelper.modifyRTFFontSize(specificationProcessEdit.getRTF(), scale);
			}
			weldAnnotation.setProcess(processRtf);
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Saves the groove angle as raw text with no numeric check, on the side picked by the
		/// selected tab.
		/// </summary>
		private void onGrooveAngleEditTextChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			if (weldTab.getSelectedTab().Equals(farTab))
			{
				weldAnnotation.setGrooveFar(grooveAngleEdit.getText());
			}
			else
			{
				weldAnnotation.setGrooveNear(grooveAngleEdit.getText());
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Saves the root opening as raw text on the near or far side, the same way as the groove
		/// angle.
		/// </summary>
		private void onRootOpeningTextChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			if (weldTab.getSelectedTab().Equals(farTab))
			{
				weldAnnotation.setRootOpeningFar(rootOpeningEdit.getText());
			}
			else
			{
				weldAnnotation.setRootOpeningNear(rootOpeningEdit.getText());
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// While the multiline rich edit has focus, the dialog stops handling Return, so Return
		/// stays in the edit (it accepts returns) instead of going to the dialog. The null check
		/// covers a page with no dialog yet.
		/// </summary>
		private void onRichEditEnter(object source, Event e)
		{
			StandardDialog dialog = helper.getDialog();
			if (dialog != null)
			{
				dialog.setHandleReturn(false);
			}
		}

		/// <summary>
		/// Gives Return handling back to the dialog once focus leaves the rich edit.
		/// </summary>
		private void onRichEditLeave(object source, Event e)
		{
			StandardDialog dialog = helper.getDialog();
			if (dialog != null)
			{
				dialog.setHandleReturn(true);
			}
		}

		/// <summary>
		/// Stores the stagger flag; the check is enabled only under the rule kept in the weld
		/// symbol handler.
		/// </summary>
		private void onStaggerCheckChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			weldAnnotation.setStagger(staggerCheck.getChecked());
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Stores the selected weld symbol figure and index on the current side, then recomputes
		/// whether stagger is allowed.
		/// </summary>
		private void onWeldSymboComboSelectionChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			int selectedIndex = weldSymbolCombo.getSelectedIndex();
			com.renvonix.geometry.FigureUV figureUV = (com.renvonix.geometry.FigureUV)((NameValuePair)weldSymbolCombo.getItem(selectedIndex)).getValue();
			if (weldTab.getSelectedTab().Equals(farTab))
			{
				weldAnnotation.setWeldFarIndex(selectedIndex);
				weldAnnotation.setWeldFar(figureUV);
			}
			else
			{
				weldAnnotation.setWeldNearIndex(selectedIndex);
				weldAnnotation.setWeldNear(figureUV);
			}
			// Stagger stays available only when both sides have weld index 4 and the spacer index
			// is 0. For example, far 4, near 4 and spacer 0 enable it; changing near to 2 unchecks
			// and disables the box and clears the annotation's stagger flag.
			if (weldAnnotation.getWeldFarIndex() == 4 && weldAnnotation.getWeldNearIndex() == 4 && weldAnnotation.getSpacerIndex() == 0)
			{
				staggerCheck.setEnabled(true);
			}
			else
			{
				staggerCheck.setChecked(false);
				staggerCheck.setEnabled(false);
				weldAnnotation.setStagger(false);
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Saves the text left of the weld symbol on the near or far side.
		/// </summary>
		private void onWeldSymbolLeftTextChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			if (weldTab.getSelectedTab().Equals(farTab))
			{
				weldAnnotation.setWeldLeftFar(leftWeldSymbolEdit.getText());
			}
			else
			{
				weldAnnotation.setWeldLeftNear(leftWeldSymbolEdit.getText());
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Saves the text right of the weld symbol on the near or far side.
		/// </summary>
		private void onWeldSymbolRightTextChanged(object source, Event e)
		{
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			if (weldTab.getSelectedTab().Equals(farTab))
			{
				weldAnnotation.setWeldRightFar(rightWeldSymbolEdit.getText());
			}
			else
			{
				weldAnnotation.setWeldRightNear(rightWeldSymbolEdit.getText());
			}
			mediator.setIsEdited(true);
			mediator.noteChanges();
			insideChange = false;
		}

		/// <summary>
		/// Switching tabs changes no annotation values here and does not reload the controls. It
		/// only marks the mediator edited and notifies it; the controls show the other side's
		/// values only when populateDialog runs, as it does in the helper's updatePageHelper.
		/// </summary>
		private void onWeldTabIndexChanged(object source, Event e)
		{
			mediator.setIsEdited(true);
			mediator.noteChanges();
		}

		/// <summary>
		/// Copies the annotation into the controls. The side-specific edits and combos come from
		/// the near or far fields according to the selected tab, and the spacer, the four checks,
		/// the surface list and the leader box are filled either way.
		/// </summary>
		private void populateDialog()
		{
			// Returns without refreshing when called while a handler or combo rebuild is already
			// running, so a change in progress is not overwritten.
			if (insideChange)
			{
				return;
			}
			insideChange = true;
			WeldAnnotation weldAnnotation = (WeldAnnotation)mediator.getAnnotation();
			// Only the near tab reads the near fields; any other selection reads the far fields.
			if (weldTab.getSelectedTab().Equals(nearTab))
			{
				grooveAngleEdit.setText(weldAnnotation.getGrooveNear());
				rootOpeningEdit.setText(weldAnnotation.getRootOpeningNear());
				leftWeldSymbolEdit.setText(weldAnnotation.getWeldLeftNear());
				rightWeldSymbolEdit.setText(weldAnnotation.getWeldRightNear());
				finishCombo.setSelectedIndex(weldAnnotation.getFinishNearIndex());
				contourCombo.setSelectedIndex(weldAnnotation.getContourNearIndex());
				weldSymbolCombo.setSelectedIndex(weldAnnotation.getWeldNearIndex());
			}
			else
			{
				grooveAngleEdit.setText(weldAnnotation.getGrooveFar());
				rootOpeningEdit.setText(weldAnnotation.getRootOpeningFar());
				leftWeldSymbolEdit.setText(weldAnnotation.getWeldLeftFar());
				rightWeldSymbolEdit.setText(weldAnnotation.getWeldRightFar());
				finishCombo.setSelectedIndex(weldAnnotation.getFinishFarIndex());
				contourCombo.setSelectedIndex(weldAnnotation.getContourFarIndex());
				weldSymbolCombo.setSelectedIndex(weldAnnotation.getWeldFarIndex());
			}
			jointWithSpacerCombo.setSelectedIndex(weldAnnotation.getSpacerIndex());
			allAroundCheck.setChecked(weldAnnotation.isAllAround());
			fieldWeldCheck.setChecked(weldAnnotation.isField());
			pointDownCheck.setChecked(weldAnnotation.isDisplayPointingDown());
			staggerCheck.setChecked(weldAnnotation.isStagger());
			setSurfaceList();
			leaderBox.populateBox(mediator);
			insideChange = false;
		}

		/// <summary>
		/// Shows the single target the owner reports for the mediator, replacing any earlier entry.
		/// </summary>
		private void setSurfaceList()
		{
			surfaceList.removeAll();
			surfaceList.addItem(owner.getTarget(mediator));
		}

		/// <summary>
		/// Lays out and wires every control. The handlers attached here check insideChange, so they
		/// are inert during construction until the guard is released.
		/// </summary>
		private void initForm()
		{
			setSize(new Point(479, 300));
			setText(LString.getLocalizedString("Weld"));
			addOnGotFocus(new EventHandler(onGotFocus));
			weldTab.setControlID("weldTab");
			weldTab.setLocation(new Point(8, 8));
			weldTab.setSize(new Point(288, 207));
			weldTab.setTabIndex(0);
			weldTab.setText("");
			weldTab.setSelectedIndex(0);
			weldTab.addOnSelectedIndexChanged(new EventHandler(onWeldTabIndexChanged));
			nearTab.setControlID("nearTab");
			nearTab.setLocation(new Point(4, 25));
			nearTab.setSize(new Point(280, 170));
			nearTab.setTabIndex(0);
			nearTab.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_933"));
			farTab.setControlID("farTab");
			farTab.setLocation(new Point(4, 25));
			farTab.setSize(new Point(280, 170));
			farTab.setTabIndex(1);
			farTab.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_932"));
			// The group box is placed over the tab control's area, while the tab pages get no
			// child controls. The selected tab only decides whether the group's fields read and
			// write the near or far side.
			dimensionGroup.setControlID("dimensionGroup");
			dimensionGroup.setLocation(new Point(16, 38));
			dimensionGroup.setSize(new Point(272, 168));
			dimensionGroup.setTabIndex(1);
			dimensionGroup.setTabStop(false);
			dimensionGroup.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_920"));
			finishingMethodLabel.setControlID("finishingMethodLabel");
			finishingMethodLabel.setLocation(new Point(8, 24));
			finishingMethodLabel.setSize(new Point(125, 16));
			finishingMethodLabel.setTabIndex(0);
			finishingMethodLabel.setTabStop(false);
			finishingMethodLabel.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_922"));
			finishingMethodLabel.setTextAlign(4);
			finishCombo.setControlID("finishCombo");
			finishCombo.setLocation(new Point(140, 22));
			finishCombo.setSize(new Point(124, 21));
			finishCombo.setTabIndex(1);
			finishCombo.setText("");
			finishCombo.setStyle(2);
			// A placeholder item only; initResources replaces it with the full finishing list.
			finishCombo.setItems(new object[1]
			{
				LString.getLocalizedString("DLG_ChangeItemsWorkflowDialog_8")
			});
			finishCombo.addOnSelectedIndexChanged(new EventHandler(onFinishComboSelectionChanged));
			finishCombo.setCaptionLabel(finishingMethodLabel);
			contourLabel.setControlID("contourLabel");
			contourLabel.setLocation(new Point(8, 48));
			contourLabel.setSize(new Point(125, 16));
			contourLabel.setTabIndex(2);
			contourLabel.setTabStop(false);
			contourLabel.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_921"));
			contourLabel.setTextAlign(1);
			contourCombo.setControlID("contourCombo");
			contourCombo.setLocation(new Point(140, 48));
			contourCombo.setSize(new Point(124, 21));
			contourCombo.setTabIndex(3);
			contourCombo.setText("");
			contourCombo.setStyle(2);
			contourCombo.addOnSelectedIndexChanged(new EventHandler(onContourComboSelectionChanged));
			contourCombo.setCaptionLabel(contourLabel);
			grooveAngleLabel.setControlID("grooveAngleLabel");
			grooveAngleLabel.setLocation(new Point(8, 72));
			grooveAngleLabel.setSize(new Point(125, 16));
			grooveAngleLabel.setTabIndex(4);
			grooveAngleLabel.setTabStop(false);
			grooveAngleLabel.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_923"));
			grooveAngleLabel.setTextAlign(1);
			grooveAngleEdit.setControlID("grooveAngleEdit");
			grooveAngleEdit.setLocation(new Point(140, 72));
			grooveAngleEdit.setSize(new Point(80, 20));
			grooveAngleEdit.setTabIndex(5);
			grooveAngleEdit.setText("");
			grooveAngleEdit.addOnTextChanged(new EventHandler(onGrooveAngleEditTextChanged));
			grooveAngleEdit.setCaptionLabel(grooveAngleLabel);
			rootOpeningLabel.setControlID("rootOpeningLabel");
			rootOpeningLabel.setLocation(new Point(8, 96));
			rootOpeningLabel.setSize(new Point(125, 16));
			rootOpeningLabel.setTabIndex(6);
			rootOpeningLabel.setTabStop(false);
			rootOpeningLabel.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_924"));
			rootOpeningLabel.setTextAlign(1);
			rootOpeningEdit.setControlID("rootOpeningEdit");
			rootOpeningEdit.setLocation(new Point(140, 96));
			rootOpeningEdit.setSize(new Point(80, 20));
			rootOpeningEdit.setTabIndex(7);
			rootOpeningEdit.setText("");
			rootOpeningEdit.addOnTextChanged(new EventHandler(onRootOpeningTextChanged));
			rootOpeningEdit.setCaptionLabel(rootOpeningLabel);
			weldSymbolLabel.setControlID("weldSymbolLabel");
			weldSymbolLabel.setLocation(new Point(8, 120));
			weldSymbolLabel.setSize(new Point(125, 16));
			weldSymbolLabel.setTabIndex(8);
			weldSymbolLabel.setTabStop(false);
			weldSymbolLabel.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_931"));
			weldSymbolLabel.setTextAlign(17);
			leftWeldSymbolEdit.setControlID("leftWeldSymbolEdit");
			leftWeldSymbolEdit.setLocation(new Point(8, 136));
			leftWeldSymbolEdit.setSize(new Point(56, 20));
			leftWeldSymbolEdit.setTabIndex(9);
			leftWeldSymbolEdit.setText("");
			leftWeldSymbolEdit.addOnTextChanged(new EventHandler(onWeldSymbolLeftTextChanged));
			leftWeldSymbolEdit.setCaptionLabel(weldSymbolLabel);
			weldSymbolCombo.setControlID("weldSymbolCombo");
			weldSymbolCombo.setLocation(new Point(72, 136));
			weldSymbolCombo.setSize(new Point(121, 21));
			weldSymbolCombo.setVariableListWidth(true);
			weldSymbolCombo.setTabIndex(10);
			weldSymbolCombo.setText("");
			weldSymbolCombo.setStyle(2);
			weldSymbolCombo.addOnSelectedIndexChanged(new EventHandler(onWeldSymboComboSelectionChanged));
			weldSymbolCombo.setCaptionLabel(weldSymbolLabel);
			rightWeldSymbolEdit.setControlID("rightWeldSymbolEdit");
			rightWeldSymbolEdit.setLocation(new Point(200, 136));
			rightWeldSymbolEdit.setSize(new Point(64, 20));
			rightWeldSymbolEdit.setTabIndex(11);
			rightWeldSymbolEdit.setText("");
			rightWeldSymbolEdit.addOnTextChanged(new EventHandler(onWeldSymbolRightTextChanged));
			rightWeldSymbolEdit.setCaptionLabel(weldSymbolLabel);
			faceOrPointFlatLabel.setControlID("faceOrPointFlatLabel");
			faceOrPointFlatLabel.setLocation(new Point(304, 8));
			faceOrPointFlatLabel.setSize(new Point(150, 16));
			faceOrPointFlatLabel.setTabIndex(2);
			faceOrPointFlatLabel.setTabStop(false);
			faceOrPointFlatLabel.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_894"));
			surfaceList.setControlID("surfaceList");
			surfaceList.setLocation(new Point(304, 25));
			surfaceList.setSize(new Point(168, 34));
			surfaceList.setTabIndex(3);
			surfaceList.setText("");
			surfaceList.setUseTabStops(true);
			surfaceList.setCaptionLabel(faceOrPointFlatLabel);
			specificationlFlatLabel.setControlID("specificationlFlatLabel");
			specificationlFlatLabel.setLocation(new Point(304, 59));
			specificationlFlatLabel.setSize(new Point(150, 16));
			specificationlFlatLabel.setTabIndex(4);
			specificationlFlatLabel.setTabStop(false);
			specificationlFlatLabel.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_929"));
			specificationlFlatLabel.setTextAlign(17);
			specificationProcessEdit.setControlID("specificationProcessEdit");
			specificationProcessEdit.setLocation(new Point(304, 78));
			specificationProcessEdit.setSize(new Point(168, 72));
			specificationProcessEdit.setTabIndex(5);
			specificationProcessEdit.setText("");
			specificationProcessEdit.selectAll();
			specificationProcessEdit.setTabStop(true);
			specificationProcessEdit.setFont(StandardPage.STANDARD_FONT);
			specificationProcessEdit.setAcceptsReturn(true);
			specificationProcessEdit.setScrollBars(2);
			specificationProcessEdit.addOnEnter(new EventHandler(onRichEditEnter));
			specificationProcessEdit.addOnLeave(new EventHandler(onRichEditLeave));
			specificationProcessEdit.setMultiline(true);
			specificationProcessEdit.addOnTextChanged(new EventHandler(onSpecificationProcessEditChanged));
			specificationProcessEdit.setCaptionLabel(specificationlFlatLabel);
			// The insert-symbol button comes from the base class; it starts disabled and is placed
			// below the process edit.
			insertSymbolButton.setLocation(new Point(402, 154));
			insertSymbolButton.setTabIndex(6);
			insertSymbolButton.addOnClick(new EventHandler(onInsertSymbolButtonClicked));
			insertSymbolButton.setEnabled(false);
			// The leader box is created here rather than in the constructor, and its third flag is
			// true only outside a 2D workspace; initMediator relies on it already existing.
			leaderBox = new LeaderBox(true, false, !owner.is2DWorkspace());
			leaderBox.setLocation(new Point(304, 179));
			leaderBox.setSize(new Point(168, 110));
			leaderBox.setTabIndex(7);
			leaderBox.setTabStop(false);
			leaderBox.setText(LString.getLocalizedString("DLG_AnnotationFinishPage_864"));
			joinWithSpacerLabel.setControlID("joinWithSpacerLabel");
			joinWithSpacerLabel.setLocation(new Point(8, 222));
			joinWithSpacerLabel.setSize(new Point(150, 16));
			joinWithSpacerLabel.setTabIndex(8);
			joinWithSpacerLabel.setTabStop(false);
			joinWithSpacerLabel.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_930"));
			joinWithSpacerLabel.setTextAlign(17);
			jointWithSpacerCombo.setControlID("jointWithSpacerCombo");
			jointWithSpacerCombo.setLocation(new Point(144, 222));
			jointWithSpacerCombo.setSize(new Point(151, 21));
			jointWithSpacerCombo.setVariableListWidth(true);
			jointWithSpacerCombo.setTabIndex(9);
			jointWithSpacerCombo.setText("");
			jointWithSpacerCombo.setStyle(2);
			jointWithSpacerCombo.addOnSelectedIndexChanged(new EventHandler(onJointWithSpacerComboSelectionChanged));
			jointWithSpacerCombo.setCaptionLabel(joinWithSpacerLabel);
			allAroundCheck.setControlID("allAroundCheck");
			allAroundCheck.setLocation(new Point(8, 251));
			allAroundCheck.setSize(new Point(80, 18));
			allAroundCheck.setTabIndex(10);
			allAroundCheck.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_925"));
			allAroundCheck.setChecked(false);
			allAroundCheck.setThreeState(false);
			allAroundCheck.setCheckState(0);
			allAroundCheck.addOnClick(new EventHandler(onAllAroundCheckChanged));
			fieldWeldCheck.setControlID("fieldWeldCheck");
			fieldWeldCheck.setLocation(new Point(8, 275));
			fieldWeldCheck.setSize(new Point(130, 18));
			fieldWeldCheck.setTabIndex(11);
			fieldWeldCheck.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_926"));
			fieldWeldCheck.setChecked(false);
			fieldWeldCheck.setThreeState(false);
			fieldWeldCheck.setCheckState(0);
			fieldWeldCheck.addOnClick(new EventHandler(onFieldWeldCheckChanged));
			pointDownCheck.setControlID("pointDownCheck");
			pointDownCheck.setEnabled(false);
			pointDownCheck.setLocation(new Point(144, 251));
			pointDownCheck.setSize(new Point(150, 18));
			pointDownCheck.setTabIndex(12);
			pointDownCheck.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_927"));
			pointDownCheck.setChecked(false);
			pointDownCheck.setThreeState(false);
			pointDownCheck.setCheckState(0);
			pointDownCheck.addOnClick(new EventHandler(onPointDownCheckChanged));
			staggerCheck.setControlID("staggerCheck");
			staggerCheck.setEnabled(false);
			staggerCheck.setLocation(new Point(144, 275));
			staggerCheck.setSize(new Point(150, 18));
			staggerCheck.setTabIndex(13);
			staggerCheck.setText(LString.getLocalizedString("DLG_AnnotationWeldPage_928"));
			staggerCheck.setChecked(false);
			staggerCheck.setThreeState(false);
			staggerCheck.setCheckState(0);
			staggerCheck.addOnClick(new EventHandler(onStaggerCheckChanged));
			// Fourteen controls sit directly on the page, including the dimension group and the
			// tab control.
			setNewControls(new Control[14]
			{
				insertSymbolButton,
				leaderBox,
				specificationlFlatLabel,
				dimensionGroup,
				weldTab,
				faceOrPointFlatLabel,
				surfaceList,
				specificationProcessEdit,
				jointWithSpacerCombo,
				joinWithSpacerLabel,
				staggerCheck,
				pointDownCheck,
				fieldWeldCheck,
				allAroundCheck
			});
			// These twelve dimension controls belong to the group box, so they keep their
			// positions whichever tab is selected.
			dimensionGroup.setNewControls(new Control[12]
			{
				weldSymbolLabel,
				weldSymbolCombo,
				contourCombo,
				finishCombo,
				rootOpeningEdit,
				grooveAngleEdit,
				rightWeldSymbolEdit,
				leftWeldSymbolEdit,
				rootOpeningLabel,
				grooveAngleLabel,
				contourLabel,
				finishingMethodLabel
			});
			// The two tab pages are added near first and far second, matching their tab indexes 0
			// and 1.
			weldTab.setNewControls(new Control[2]
			{
				nearTab,
				farTab
			});
		}
	}
}
