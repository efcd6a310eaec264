/*
 * Shows a page listing repositories that failed to load, each with its name and the message of the
 * exception that stopped it. The constructor builds the controls with placeholder positions and
 * sizes in initForm. Once the window handle exists, customizePage lays them out against the fixed
 * client size, fills the list and widens both columns to fit their longest text. Every entry of
 * the sequence passed in is read as a LoadFailedInfo.
 */
using System;
using System.Resources;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.repository.client;
using com.fenvovio.jgl;

namespace com.renvonix.repository.app {
public class LoadFailedPage : StandardPage {
	
	/// <summary>
	/// Fixed client area of 400 by 140 pixels, used both for the first form size in initForm and
	/// for the layout in customizePage.
	/// </summary>
	private static readonly Point CLIENT_SIZE;
	
	private const int BORDER = 4;
	private const int SPACING = 8;
	private const String LABEL_TEXT_ID = "DLG_REPO_FAILED_FAILED";
	private const String NAME_COLUMN_ID = "DLG_REPO_FAILED_NAME";
	private const String REASON_COLUMN_ID = "DLG_REPO_FAILED_REASON";
	
	private readonly Sequence failedRepositories;
	private readonly FlatListView list;
	private readonly FlatLabel mainLabel;
	private readonly ColumnHeader nameColumn;
	private readonly ColumnHeader reasonColumn;
	
	static LoadFailedPage() {
		CLIENT_SIZE = new Point(400, 140);
	}
	
	/// <summary>
	/// The sequence is stored but not read until the handle is created, so it is listed with
	/// whatever contents it has at that time.
	/// </summary>
	public LoadFailedPage(Sequence failedRepositories) {
		list = new FlatListView();
		mainLabel = new FlatLabel();
		nameColumn = new ColumnHeader();
		reasonColumn = new ColumnHeader();
		setLocalizationMode(2);
		this.failedRepositories = failedRepositories;
		initForm();
	}
	
	public virtual void setDialog(StandardDialog dialog) {
		dialog.setOKButtonText(LString.getLocalizedString("DLG_REPO_FAILED_CLOSE"));
	}
	
	/// <summary>
	/// The base handle creation runs first. customizePage then measures text against this page and
	/// the list, and replaces the placeholder geometry set in initForm.
	/// </summary>
	public override void onCreateHandle(Event @event) {
		base.onCreateHandle(@event);
		customizePage();
	}
	
	private void customizePage() {
		setClientSize(CLIENT_SIZE);
		String labelText = LString.getLocalizedString(LABEL_TEXT_ID);
		String nameColumnText = LString.getLocalizedString(NAME_COLUMN_ID);
		String reasonColumnText = LString.getLocalizedString(REASON_COLUMN_ID);
		
		// The label wraps to the client width minus SPACING, which is 392 pixels for a 400-pixel
		// client area; its height follows from the wrapped text.
		int labelWidth = CLIENT_SIZE.x - SPACING;
		Point labelTextSize = GraphicsHelper.getTextSize(this, labelText, labelWidth);
		Point nameTextSize = GraphicsHelper.getTextSize(list, nameColumnText);
		Point reasonTextSize = GraphicsHelper.getTextSize(list, reasonColumnText);
		
		int y = BORDER;
		mainLabel.setLocation(BORDER, y);
		mainLabel.setSize(labelTextSize);
		
		// The list starts two SPACING gaps (16 pixels) below the label and fills the remaining
		// height: a 30-pixel label gives y = 4 + 30 + 16 = 50, so the list is 140 - 50 = 90 pixels
		// high.
		y += labelTextSize.y + 2 * SPACING;
		
		list.setLocation(BORDER, y);
		list.setSize(labelWidth, CLIENT_SIZE.y - y);
		
		// Widths start at the header text widths and grow to the widest name or reason, so neither
		// column is narrower than its header.
		int nameWidth = nameTextSize.x;
		int reasonWidth = reasonTextSize.x;
		for (int i = 0; i < failedRepositories.size(); ++i) {
			// The cast fails for any entry that is not a LoadFailedInfo. The name fills the first
			// column and the exception message fills the sub-item for the reason column.
			LoadFailedInfo info = (LoadFailedInfo)failedRepositories.at(i);
			string name = info.repositoryInfo.identifier.getLocalizedName();
			Point nameSize = GraphicsHelper.getTextSize(list, name);
			nameWidth = java.lang.Math.max(nameWidth, nameSize.x);
			
			string reason = info.exception.getMessage();
			Point reasonSize = GraphicsHelper.getTextSize(list, reason);
			reasonWidth = java.lang.Math.max(reasonWidth, reasonSize.x);
			list.addItem(new ListItem(name, -1, new String[] { reason }));
		}
		
		// Each column is padded by twice the font's widest character: with maxWidth 12 and a
		// widest name of 150 pixels, the name column is 174 pixels wide.
		int w = list.getFont().getFontMetrics().maxWidth;
		nameColumn.setWidth(nameWidth + 2 * w);
		reasonColumn.setWidth(reasonWidth + 2 * w);
	}
	
	/// <summary>
	/// Controls get placeholder 100 by 100 sizes at BORDER. The list is a report view with two
	/// non-clickable columns, and customizePage sets its rows and widths later.
	/// </summary>
	private void initForm() {
		setText(LString.getLocalizedString("DLG_REPO_FAILED_TITLE"));
		setClientSize(CLIENT_SIZE);
		
		mainLabel.setControlID("mainLabel");
		mainLabel.setLocation(BORDER, BORDER);
		mainLabel.setSize(100, 100);
		mainLabel.setTabStop(false);
		mainLabel.setText(LString.getLocalizedString(LABEL_TEXT_ID));
		
		list.setControlID("list");
		list.setLocation(BORDER, BORDER);
		list.setSize(100, 100);
		list.setTabIndex(0);
		list.setView(com.ms.wfc.ui.View.REPORT);
		list.setBorderStyle(BorderStyle.FIXED_SINGLE);
		list.setHeaderStyle(ColumnHeaderStyle.NONCLICKABLE);
		list.setColumns(new ColumnHeader[] { nameColumn, reasonColumn });
		nameColumn.setText(LString.getLocalizedString(NAME_COLUMN_ID));
		reasonColumn.setText(LString.getLocalizedString(REASON_COLUMN_ID));
		
		this.setNewControls(new Control[] {mainLabel, list});
	}
}
} //end of root namespace com.renvonix.repository.app
