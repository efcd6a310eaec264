/*
 * Dialog page for splitting a bill of materials at a chosen height. It shows read-only minimum and
 * maximum split values, derived from the owned BOM table's header and record heights, and an
 * editable split value read through getSplitValue. The constructor gives each distance edit the
 * browser's context, builds the controls, then computes the bounds. The computed values therefore
 * replace the N/A placeholders set during layout.
 */
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.drawing.app;
using com.renvonix.engineering.ui;
using com.renvonix.engineering;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.fenvovio.jgl;
namespace com.renvonix.BOM.ui
{
	
	public class SplitBOMPage:StandardPage, IDialogObserver
	{
		/// <summary>
		/// Supplies the context for the distance edits and the session holding the BOM table.
		/// </summary>
		private DrawingBrowser owner;
		
		private FlatGroupBox splitBox = new FlatGroupBox();
		private FlatLabel splitLabel = new FlatLabel();
		private DistanceEdit splitEdit = new DistanceEdit();
		private FlatLabel minSplitLabel = new FlatLabel();
		private DistanceEdit minSplitEdit = new DistanceEdit();
		private FlatLabel maxSplitLabel = new FlatLabel();
		private DistanceEdit maxSplitEdit = new DistanceEdit();
		
		public SplitBOMPage(DrawingBrowser owner):base()
		{
			setLocalizationMode(2);
			this.owner = owner;
			splitEdit.setContext(owner.getContext());
			minSplitEdit.setContext(owner.getContext());
			maxSplitEdit.setContext(owner.getContext());
			initForm();
			initSplitBounds();
			setLayout(0);
		}
		
		public virtual double getSplitValue()
		{
			return splitEdit.getDoubleValue();
		}
		
		public virtual void  setSplitValue(double splitValue)
		{
			// Negative and zero inputs both store 0.
			splitEdit.setValue(splitValue > 0?splitValue:0);
		}
        
		
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}
		
		public virtual void  processCancel(StandardDialog dialog)
		{
			return ;
		}
		
		public virtual bool processOk(StandardDialog dialog)
		{
			// Commits the text still being typed, so a value not yet committed is taken into
			// account when OK is pressed.
			splitEdit.commitCurrentValue();
			return true;
		}
		
		private void  initSplitBounds()
		{
			IBOMTableSession tableSession = owner.getContext().getSession().getBOMTableSession();
			// With no table session, or with fewer than two records, both bound fields keep
			// showing N/A.
			if (tableSession != null)
			{
				IBOMTable table = tableSession.getBOMTableWorkspace().getOwnedBOMTable();
				
				Sequence records = table.getRecords(true);
				if (records.size() >= 2)
				{
					double headerHeight = table.getHeaderRowHeight();
					double maxRecordHeight = 0;
					double totalRecordHeight = headerHeight;
					// The iterator advances through nextElement, and each record adds its height
					// to the total and may raise the maximum.
					for (ForwardIterator it = records.start(); !(it.atEnd());)
					{
						double recordHeight = ((IBOMRecord)it.nextElement()).getHeight();
						maxRecordHeight = System.Math.Max(maxRecordHeight, recordHeight);
						totalRecordHeight += recordHeight;
					}
					
					// With header 10 and records 5, 8 and 6, the minimum is 10 + 8 + 1e-06 and the
					// maximum is 29 - 1e-06. The maximum shown is never below the minimum.
					double minSplit = (headerHeight + maxRecordHeight) + 1e-06;
					double maxSplit = totalRecordHeight - 1e-06;
					
					minSplitEdit.setValue(minSplit);
					maxSplitEdit.setValue(System.Math.Max(minSplit, maxSplit));
				}
			}
		}
		
		private void  onSplitValueChanged(System.Object sender, Event event_Renamed)
		{
			double splitValue = splitEdit.getDoubleValue();
			// A negative value is reset to 0 as soon as it is entered.
			if (splitValue < 0)
			{
				splitEdit.setValue(0);
			}
		}
		
		private void  initForm()
		{
			setText(LString.getLocalizedString("Split_Bill_of_Materials"));
			setAutoScaleBaseSize(new Point(5, 13));
			setClientSize(new Point(304, 92));
			
			splitBox.setControlID("splitBox");
			
			splitBox.setLocation(new Point(4, 4));
			splitBox.setSize(new Point(300, 88));
			splitBox.setTabStop(false);
			splitBox.setText(LString.getLocalizedString("DLG_SplitBOMPage_1"));
			
			minSplitLabel.setControlID("minSplitLabel");
			
			minSplitLabel.setLocation(new Point(8, 18));
			minSplitLabel.setSize(new Point(50, 23));
			minSplitLabel.setTabStop(false);
			minSplitLabel.setText(LString.getLocalizedString("DLG_SplitBOMPage_2"));
			
			minSplitEdit.setControlID("minSplitEdit");
			
			minSplitEdit.setLocation(new Point(62, 18));
			minSplitEdit.setSize(new Point(80, 20));
			minSplitEdit.setTabStop(false);
			// Both bound fields start as N/A text and are disabled, without spinners or tab stops.
			minSplitEdit.setValue(LString.getLocalizedString("RENVONIX_NA"));
			minSplitEdit.setShowSpinner(false);
			minSplitEdit.setEnabled(false);
			minSplitEdit.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			
			maxSplitLabel.setControlID("maxSplitLabel");
			
			maxSplitLabel.setLocation(new Point(160, 18));
			maxSplitLabel.setSize(new Point(50, 23));
			maxSplitLabel.setTabStop(false);
			maxSplitLabel.setText(LString.getLocalizedString("DLG_SplitBOMPage_3"));
			
			maxSplitEdit.setControlID("maxSplitEdit");
			
			maxSplitEdit.setLocation(new Point(214, 18));
			maxSplitEdit.setSize(new Point(80, 20));
			maxSplitEdit.setTabStop(false);
			maxSplitEdit.setValue(LString.getLocalizedString("RENVONIX_NA"));
			maxSplitEdit.setShowSpinner(false);
			maxSplitEdit.setEnabled(false);
			maxSplitEdit.setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());
			
			splitLabel.setControlID("splitLabel");
			
			splitLabel.setLocation(new Point(60, 55));
			splitLabel.setSize(new Point(55, 23));
			splitLabel.setTabStop(false);
			splitLabel.setText(LString.getLocalizedString("DLG_SplitBOMPage_4"));
			splitLabel.setFont(com.renvonix.ui.StandardPage.BOLD_FONT);
			
			splitEdit.setControlID("splitEdit");
			
			splitEdit.setLocation(new Point(120, 55));
			splitEdit.setSize(new Point(90, 20));
			splitEdit.setTabIndex(0);
			splitEdit.setText("");
			// Equations are refused. The value-changed handler is bound by method name, so
			// renaming onSplitValueChanged breaks it.
			splitEdit.setAcceptEquations(false);
			splitEdit.addOnValueChanged(new EventHandler(this, "onSplitValueChanged"));

            splitBox.setNewControls(new Control[] { minSplitLabel, minSplitEdit, maxSplitLabel, maxSplitEdit, splitLabel, splitEdit });
            setNewControls(new Control[] { splitBox });
		}
	}
}
