namespace com.renvonix.tutorial.ui
{
	using com.ms.wfc.ui;
	using com.renvonix.ui;
	using com.renvonix.tutorial.client;

	/// <summary>
	/// Shows a tutorial's properties, read only, one row each under the tutorial's own property
	/// names (Tutorial.TITLE, FILE_NAME, ...); the page's title is the tutorial's title.
	/// </summary>
	public class TutorialPropertiesPage : StandardPage
	{
		private readonly FlatListView propertiesList = new FlatListView();

		public TutorialPropertiesPage(Tutorial tutorial)
		{
			setLocalizationMode(1);
			setText(tutorial.getTitle());
			setClientSize(360, 200);
			propertiesList.setDock(DockStyle.FILL);
			propertiesList.setView(View.DETAILS);
			propertiesList.setFullRowSelect(true);
			propertiesList.setHeaderStyle(ColumnHeaderStyle.NONE);
			propertiesList.addColumn("", 120);
			propertiesList.addColumn("", 230);
			string[][] rows = {
				new string[] { Tutorial.TITLE, tutorial.getTitle() },
				new string[] { Tutorial.CATEGORY, tutorial.getCategory() },
				new string[] { Tutorial.FOLDER_NAME, tutorial.getFolderName() },
				new string[] { Tutorial.FILE_NAME, tutorial.getFileName() },
				new string[] { Tutorial.SIZE, tutorial.getSize().ToString() },
				new string[] { Tutorial.VERSION_NUMBER, tutorial.getDownloadedVersionNumber() == Tutorial.NOT_DOWNLOADED ? "" : tutorial.getDownloadedVersionNumber().ToString() },
				new string[] { Tutorial.URL, tutorial.getURL() },
				new string[] { Tutorial.UNIQUE_ID, tutorial.getUniqueID() } };
			for (int i = 0; i < rows.Length; i++)
			{
				propertiesList.addItem(rows[i][0], -1, new string[] { rows[i][1] ?? "" });
			}
			setNewControls(new Control[] { propertiesList });
		}
	}
}
