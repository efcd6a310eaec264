/*
 * Shows a modal dialog listing the users, roles and teams carried by a
 * PrincipalsNotFoundException, and reports whether the caller should drop them from its selection.
 * The static showModal builds the page. The constructor lays out the controls, gathers all three
 * kinds of principal into one array, sorts it with PrincipalComparer and fills the two-column
 * list. The instance showModal wraps the page in a StandardDialog that calls back into
 * canEnableOk, processOk and processCancel. processOk captures the checkbox state into
 * removeFromSelection, which remove() hands back after the dialog has closed.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.ui;
using com.renvonix.admin.ui;

namespace com.renvonix.admin.app
{
    /// <summary>
    /// Serves as both the dialog's content page and its observer, so OK handling reads this page's
    /// own controls directly.
    /// </summary>
    public class PrincipalsNotFoundPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
    {
        private readonly com.renvonix.ui.FlatLabel descriptionLabel = new com.renvonix.ui.FlatLabel();
        private readonly com.ms.wfc.ui.ColumnHeader nameColumn = new com.ms.wfc.ui.ColumnHeader();
        private readonly com.ms.wfc.ui.ColumnHeader typeColumn = new com.ms.wfc.ui.ColumnHeader();
        private readonly com.renvonix.ui.FlatListView principalList = new com.renvonix.ui.FlatListView();
        private readonly com.renvonix.ui.FlatCheckBox removeCheck = new com.renvonix.ui.FlatCheckBox();

        /// <summary>
        /// Set only in processOk, so it stays false when the dialog is cancelled because
        /// processCancel leaves it alone.
        /// </summary>
        private bool removeFromSelection = false;

        #region Construction
        /// <summary>
        /// initForm creates and places the controls before loadResources and the text calls
        /// configure them.
        /// </summary>
        private PrincipalsNotFoundPage(PrincipalsNotFoundException exception, bool enableRemove,
            string message)
        {
            this.setLocalizationMode(2);
            initForm();
            loadResources();
            this.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PRINCIPALS_NOT_FOUND"));
            descriptionLabel.setText(message);

            // Despite its name, this one array collects users, roles and teams so that a single
            // sort orders them together.
            com.fenvovio.jgl.Array users = new com.fenvovio.jgl.Array();
            java.util.Enumeration userEnumeration = exception.users();
            while (userEnumeration.hasMoreElements() == true)
                users.add(userEnumeration.nextElement());
            java.util.Enumeration roleEnumeration = exception.roles();
            while (roleEnumeration.hasMoreElements() == true)
                users.add(roleEnumeration.nextElement());
            java.util.Enumeration teamEnumeration = exception.teams();
            while (teamEnumeration.hasMoreElements() == true)
                users.add(teamEnumeration.nextElement());

            // The resulting order puts bound users first by short string, then each team name
            // followed by the roles whose teamName sorts with it.
            com.fenvovio.jgl.algorithms.Sorting.sort(users, new PrincipalComparer(this));

            for (int i = 0; i < users.size(); i++)
            {
                object o = users.at(i);
                {
                    string name = null;
                    string type = null;
                    // Teams arrive as plain strings, so any string is taken as a team name.
                    if (o is string pString)
                    {
                        name = pString;
                        type = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TEAM");
                    }
                    else if (o is Role)
                    {
                        name = o.ToString(); //Don't use the role name here or it will show the team instead of the role
                        type = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ROLE");
                    }
                    else if (o is BoundUser)
                    {
                        name = ((BoundUser)o).toShortestString();
                        type = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_USER");
                    }
                    // An object of none of the three kinds is still added, with a null name and
                    // type.
                    principalList.addItem(name, SecurityIconsHelper.getIconIndexForObject(o), new[] {type});
                }
            }

            // Hiding the box also makes the dialog report false, since processOk requires the box
            // to be visible.
            removeCheck.setVisible(enableRemove);
            this.setLayout(0);

        }
        #endregion

        #region Static
        /// <summary>
        /// Returns true only when OK was pressed with the remove box shown and checked; the
        /// dialog's own result code is ignored.
        /// </summary>
        public static bool showModal(com.ms.wfc.ui.Form owner, PrincipalsNotFoundException
            notFoundException, bool enableRemove, string message)
        {
           PrincipalsNotFoundPage page = new PrincipalsNotFoundPage(notFoundException,
                enableRemove, message);

            page.showModal(owner);

            return page.remove();
        }
        #endregion
       
        #region Dialog Management
        /// <summary>
        /// OK is always available because nothing on the page has to be filled in.
        /// </summary>
        public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
        {
            return true;
        }

        public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
        {
        }

        public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
        {
            // Example: with enableRemove false and the box still at its default checked state,
            // this yields false.
            removeFromSelection = removeCheck.getVisible() && removeCheck.getChecked();
            return true;
        }

        /// <summary>
        /// The page is passed as both content and observer; the dialog is closed after showDialog
        /// returns, and its result code is passed back.
        /// </summary>
        public virtual int showModal(com.ms.wfc.ui.Form owner)
        {
            com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(owner, this, this,
                1);
            int ret = dialog.showDialog();
            dialog.close();

            return ret;
        }
        #endregion
        #region ILayout Overrides
        private void loadResources()
        {
            principalList.setSmallImageList(SecurityIconsHelper.getImageList());
        }
        #endregion
        #region Layout

        [System.Diagnostics.DebuggerStepThrough]
		private void initForm()
        {
            this.setSize(new com.ms.wfc.ui.Point(300, 160));
            this.setHelpID("User_Not_Found");

            this.descriptionLabel.setControlID("descriptionLabel");
            this.descriptionLabel.setLocation(0, 0);
            this.descriptionLabel.setSize(300, 40);
            this.descriptionLabel.setTabIndex(0);
            this.descriptionLabel.setTabStop(false);

            this.nameColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NAME"));
            this.typeColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TYPE"));
            this.principalList.setControlID("principalList");
            this.principalList.setLocation(0, 25);
            this.principalList.setSize(300, 100);
            this.principalList.setTabStop(false);
            this.principalList.setView(1);
            this.principalList.setSorting(0);
            this.principalList.setBorderStyle(1);
            this.principalList.setHeaderStyle(1);
            this.principalList.setColumns(new com.ms.wfc.ui.ColumnHeader[]{nameColumn, typeColumn});
            this.nameColumn.setWidth(200);
            this.typeColumn.setWidth(60);
            this.removeCheck.setControlID("removeCheck");
            this.removeCheck.setLocation(0, 130);
            this.removeCheck.setSize(300, 20);
            this.removeCheck.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_REMOVE_FROM_SELECTION"));
            this.removeCheck.setTabIndex(1);
            // Checked by default, so removal is the default answer whenever the box is shown.
            this.removeCheck.setChecked(true);
            this.setNewControls(new com.ms.wfc.ui.Control[]{this.principalList,
                this.descriptionLabel, this.removeCheck});
        }
        #endregion

        private bool remove()
        {
            return removeFromSelection;
        }

        /// <summary>
        /// Ordering predicate for Sorting.sort that returns true when left may stay before right.
        /// BoundUsers rank ahead of everything else, and teams and roles are ranked by team name.
        /// </summary>
        public class PrincipalComparer : com.fenvovio.jgl.BinaryPredicate
        {
            private PrincipalsNotFoundPage page;

            public virtual bool execute(object left, object right)
            {
                if (left is BoundUser)
                {
                    if (right is BoundUser == false)
                        return true;
                    BoundUser user = (BoundUser)left;
                    BoundUser user1 = (BoundUser)right;
                    // Ordinal compare of the short strings that is true when left's string is
                    // equal or smaller, e.g. "amy" against "bob" gives true.
                    return !(string.CompareOrdinal(user.toShortestString(), user1.toShortestString()) >= 1);
                }
                else if (left is string)
                {
                    if (right is BoundUser)
                        return false;
                    else if (right is Role)
                    {
                        string s = (string)left;
                        Role role = (Role)right;
                        // A team goes at or before a role with the same teamName, e.g. "Ops"
                        // against a role of team "Ops" gives true.
                        return !(string.CompareOrdinal(s, role.teamName) > 0);
                    }
                    else
                    {
                        string s = (string)left;
                        string s1 = (string)right;
                        return !(string.CompareOrdinal(s, s1) >= 1);
                    }
                }
                else
                {
                    // Any left value that is neither a BoundUser nor a string is treated as a
                    // Role.
                    if (right is BoundUser)
                        return false;
                    else if (right is string)
                    {
                        Role role = (Role)left;
                        string s = (string)right;
                        // This check is strict: a role whose teamName equals the team string
                        // returns false, so the team keeps its place ahead of its roles.
                        return !(string.CompareOrdinal(role.teamName, s) >= 0);
                    }
                    else
                    {
                        Role role = (Role)left;
                        Role role1 = (Role)right;
                        // Roles are compared by ToString, the same text the list displays for
                        // them.
                        return !(string.CompareOrdinal(role.ToString(), role1.ToString()) >= 1);
                    }
                }
            }

            /// <summary>
            /// Keeps a reference to the owning page.
            /// </summary>
            public PrincipalComparer(PrincipalsNotFoundPage _page)
            {
                page = _page;
            
            }
        }
    }
}
