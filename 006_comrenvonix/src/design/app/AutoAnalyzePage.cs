/*
 * Shows a warning page ahead of auto-analyze. The page can hold an analyze message, a
 * complex-primitive message, or both, each with its own do-not-show checkbox. The constructor
 * reduces its two flags to one layout value, and initForm, showPage and the nested observer all
 * branch on that value for size, visibility, button text and the OK action. Checkbox clicks write
 * straight into the general options profile, so a choice is kept even if the user then cancels. On
 * OK the observer runs an analyze or sketch-mode command and then selects the sketch.
 */
using System;
using System.Drawing;

namespace com.renvonix.design.app
{
	/// <summary>
	/// AutoAnalyze is a dialog steering the user to involve in a direct operation prior to auto-analyze.
	/// </summary>
	public class AutoAnalyzePage : com.renvonix.ui.StandardPage
	{
		/// <summary>
		/// layoutIndicator holds one of these three values, and every layout and behaviour choice
		/// in the page compares against them, so a new value would need handling in each branch.
		/// </summary>
		public const int LAYOUT_WITH_ANALYZE_MESSAGE = 0;
		public const int LAYOUT_WITH_COMPLEX_PRIMITIVE_MESSAGE = 1;
		public const int LAYOUT_WITH_BOTH_MESSAGES = 2;

		private DesignEditor editor;
		private IDesignSketch sketch;

		/// <summary>
		/// General options profile, fetched once in the constructor; both checkbox handlers write
		/// their settings into it.
		/// </summary>
		private com.renvonix.utils.Profile profile;

		private com.renvonix.ui.FlatLabel analyzeMessageLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox doNotShowAnalyzeAgainCheck = new com.renvonix.ui.FlatCheckBox();

		private com.renvonix.ui.FlatLabel complexPrimitiveMessageLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatCheckBox doNotShowComplexPrimitiveAgainCheck = new com.renvonix.ui.FlatCheckBox();

		private int layoutIndicator;	// indicates which warning is being displayed - if both, then this is 
		// set equal to LAYOUT_WITH_BOTH_MESSAGES

		public AutoAnalyzePage(DesignEditor editor,
			IDesignSketch sketchToAnalyze,
			bool showAnalyzeWarning,
			bool showComplexPrimitiveWarning)
		{
			setLocalizationMode(2);

			this.editor = editor;
			this.sketch = sketchToAnalyze;
			// The cast assumes the entry under the general options key is a Profile; any other
			// type makes the constructor throw.
			profile = (com.renvonix.utils.Profile) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(
				com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);

			// For example, true and false gives the analyze layout, and false and true the
			// complex-primitive layout; false and false also ends in the complex-primitive layout
			// through the final else.
			if (showAnalyzeWarning && showComplexPrimitiveWarning)
			{
				layoutIndicator = LAYOUT_WITH_BOTH_MESSAGES;
			}
			else if (showAnalyzeWarning)
			{
				layoutIndicator = LAYOUT_WITH_ANALYZE_MESSAGE;
			}
			else
			{
				layoutIndicator = LAYOUT_WITH_COMPLEX_PRIMITIVE_MESSAGE;
			}
			// initForm reads layoutIndicator for sizes and visibility, so it must run after the
			// value is chosen above.
			initForm(); setLayout(layoutIndicator);
			setHelpID("sketch_problem_diag");
		}

		public override void showPage()
		{
			com.renvonix.ui.StandardDialog dlg = new com.renvonix.ui.StandardDialog(editor, this, new AutoAnalyzeDialogObserver(this), 
				3);

			// The show-me text is used exactly in the two layouts where processOk runs the analyze
			// command; the complex-primitive layout gets the edit-sketch text and the sketch-mode
			// command.
			if (layoutIndicator == LAYOUT_WITH_BOTH_MESSAGES ||
				layoutIndicator == LAYOUT_WITH_ANALYZE_MESSAGE)
			{
				dlg.setOKButtonText(com.renvonix.executive.locale.LString.getLocalizedString(
					"AUTOANALYZE_DLG_SHOWMEBUTTON"));
			}
			else
			{
				dlg.setOKButtonText(com.renvonix.executive.locale.LString.getLocalizedString(
					"RENVONIX_AUTO_ANALYZE_EDIT_SKETCH"));
			}

			dlg.setCancelButtonText(com.renvonix.executive.locale.LString.getLocalizedString(
				"AUTOANALYZE_DLG_IGNOREBUTTON"));
			dlg.setTopMostDialog(true);
			dlg.showThreadedModelessDialog();
		}

		private void onDoNotShowAnalyzeAgainChecked(System.Object sender, com.ms.wfc.core.Event @event)
		{
			// Checked means do not show, so the stored value is the negation: ticking the box
			// saves false under Auto Analyze Enabled, and unticking saves true again.
			profile.setValue("Auto Analyze Enabled", 
				new java.lang.Boolean(!doNotShowAnalyzeAgainCheck.getChecked()));
		}

		private void onDoNotShowComplexPrimitiveAgainCheck(System.Object sender, com.ms.wfc.core.Event @event)
		{
			// Same inversion as the analyze checkbox, stored under
			// AnalyzeForComplexFigurePrimitives.
			profile.setValue("AnalyzeForComplexFigurePrimitives", 
				new java.lang.Boolean(!doNotShowComplexPrimitiveAgainCheck.getChecked()));
		}

		private void initForm()
		{
			int height = 0;
			int deltaLocation = 0;
			// deltaLocation shifts the second label and checkbox down, and height sizes the page.
			// With both messages the second pair starts at y 68, with its checkbox at 111, below
			// the first pair, which ends at 63, in a page 130 high. With the complex-primitive
			// message alone the shift is 0, so that pair takes the top slot of a page 72 high
			// while the hidden first pair sits beneath it.
			switch (layoutIndicator)
			{
				case LAYOUT_WITH_BOTH_MESSAGES:
				{
					deltaLocation = 68;
					height = 130;
					break;
				}
				case LAYOUT_WITH_ANALYZE_MESSAGE:
				{
					deltaLocation = 68;
					height = 72;
					break;
				}
				default:
				{
					deltaLocation = 0;
					height = 72;
					break;
				}
			}

			setSize(new com.ms.wfc.ui.Point(300, height));
			setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTOANALYZE_DLG_HEADING"));

			// LABEL 1
			analyzeMessageLabel.setControlID("analyzeMessageLabel");
			analyzeMessageLabel.setLocation(new com.ms.wfc.ui.Point(10, 0));
			analyzeMessageLabel.setSize(new com.ms.wfc.ui.Point(280, 40));
			analyzeMessageLabel.setTabIndex(5);
			analyzeMessageLabel.setTabStop(false);
			analyzeMessageLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("AUTOANALYZE_DLG_MESSAGE"));
			analyzeMessageLabel.setTextAlign(17);
			analyzeMessageLabel.setVisible((layoutIndicator == LAYOUT_WITH_BOTH_MESSAGES ||
				layoutIndicator == LAYOUT_WITH_ANALYZE_MESSAGE));

			// CHECKBOX 1
			doNotShowAnalyzeAgainCheck.setControlID("doNotShowAnalyzeAgainCheck");
			doNotShowAnalyzeAgainCheck.setLocation(new com.ms.wfc.ui.Point(30, 43));
			doNotShowAnalyzeAgainCheck.setSize(new com.ms.wfc.ui.Point(280, 20));
			doNotShowAnalyzeAgainCheck.setTabIndex(4);		
			doNotShowAnalyzeAgainCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString(
				"RENVONIX_AUTO_ANALYZE_DO_NOT_SHOW_WARNING"));
			doNotShowAnalyzeAgainCheck.setChecked(false);
			doNotShowAnalyzeAgainCheck.setThreeState(false);
			doNotShowAnalyzeAgainCheck.setCheckState(0);
			// The handler is bound by method name as a string, so renaming
			// onDoNotShowAnalyzeAgainChecked means changing this text too.
			doNotShowAnalyzeAgainCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDoNotShowAnalyzeAgainChecked"));
			doNotShowAnalyzeAgainCheck.setVisible((layoutIndicator == LAYOUT_WITH_BOTH_MESSAGES ||
				layoutIndicator == LAYOUT_WITH_ANALYZE_MESSAGE));

			// LABEL 2
			complexPrimitiveMessageLabel.setControlID("complexPrimitiveMessageLabel");
			complexPrimitiveMessageLabel.setLocation(new com.ms.wfc.ui.Point(10, 0 + deltaLocation));
			complexPrimitiveMessageLabel.setSize(new com.ms.wfc.ui.Point(280, 40));
			complexPrimitiveMessageLabel.setTabIndex(5);
			complexPrimitiveMessageLabel.setTabStop(false);
			complexPrimitiveMessageLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString(
				"RENVONIX_AUTO_ANALYZE_TEXT_AND_FIGURES_WARNING"));
			complexPrimitiveMessageLabel.setTextAlign(17);
			complexPrimitiveMessageLabel.setVisible((layoutIndicator == LAYOUT_WITH_BOTH_MESSAGES ||
				layoutIndicator == LAYOUT_WITH_COMPLEX_PRIMITIVE_MESSAGE));

			// CHECKBOX 2
			doNotShowComplexPrimitiveAgainCheck.setControlID("doNotShowComplexPrimitiveAgainCheck");
			doNotShowComplexPrimitiveAgainCheck.setLocation(new com.ms.wfc.ui.Point(30, 43 + deltaLocation));
			doNotShowComplexPrimitiveAgainCheck.setSize(new com.ms.wfc.ui.Point(280, 20));
			doNotShowComplexPrimitiveAgainCheck.setTabIndex(4);		
			doNotShowComplexPrimitiveAgainCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString(
				"RENVONIX_AUTO_ANALYZE_DO_NOT_SHOW_WARNING"));
			doNotShowComplexPrimitiveAgainCheck.setChecked(false);
			doNotShowComplexPrimitiveAgainCheck.setThreeState(false);
			doNotShowComplexPrimitiveAgainCheck.setCheckState(0);
			doNotShowComplexPrimitiveAgainCheck.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDoNotShowComplexPrimitiveAgainCheck"));
			doNotShowComplexPrimitiveAgainCheck.setVisible((layoutIndicator == LAYOUT_WITH_BOTH_MESSAGES ||
				layoutIndicator == LAYOUT_WITH_COMPLEX_PRIMITIVE_MESSAGE));

			// All four controls are added whatever the layout; the ones not in use stay on the
			// page but hidden.
			setNewControls(new com.ms.wfc.ui.Control[] {
													   analyzeMessageLabel, doNotShowAnalyzeAgainCheck,
													   complexPrimitiveMessageLabel, doNotShowComplexPrimitiveAgainCheck});
		}

		/// <summary>
		/// Receives the dialog's button callbacks for one page; OK and Cancel act on the page,
		/// while the apply hooks only return true.
		/// </summary>
		public class AutoAnalyzeDialogObserver : com.renvonix.ui.IDialogObserver
		{
			private AutoAnalyzePage page;
			public virtual System.Boolean canEnableOk(com.renvonix.ui.StandardDialog dialog)
			{
				return true;
			}

			public virtual System.Boolean processOk(com.renvonix.ui.StandardDialog dialog)
			{
				com.renvonix.ui.MenuCommand command = null;
				if (page.layoutIndicator == LAYOUT_WITH_BOTH_MESSAGES ||
					(page.layoutIndicator == LAYOUT_WITH_ANALYZE_MESSAGE))
				{
					command = com.renvonix.engineering.app.EngineeringCommandFactory.newSketchAnalyzeBlock(page.editor, true);
				}
				else
				{
					command = com.renvonix.engineering.app.EngineeringCommandFactory.newSketchMode(page.editor);
				}
				com.renvonix.engineering.client.EngineeringContext itsContext = page.editor.getContext();
				com.renvonix.design.IDesignSession dSession = (com.renvonix.design.IDesignSession)itsContext.getEngineeringSession();
				// When no sketch was passed in, the design session's last implemented sketch is
				// used, and it is stored on the page so later OK clicks reuse it.
				if (page.sketch == null)
				{
					page.sketch = dSession.getLastImplementedSketch();
				}
				// Selection is cleared before the command runs and the sketch is selected after
				// it, so the command starts from an empty selection and the sketch is what stays
				// selected.
				itsContext.clearSelection();
				command.execute();
				itsContext.select(page.sketch);
				return true;
			}

			public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
			{
				page.close();
			}

			public virtual System.Boolean canEnableApply(com.renvonix.ui.StandardDialog dialog)
			{
				return true;
			}

			public virtual System.Boolean processApply(com.renvonix.ui.StandardDialog dialog)
			{
				return true;
			}

			public AutoAnalyzeDialogObserver(AutoAnalyzePage b)
			{
				page = b;
			}
		}
	}
}
