/*
 * Runs sketch (block) checks and heals problems through a shared block analysis mediator, with a
 * small dialog page as the front end. The static show method builds the page and shows it in a
 * dialog, and can run an analysis straight away. The constructor lays out the controls, sets their
 * text, takes the mediator from the listener's context, wraps it in a MediatorPageHelper, and
 * copies the mediator's state into the form. Check boxes and the tolerance edit write straight
 * into the mediator, and the Analyze and Heal buttons call it with the canvas cursor set to wait.
 * MediatorPageHelper.updatePageHelper then rebuilds the result list when its argument is a
 * Sequence and refreshes every control from the mediator, so the mediator holds the state and the
 * page only displays it.
 */
using System;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using EventHandler = com.ms.wfc.core.EventHandler;
namespace com.renvonix.engineering.app
{
	/// <summary>
	/// The constructor is private, so a page can only be made through the static show overloads.
	/// </summary>
	public class BlockAnalysisPage : StandardPage
	{
		/// <summary>
		/// Created in initMediator and given to showPageInDialog; onCreateHandle calls
		/// checkDialogOk on it, so it must exist before the window handle is created.
		/// </summary>
		PageHelper helper;
		/// <summary>
		/// Must be set before initForm runs, because the tolerance edit takes its engineering
		/// context from it; onDispose clears it.
		/// </summary>
		IEngineeringWorkspaceEditor owner;
		BlockListener listener;
		/// <summary>
		/// Comes from the listener's context and holds the check flags, the tolerance, the analysis
		/// results and the current result index; updateForm reads all of them back.
		/// </summary>
		BlockAnalysisMediator mediator;
		/// <summary>
		/// Disposed in onDispose together with the page.
		/// </summary>
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatGroupBox analyzeGroup = new FlatGroupBox();
		private FlatCheckBox openLoopCheck = new FlatCheckBox();
		private FlatCheckBox disjointEndsCheck = new FlatCheckBox();
		private FlatCheckBox overlapCheck = new FlatCheckBox();
		private FlatCheckBox intersectionCheck = new FlatCheckBox();
		private FlatCheckBox degenerateCheck = new FlatCheckBox();
		private FlatButton analyzeButton = new FlatButton();
		private FlatGroupBox dataGroup = new FlatGroupBox();
		private ColumnHeader numColumn = new ColumnHeader();
		private ColumnHeader typeColumn = new ColumnHeader();
		private FlatListView dataList = new FlatListView();
		private FlatLabel statusLabel = new FlatLabel();
		private FlatGroupBox healGroup = new FlatGroupBox();
		private FlatLabel healInfoLabel = new FlatLabel();
		private FlatLabel healToleranceLabel = new FlatLabel();
		private DistanceEdit healToleranceEdit = new DistanceEdit();
		private FlatButton healButton = new FlatButton();
		/// <summary>
		/// Zero-sized at the group's origin, so it takes no visible space but still has tab index
		/// 13 in the heal group.
		/// </summary>
		private FlatButton hiddenButton = new FlatButton();
		/// <summary>
		/// Builds positions, sizes, tab order and event wiring for every control, then puts them
		/// into the three groups and the page. The constructor calls it after owner is assigned.
		/// </summary>
		private void  initForm()
		{
			//---- analyzeGroup ----
			analyzeGroup.setControlID("analyzeGroup");
			((Control) this.analyzeGroup).setAllowDrop(true);
			((Control) this.analyzeGroup).setLocation(new Point(4, 2));
			((Control) this.analyzeGroup).setSize(new Point(146, 196));
			((Control) this.analyzeGroup).setTabIndex(0);
			((Control) this.analyzeGroup).setTabStop(false);
			
			//---- disjointEndsCheck ----
			this.disjointEndsCheck.setControlID("disjointEndsCheck");
			((Control) this.disjointEndsCheck).setLocation(new Point(6, 24));
			((Control) this.disjointEndsCheck).setSize(new Point(134, 23));
			((Control) this.disjointEndsCheck).setTabIndex(1);
			// Every check box starts unchecked here; updateForm later overwrites each one with the
			// matching mediator flag.
			this.disjointEndsCheck.setChecked(false);
			this.disjointEndsCheck.setThreeState(false);
			this.disjointEndsCheck.setCheckState( 0);
			((Control) this.disjointEndsCheck).addOnClick(new EventHandler(this.onClickDisjointEndsCheck));
			
			//---- openLoopCheck ----
			this.openLoopCheck.setControlID("openLoopCheck");
			((Control) this.openLoopCheck).setLocation(new Point(6, 48));
			((Control) this.openLoopCheck).setSize(new Point(134, 23));
			((Control) this.openLoopCheck).setTabIndex(2);
			this.openLoopCheck.setChecked(false);
			this.openLoopCheck.setThreeState(false);
			this.openLoopCheck.setCheckState( 0);
			((Control) this.openLoopCheck).addOnClick(new EventHandler(this.onClickOpenLoopCheck));
			
			//---- overlapCheck ----
			this.overlapCheck.setControlID("overlapCheck");
			((Control) this.overlapCheck).setLocation(new Point(6, 72));
			((Control) this.overlapCheck).setSize(new Point(134, 23));
			((Control) this.overlapCheck).setTabIndex(3);
			this.overlapCheck.setChecked(false);
			this.overlapCheck.setThreeState(false);
			this.overlapCheck.setCheckState( 0);
			((Control) this.overlapCheck).addOnClick(new EventHandler(this.onClickOverlapCheck));
			
			//---- intersectionCheck ----
			this.intersectionCheck.setControlID("intersectionCheck");
			((Control) this.intersectionCheck).setLocation(new Point(6, 96));
			((Control) this.intersectionCheck).setSize(new Point(134, 23));
			((Control) this.intersectionCheck).setTabIndex(4);
			this.intersectionCheck.setChecked(false);
			this.intersectionCheck.setThreeState(false);
			this.intersectionCheck.setCheckState( 0);
			((Control) this.intersectionCheck).addOnClick(new EventHandler(this.onClickIntersectionCheck));
			
			//---- degenerateCheck ----
			this.degenerateCheck.setControlID("degenerateCheck");
			((Control) this.degenerateCheck).setLocation(new Point(6, 120));
			((Control) this.degenerateCheck).setSize(new Point(134, 23));
			((Control) this.degenerateCheck).setTabIndex(5);
			this.degenerateCheck.setChecked(false);
			this.degenerateCheck.setThreeState(false);
			this.degenerateCheck.setCheckState( 0);
			((Control) this.degenerateCheck).addOnClick(new EventHandler(this.onClickDegenerateCheck));
			
			//---- analyzeButton ----
			this.analyzeButton.setControlID("analyzeButton");
			((Control) this.analyzeButton).setLocation(new Point(35, 165));
			((Control) this.analyzeButton).setSize(new Point(75, 23));
			((Control) this.analyzeButton).setTabIndex(6);
			((Control) this.analyzeButton).addOnClick(new EventHandler(this.onClickAnalyzeButton));
			
			//---- numColumn ----
			this.numColumn.setWidth(20);
			this.numColumn.setTextAlign( 2);
			
			//---- typeColumn ----
			this.typeColumn.setWidth(130);
			this.typeColumn.setTextAlign( 2);
			
			//---- dataGroup ----
			this.dataGroup.setControlID("dataGroup");
			((Control) this.dataGroup).setAllowDrop(true);
			((Control) this.dataGroup).setLocation(new Point(154, 2));
			((Control) this.dataGroup).setSize(new Point(163, 196));
			((Control) this.dataGroup).setTabIndex(6);
			((Control) this.dataGroup).setTabStop(false);
			
			//---- dataList ----
			this.dataList.setControlID("dataList");
			((Control) this.dataList).setLocation(new Point(4, 20));
			((Control) this.dataList).setSize(new Point(155, 172));
			((Control) this.dataList).setTabIndex(7);
			this.dataList.setActivation( 1);
			this.dataList.setFullRowSelect(true);
			this.dataList.setGridLines(true);
			this.dataList.setMultiSelect(false);
			this.dataList.setHideSelection(false);
			this.dataList.setLabelWrap(false);
			this.dataList.setView( 1);
			this.dataList.setColumns(new ColumnHeader[] {this.numColumn, this.typeColumn});
			((Control) this.dataList).addOnKeyUp(new KeyEventHandler(this.onDataListKeyDown));
			// Item activation and arrow keys both lead to onDataListSelectionChanged, which sends
			// the focused row's index to the mediator.
			this.dataList.addOnItemActivate(new EventHandler(this.onDataListSelectionChanged));
			// The column-click handler has an empty body, so clicking a header does nothing.
			this.dataList.addOnColumnClick(new ColumnClickEventHandler(this.onDataListColumnClicked));
			
			//---- healGroup ----
			this.healGroup.setControlID("healGroup");
			((Control) this.healGroup).setAllowDrop(true);
			((Control) this.healGroup).setLocation(new Point(321, 2));
			((Control) this.healGroup).setSize(new Point(140, 196));
			((Control) this.healGroup).setTabIndex(8);
			((Control) this.healGroup).setTabStop(false);
			
			//---- healInfoLabel ----
			this.healInfoLabel.setControlID("healInfoLabel");
			((Control) this.healInfoLabel).setLocation(new Point(4, 25));
			((Control) this.healInfoLabel).setSize(new Point(132, 55));
			((Control) this.healInfoLabel).setTabIndex(9);
			((Control) this.healInfoLabel).setTabStop(false);
			this.healInfoLabel.setTextAlign( 17);
			
			//---- healToleranceLabel ----
			this.healToleranceLabel.setControlID("healToleranceLabel");
			((Control) this.healToleranceLabel).setLocation(new Point(20, 95));
			((Control) this.healToleranceLabel).setSize(new Point(100, 23));
			((Control) this.healToleranceLabel).setTabIndex(10);
			((Control) this.healToleranceLabel).setTabStop(false);
			this.healToleranceLabel.setTextAlign( 17);
			
			//---- healToleranceEdit ----
			this.healToleranceEdit.setControlID("healToleranceEdit");
			((Control) this.healToleranceEdit).setLocation(new Point(20, 118));
			((Control) this.healToleranceEdit).setSize(new Point(100, 20));
			((Control) this.healToleranceEdit).setTabIndex(11);
			((Control) this.healToleranceEdit).setBackColor(Color.CONTROL);
			((Control) this.healToleranceEdit).setCursor(Cursor.DEFAULT);
			this.healToleranceEdit.setSpinnerWidth(16);
			this.healToleranceEdit.addOnValueChanged(new EventHandler(this.onChangeTolerance));
			// Dereferences owner, which the constructor assigns before it calls initForm.
			this.healToleranceEdit.setContext(owner.getEngineeringContext());
			// Divides 0.001 by the format's physical-to-display factor: a factor of 1 gives a step
			// of 0.001, and a factor of 1000 gives 0.000001.
			this.healToleranceEdit.setSpinnerIncrement(((double) 0.001) / this.healToleranceEdit.getFormat().getPhysicalToDisplayUnitConversionFactor());
			
			//---- healButton ----
			this.healButton.setControlID("healButton");
			((Control) this.healButton).setLocation(new Point(32, 160));
			((Control) this.healButton).setSize(new Point(75, 23));
			((Control) this.healButton).setTabIndex(12);
			((Control) this.healButton).addOnClick(new EventHandler(this.onClickHealButton));
			
			//---- hiddenButton ----
			this.hiddenButton.setControlID("hiddenButton");
			((Control) this.hiddenButton).setLocation(new Point(0, 0));
			((Control) this.hiddenButton).setSize(new Point(0, 0));
			((Control) this.hiddenButton).setTabIndex(13);
			
			//---- statusLabel ----
			this.statusLabel.setControlID("statusLabel");
			((Control) this.statusLabel).setLocation(new Point(4, 200));
			((Control) this.statusLabel).setSize(new Point(400, 23));
			((Control) this.statusLabel).setTabIndex(14);
			((Control) this.statusLabel).setTabStop(false);
			this.statusLabel.setTextAlign( 17);
			
			//---- analyzeGroup ----
			((Control) this.analyzeGroup).setNewControls(new Control[] {this.disjointEndsCheck,
																		   this.openLoopCheck,
																		   this.overlapCheck,
																		   this.intersectionCheck,
																		   this.degenerateCheck,
																		   this.analyzeButton});
			
			//---- dataGroup ----
			((Control) this.dataGroup).setNewControls(new Control[] {this.dataList});
			
			//---- healGroup ----
			((Control) this.healGroup).setNewControls(new Control[] {this.healInfoLabel,
																		this.healToleranceLabel,
																		this.healToleranceEdit,
																		this.hiddenButton,
																		this.healButton});
			
			//---- this ----
			this.setNewControls(new Control[] {this.analyzeGroup,
												  this.dataGroup,
												  this.healGroup,
												  this.statusLabel});
		}

		/// <summary>
		/// Order matters: controls first, then text, then mediator and helper, then the initial
		/// state, because initUIScheme calls updateForm, which reads the mediator.
		/// </summary>
		private BlockAnalysisPage(IEngineeringWorkspaceEditor owner, BlockListener listener)
		{
			this.setLocalizationMode(2);

			this.owner = owner;
			this.listener = listener;

			initForm();

			initResources();
			setHelpID("Analyze_Sketch");

			// Must run before initUIScheme; updateForm dereferences mediator, and onCreateHandle
			// needs helper.
			initMediator();
			initUIScheme();

            this.setLayout(0);
		}

		/// <summary>
		/// Same as the four-argument overload with analyzeOnShow false, so no analysis runs. The
		/// context argument is not used by either overload.
		/// </summary>
		public static void  show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context)
		{
			show(owner, listener, context, false);
		}
		
		/// <summary>
		/// Creates a new page on each call; when analyzeOnShow is true, processAnalyze runs after
		/// showPageInDialog returns.
		/// </summary>
		public static void  show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context, bool analyzeOnShow)
		{
			BlockAnalysisPage page = new BlockAnalysisPage(owner, listener);
			
			PageHelper.showPageInDialog((Form) owner, page, page.helper, 8);
			
			if (analyzeOnShow)
			{
				page.processAnalyze();
			}
		}
		
		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
		}
		
		/// <summary>
		/// Asks the helper to re-check the dialog's OK state once the window handle exists.
		/// </summary>
		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			helper.checkDialogOk();
		}
		
		/// <summary>
		/// Drops the references to the editor, listener and mediator after disposing the contained
		/// components.
		/// </summary>
		public override void onDispose(Event e)
		{
			base.onDispose(e);
			components.dispose();
			owner = null;
			listener = null;
			mediator = null;
		}
		
		/// <summary>
		/// The analyze group and the Analyze button share one text key, as do the heal group and
		/// the Heal button. healInfoLabel starts empty and is filled by updateForm.
		/// </summary>
		private void  initResources()
		{
			setText(LString.getLocalizedString("Analyze_Sketch"));
			
			analyzeGroup.setText(LString.getLocalizedString("DLG_BlockAnalysis_1"));
			disjointEndsCheck.setText(LString.getLocalizedString("DLG_BlockAnalysis_2"));
			openLoopCheck.setText(LString.getLocalizedString("DLG_BlockAnalysis_3"));
			overlapCheck.setText(LString.getLocalizedString("DLG_BlockAnalysis_4"));
			intersectionCheck.setText(LString.getLocalizedString("DLG_BlockAnalysis_5"));
			degenerateCheck.setText(LString.getLocalizedString("DLG_BlockAnalysis_6"));
			analyzeButton.setText(LString.getLocalizedString("DLG_BlockAnalysis_1"));
			
			dataGroup.setText(LString.getLocalizedString("DLG_BlockAnalysis_7"));
			numColumn.setText(LString.getLocalizedString("DLG_BlockAnalysis_8_Column_Number"));
			typeColumn.setText(LString.getLocalizedString("DLG_BlockAnalysis_9"));
			statusLabel.setText(LString.getLocalizedString("DLG_BlockAnalysis_10"));
			
			healGroup.setText(LString.getLocalizedString("DLG_BlockAnalysis_11"));
			healInfoLabel.setText("");
			healToleranceLabel.setText(LString.getLocalizedString("DLG_BlockAnalysis_12"));
			// Ties the tolerance edit to its caption label.
			healToleranceEdit.setCaptionLabel(healToleranceLabel);
			healButton.setText(LString.getLocalizedString("DLG_BlockAnalysis_11"));
		}
		
		private void  initMediator()
		{
			// Needs a non-null listener whose context supplies the mediator.
			mediator = listener.getContext().getBlockAnalysisMediator();
			// The page goes in twice: as the page the helper calls back into, and as the
			// UserControl the base PageHelper manages.
			helper = new MediatorPageHelper(this, this, mediator);
		}
		
		/// <summary>
		/// Sets the starting look: status hidden, Heal disabled, normal size. The tolerance format
		/// is taken with copy(), changed to show six trailing digits and a leading zero, and put
		/// back with setFormat before the first updateForm.
		/// </summary>
		private void  initUIScheme()
		{
			statusLabel.setVisible(false);
			healButton.setEnabled(false);
			
			this.setSize(getNormalSize());
			
			MeasurementFormat format = healToleranceEdit.getFormat().copy();
			format.setTrailingPrecision(6);
			format.setTrailingZerosStatus(2);
			format.setShowLeadingZero(true);
			healToleranceEdit.setFormat(format);
			
			updateForm();
		}
		
		/// <summary>
		/// Refreshes the page from the mediator; it runs at start-up and after each helper update.
		/// The heal group is enabled only when there is a current result; the tolerance controls
		/// show only for open-loop data with healing available; Heal is enabled only when canHeal
		/// is true.
		/// </summary>
		private void  updateForm()
		{
			disjointEndsCheck.setChecked(mediator.getCheckDisjointEnds());
			openLoopCheck.setChecked(mediator.getCheckOpenLoops());
			intersectionCheck.setChecked(mediator.getCheckSelfIntersections());
			overlapCheck.setChecked(mediator.getCheckOverlaps());
			degenerateCheck.setChecked(mediator.getCheckDegeneracy());
			
			// Selects the mediator's current row; setCurrentSelectedAnalysisData ignores an index
			// outside the list.
			setCurrentSelectedAnalysisData(mediator.getCurrentAnalysisDataIndex());
			
			BlockAnalysisMediator.BlockAnalysisData blockAnalysisData = mediator.getCurrentAnalysisData();
			healGroup.setEnabled((blockAnalysisData != null));
			healInfoLabel.setText(getHealInfoText(blockAnalysisData));
			
			healToleranceLabel.setVisible((blockAnalysisData is BlockAnalysisMediator.OpenLoopAnalysisData && blockAnalysisData.isHealingAvailable()));
			healToleranceEdit.setVisible((blockAnalysisData is BlockAnalysisMediator.OpenLoopAnalysisData && blockAnalysisData.isHealingAvailable()));
			// Always shows the magnitude; onChangeTolerance also stores Math.Abs of the entry, so
			// typing -0.002 is stored and shown as 0.002.
			healToleranceEdit.setValue(System.Math.Abs(mediator.getTolerance()));
			
			healButton.setEnabled((blockAnalysisData != null && blockAnalysisData.canHeal()));
		}
		
		private Point getNormalSize()
		{
			return new Point(465, 200);
		}
		
		/// <summary>
		/// 223 is 23 pixels taller than the normal 200, which matches statusLabel's bottom edge
		/// (top at 200, height 23).
		/// </summary>
		private Point getExpandedSize()
		{
			return new Point(465, 223);
		}
		
		/// <summary>
		/// The order of the tests matters: a result whose healing is not available gets InfoText1
		/// whatever its type, even an open loop. A null result, or a healable type not listed here,
		/// gets an empty string.
		/// </summary>
		private String getHealInfoText(BlockAnalysisMediator.BlockAnalysisData blockAnalysisData)
		{
			String infoText;
			
			if (blockAnalysisData != null)
			{
				if (!blockAnalysisData.isHealingAvailable())
				{
					infoText = LString.getLocalizedString("DLG_BlockAnalysis_InfoText1");
				}
				else if (blockAnalysisData is BlockAnalysisMediator.DegenerateAnalysisData)
				{
					infoText = LString.getLocalizedString("DLG_BlockAnalysis_InfoText2");
				}
				else if (blockAnalysisData is BlockAnalysisMediator.DisjointEndsAnalysisData)
				{
					infoText = LString.getLocalizedString("DLG_BlockAnalysis_InfoText3");
				}
				else if (blockAnalysisData is BlockAnalysisMediator.OpenLoopAnalysisData)
				{
					infoText = LString.getLocalizedString("DLG_BlockAnalysis_InfoText4");
				}
				else
				{
					infoText = "";
				}
			}
			else
			{
				infoText = "";
			}
			return infoText;
		}
		
		/// <summary>
		/// Shows the status label only when the list is empty, and then grows the page to the
		/// label's bottom (223). A non-zero count hides the label but leaves the height as it is.
		/// </summary>
		private void  setStatus(int dataListCount)
		{
			statusLabel.setVisible(dataListCount == 0);
			if (statusLabel.getVisible())
			{
				this.setHeight(statusLabel.getBottom());
			}
		}
		
		private void  onClickAnalyzeButton(Object source, Event AnonymousArgument1)
		{
			processAnalyze();
		}
		
		/// <summary>
		/// This and the other check-box handlers only write the flag into the mediator; in this
		/// class analysis runs only through processAnalyze.
		/// </summary>
		private void  onClickDegenerateCheck(Object sender, Event AnonymousArgument1)
		{
			mediator.setCheckDegeneracy(((FlatCheckBox) sender).getChecked());
		}
		
		/// <summary>
		/// Shows the wait cursor on the active canvas while the mediator heals, and restores the
		/// old cursor in finally. A false result brings up the localized "unable to heal" warning.
		/// </summary>
		private void  onClickHealButton(Object source, Event AnonymousArgument1)
		{
			Cursor cursor = listener.getActiveCanvas().getCursor();
			// Starts true, so if applyHeal throws, the exception is reported and no warning box
			// appears.
			bool changed = true;
			try
			{
				listener.getActiveCanvas().setCursor(Cursor.WAIT);
				changed = mediator.applyHeal();
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				System.Console.WriteLine("SketchAnalysis : Caught Exception during healing !!");
				ApplicationContext.report(e);
			}
			finally
			{
				listener.getActiveCanvas().setCursor(cursor);
			}
			if (!changed)
			{
				String title = LString.getLocalizedString("RENVONIX_HEAL_STATUS");
				String message = LString.getLocalizedString("RENVONIX_UNABLE_TO_HEAL");
				FlatMessageBox.show(owner.getStandardBrowser(), message, title, MessageBox.ICONEXCLAMATION);
			}
		}
		
		private void  onClickIntersectionCheck(Object sender, Event AnonymousArgument1)
		{
			mediator.setCheckSelfIntersections(((FlatCheckBox) sender).getChecked());
		}

		private void  onClickDisjointEndsCheck(Object sender, Event AnonymousArgument1)
		{
			mediator.setCheckDisjointEnds(((FlatCheckBox) sender).getChecked());
		}
		
		private void  onClickOpenLoopCheck(Object sender, Event AnonymousArgument1)
		{
			mediator.setCheckOpenLoops(((FlatCheckBox) sender).getChecked());
		}
		
		private void  onClickOverlapCheck(Object sender, Event AnonymousArgument1)
		{
			mediator.setCheckOverlaps(((FlatCheckBox) sender).getChecked());
		}
		
		/// <summary>
		/// Only Up and Down are forwarded; other keys leave the mediator's index unchanged.
		/// </summary>
		private void  onDataListKeyDown(Object sender, KeyEvent AnonymousArgument1)
		{
			if (AnonymousArgument1.getKeyCode() == Keys.DOWN || AnonymousArgument1.getKeyCode() == Keys.UP)
			{
				onDataListSelectionChanged(sender, AnonymousArgument1);
			}
		}
		
		/// <summary>
		/// Sends the focused row's index to the mediator; if reading it throws WFCException, the
		/// mediator falls back to its default index.
		/// </summary>
		private void  onDataListSelectionChanged(Object source, Event AnonymousArgument1)
		{
			try
			{
				mediator.setCurrentAnalysisDataIndex(dataList.getFocusedItem().getIndex());
			}
			catch (WFCException e)
			{
				mediator.setDefaultAnalysisDataIndex();
			}
		}
		
		private void  onDataListColumnClicked(Object source, ColumnClickEvent AnonymousArgument1)
		{
		}
		
		/// <summary>
		/// Locks the mediator while storing the absolute tolerance, and shows a wait cursor on the
		/// edit itself. The finally block restores that cursor whether or not setTolerance throws.
		/// </summary>
		private void  onChangeTolerance(Object sender, Event AnonymousArgument1)
		{
			lock (mediator)
			{
				Cursor cursor = healToleranceEdit.getCursor();
				try
				{
					healToleranceEdit.setCursor(Cursor.WAIT);
					mediator.setTolerance(System.Math.Abs(healToleranceEdit.getDoubleValue()));
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				}
				finally
				{
					healToleranceEdit.setCursor(cursor);
				}
			}
		}
		
		/// <summary>
		/// Both branches clear the list inside beginUpdate and endUpdate; only a non-empty sequence
		/// adds rows. For three results the rows are numbered "1", "2" and "3", each with the
		/// result's getName in the second column.
		/// </summary>
		private void  populateDataList(Sequence listItems)
		{
			if (!(listItems.isEmpty()))
			{
				dataList.beginUpdate();
				dataList.removeAllItems();
				int listNumber = 1;
				for (ForwardIterator it = listItems.start(); !(it.atEnd()); it.advance())
				{
					BlockAnalysisMediator.BlockAnalysisData blockData = (BlockAnalysisMediator.BlockAnalysisData) it.get();
					String number = Convert.ToString(listNumber);
					String type = blockData.getName();
					dataList.addItem(number, 0, new String[] {type});
					listNumber++;
				}
				dataList.endUpdate();
			}
			else
			{
				dataList.beginUpdate();
				dataList.removeAllItems();
				dataList.endUpdate();
			}
		}
		
		/// <summary>
		/// Does nothing for a negative index or one past the last row, so -1 leaves the list
		/// unselected.
		/// </summary>
		private void setCurrentSelectedAnalysisData(int index)
		{
			if (index >= 0 && index < dataList.getItemCount())
			{
				dataList.getItem(index).setSelected(true);
			}
		}
		
		/// <summary>
		/// Shows a wait cursor on the active canvas while the mediator analyzes. Exceptions are
		/// wrapped, written to the console and reported through ApplicationContext.
		/// </summary>
		private void  processAnalyze()
		{
			Cursor cursor = listener.getActiveCanvas().getCursor();
			
			try
			{
				listener.getActiveCanvas().setCursor(Cursor.WAIT);
				mediator.analyze();
				// Leaving from inside try still runs the finally block, so the cursor is restored
				// on success too.
				return;
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
				System.Console.WriteLine("SketchAnalysis : Caught Exception during analysis !!");
				ApplicationContext.report(e);
			}
			finally
			{
				listener.getActiveCanvas().setCursor(cursor);
			}
		}
		
		/// <summary>
		/// Links the page to the base PageHelper and handles its updates through the page's private
		/// members.
		/// </summary>
		public class MediatorPageHelper : PageHelper
		{
			private BlockAnalysisPage page;
			
			public MediatorPageHelper(BlockAnalysisPage page, UserControl control, Mediator mediator) : base(control, mediator)
			{
				this.page = page;
			}
			
			/// <summary>
			/// An inactive mediator cancels the dialog. Otherwise, a Sequence argument triggers a
			/// rebuild from the mediator's own list (not the argument), a status update and a reset
			/// to the default index. updateForm and checkDialogOk then run on every update.
			/// </summary>
			public override void updatePageHelper(Object argument)
			{
				if (!page.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					if (argument is Sequence)
					{
						page.populateDataList(page.mediator.getAnalysisDataList());
						page.setStatus(page.mediator.getAnalysisDataListCount());
						// Runs before updateForm, so the row selection and heal controls show the
						// default result.
						page.mediator.setDefaultAnalysisDataIndex();
					}
					page.updateForm();
					checkDialogOk();
				}
			}
		}
	}
}
