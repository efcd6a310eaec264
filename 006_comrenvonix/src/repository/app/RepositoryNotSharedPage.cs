/*
 * Shows a modal dialog that names a repository and lists its principals: teams given as strings,
 * roles, and bound users. Each row has an icon and a localized type. showModal builds the page,
 * labels the buttons Share and Ignore, and returns the dialog's result. processOk and
 * processCancel take no action, so the caller acts on that return value alone.
 */
using com.ms.vjsharp.lang;

using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.repository.client;
using com.renvonix.admin;
using com.renvonix.admin.ui;
using com.renvonix.repository.ui;
using com.renvonix.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using java.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.repository.app
{
	public class RepositoryNotSharedPage : StandardPage, IDialogObserver
	{
		private const int DIALOG_BUTTONS = 67;

		private readonly FlatLabel descriptionLabel = new FlatLabel();
		private readonly ColumnHeader nameColumn = new ColumnHeader();
		private readonly ColumnHeader typeColumn = new ColumnHeader();
		private readonly FlatListView principalList = new FlatListView();

		private bool removeFromSelection = false;
		private string repositoryName;

		/// <summary>
		/// repositoryName must be set before initForm, because the description text is built from
		/// it.
		/// </summary>
		private RepositoryNotSharedPage(string repositoryName, Sequence principals) : base()
		{
			setLocalizationMode(2);

			this.repositoryName = repositoryName;

			initForm();

			// The list's own sorting is set to NONE, so rows keep the order produced here by
			// principalSortPredicate.
			Sorting.sort(principals, IAdministrationPage.principalSortPredicate);

			for (int n = 0; n < principals.size(); ++n)
			{
				object next = principals.at(n);

				string name = null;
				string type = null;

				// Teams arrive as plain strings, while users are shown in their shortest name
				// form.
				if (next is string)
				{
					name = next.ToString();
					type = LString.getLocalizedString("RENVONIX_TEAM");
				}
				else if (next is Role)
				{
					name = next.ToString();
					type = LString.getLocalizedString("RENVONIX_ROLE");
				}
				else if (next is BoundUser)
				{
					name = ((BoundUser) next).toShortestString();
					type = LString.getLocalizedString("RENVONIX_USER");
				}

				// The icon index comes from the same object, which matches the image list that
				// initForm assigns from SecurityIconsHelper.
				principalList.addItem(name, SecurityIconsHelper.getIconIndexForObject(next), new string[] {type});
			}

			setLayout(0);
		}

		public static int showModal(Form owner, string repositoryName, Sequence principals)
		{
			RepositoryNotSharedPage page = new RepositoryNotSharedPage(repositoryName, principals);
			StandardDialog dialog = new StandardDialog(owner, page, DIALOG_BUTTONS);
			dialog.setOKButtonText(LString.getLocalizedString("RENVONIX_SHARE"));
			dialog.setCancelButtonText(LString.getLocalizedString("RENVONIX_IGNORE"));
			// The returned value is the only outcome this page reports, since neither the OK nor
			// the cancel handler records anything.
			return dialog.showDialog(owner, null);
		}

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}

		public virtual void processCancel(StandardDialog dialog)
		{
		}

		public virtual bool processOk(StandardDialog dialog)
		{
			return true;
		}

		private void initForm()
		{
			this.setSize(new Point(300, 195));
			this.setText(LString.getLocalizedString("RENVONIX_SHARE_REPOSITORY"));

			descriptionLabel.setControlID("descriptionLabel");
			descriptionLabel.setLocation(8, 8);
			descriptionLabel.setSize(284, 75);
			descriptionLabel.setTabIndex(0);
			descriptionLabel.setTabStop(false);
			descriptionLabel.setText(LString.getLocalizedString("RENVONIX_PERMISSION_ARE_CURRENTLY", repositoryName));

			nameColumn.setText(LString.getLocalizedString("RENVONIX_NAME"));
			typeColumn.setText(LString.getLocalizedString("RENVONIX_TYPE"));

			principalList.setControlID("principalList");
			principalList.setLocation(8, 82);
			principalList.setSize(284, 105);
			principalList.setTabStop(false);
			principalList.setView(com.ms.wfc.ui.View.REPORT);
			principalList.setSorting(SortOrder.NONE);
			principalList.setBorderStyle(BorderStyle.FIXED_SINGLE);
			principalList.setHeaderStyle(ColumnHeaderStyle.NONCLICKABLE);
			principalList.setSmallImageList(SecurityIconsHelper.getImageList());
			principalList.removeAllColumns();
			principalList.setColumns(
				new ColumnHeader[]{
									  nameColumn,
									  typeColumn});
			// Widths of 200 + 84 exactly fill the 284-pixel list width.
			nameColumn.setWidth(200);
			typeColumn.setWidth(84);

			setNewControls(new Control[] {principalList, descriptionLabel});
		}
	}
}
