/*
 * Combines an existing person page and a date-time page into one page by placing each in its own
 * panel, the person panel above the date panel. The public constructor first runs the private one,
 * which creates the panels and lays them out. It then resizes the page and panels from the two
 * pages' own sizes and moves the date panel below the person panel.
 */
using com.renvonix.ui;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Summary description for CMPersonDateComboPage.
	/// </summary>
	public class CMPersonDateComboPage : StandardPage
	{
		/// <summary>
		/// Used twice in the height and once in the width. With the person panel at (5,5), this
		/// leaves a 5-pixel margin on each side, a 5-pixel top margin, a 10-pixel gap between the
		/// panels and a 5-pixel bottom margin.
		/// </summary>
		private int PADDING = 10;
		private com.ms.wfc.core.Container components;
		private com.renvonix.ui.FlatPanel personPanel;
		private com.renvonix.ui.FlatPanel datePanel;

		private CMPersonDateComboPage() 
		{
			components = new com.ms.wfc.core.Container();
			personPanel = new com.renvonix.ui.FlatPanel();
			datePanel = new com.renvonix.ui.FlatPanel();

			setLocalizationMode(2);

			initForm();
			setLayout(0);
			setHelpID( "Person_and_action_details" );
		}
		public CMPersonDateComboPage(CMPersonPage personPage, CMDateTimePage datePage) 
			: this()
		{
			// initialize size
			int totalHeight = personPage.getHeight() + datePage.getHeight();
			int pWidth = personPage.getWidth();
			int dWidth = datePage.getWidth();
			setHeight(totalHeight + PADDING + PADDING);
			setWidth((pWidth > dWidth ? pWidth : dWidth) + PADDING);
			
			personPanel.setHeight(personPage.getHeight());
			personPanel.setWidth(personPage.getWidth());
			Point location = personPanel.getLocation();
			// This overrides the date panel's designer position. With the person panel at (5,5)
			// and a person page 145 high, the date panel moves to (5,160).
			datePanel.setLocation(location.x, location.y + personPage.getHeight() + PADDING);
			datePanel.setHeight(datePage.getHeight());
			datePanel.setWidth(datePage.getWidth());

			// add components from existing pages
			personPanel.add(personPage);
			datePanel.add(datePage);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(300, 306));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Person_and_action_details"));
			
			personPanel.setControlID("personPanel");
			this.personPanel.setLocation(new com.ms.wfc.ui.Point(5, 5));
			this.personPanel.setSize(new com.ms.wfc.ui.Point(290, 145));
			this.personPanel.setTabIndex(1);
			
			datePanel.setControlID("datePanel");
			this.datePanel.setLocation(new com.ms.wfc.ui.Point(5, 155));
			this.datePanel.setSize(new com.ms.wfc.ui.Point(290, 145));
			// The date panel comes before the person panel in tab order.
			this.datePanel.setTabIndex(0);

			this.setNewControls(new com.ms.wfc.ui.Control[] { this.datePanel, this.personPanel });
		}

		public class ClassInfo : com.ms.wfc.ui.UserControl.ClassInfo
		{
		}
	}
}
