/*
 * Shows a dialog that lists the property names an IPropertyAdapter supplies, one row each, in a
 * single-column list, and acts as that dialog's observer. The constructor lays out the list
 * control and stores the owner and adapter. showPage creates the mediator and the dialog, fills
 * the rows and shows the dialog. processOk later commits that mediator, so the page must have been
 * shown before OK is handled.
 */
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
    public class SimpleListBoxPage : StandardPage, IDialogObserver
    {
        public class ClassInfo : com.ms.wfc.ui.UserControl.ClassInfo
        {
            public ClassInfo()
            {
            }
        }

        /// <summary>
        /// initForm runs before owner and adapter are stored; it only touches listView, which its
        /// field initializer has already created.
        /// </summary>
        public SimpleListBoxPage(StandardBrowser owner, IPropertyAdapter adapter)
        {
            setLocalizationMode(2);
            initForm();
            this.owner = owner;
            this.adapter = adapter;
            setLayout(0);
        }

        /// <summary>
        /// OK is never disabled, whatever the dialog's state.
        /// </summary>
        public virtual bool canEnableOk(StandardDialog dialog)
        {
            return true;
        }

        public virtual void processCancel(StandardDialog dialog)
        {
        }

        /// <summary>
        /// Commits the mediator that showPage created, then returns true so the dialog accepts OK.
        /// </summary>
        public virtual bool processOk(StandardDialog dialog)
        {
            mediator.commit();
            return true;
        }

        public override void showPage()
        {
            // With no adapter, nothing is shown and no mediator is created.
            if (adapter != null)
            {
                mediator = new GeneralOptionsMediator();
                StandardDialog dialog = new StandardDialog(owner, this, this, 65);
                dialog.setText(adapter.getText());
                string[] propertyNames = adapter.getProperties();
                // Each name becomes one ListItem, in the same order. For example, three names give
                // three rows, and an empty array leaves the list empty while the dialog still
                // opens.
                int numProperties = propertyNames.Length;
                ListItem[] items = new ListItem[numProperties];
                for (int i = 0; i < numProperties; i++)
                {
                    items[i] = new ListItem(propertyNames[i]);
                }
                listView.setItems(items);
                dialog.showDialog();
            }
        }

        public override void dispose()
        {
            base.dispose();
            components.dispose();
        }

        private void initForm()
        {
            setSize(new Point(400, 300));
            setText("Control1");
            // The single column is 800 wide inside a 400-wide control, which is why the list is
            // made scrollable below.
            listView.addColumn(LString.getLocalizedString("RENVONIX_MESSAGES"), 800, 0);
            listView.setControlID("listView");
            listView.setScrollable(true);
            listView.setSize(400, 290);
            listView.setWidth(400);
            listView.setView(1);
            setNewControls(new Control[] { listView });
        }

        public Container components = new Container();
        public FlatListView listView = new FlatListView();

        private StandardBrowser owner;
        private IPropertyAdapter adapter;
        private GeneralOptionsMediator mediator;
    }
}
