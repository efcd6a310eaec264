/*
 * Lets the user pick, add and remove the point the active scene viewer rotates about, choosing
 * from default points, the parent design's stored points and user-made points. Three maps keyed by
 * display name feed one list box. updateRotations rebuilds the list from them each time, and
 * storeRotationsInProfile writes the user-made map to the workspace under "customRotation" before
 * rebuilding. The nested AddRotationPage runs a modeless dialog that turns the first selected
 * scene element into a rotation object and hands it back through addRotationObject. The active
 * viewer's selection filter is widened while adding and restored to the value saved at
 * construction when the page's dialog closes.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.engineering.ui;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.topology;
using EventHandler = com.ms.wfc.core.EventHandler;
using Container = com.ms.wfc.core.Container;
using AnchorStyles = com.ms.wfc.ui.ControlAnchor;
namespace com.renvonix.design.app
{
    /// <summary>
    /// CustomRotationPointsPage contains functionality to allow the user to select custom rotation points.
    /// The list shows the default points (the origin, and the centroid and mass point when the design has
    /// solid bodies), the custom points of the parent design and the user made points.  A user made point is
    /// added with 'Add Rotation Point' and stored in the workspace profile as "customRotation".  When nothing
    /// is selected in the list, the point stored as "viewRotation" is selected.
    /// @see StandardPage
    /// </summary>
    public class CustomRotationPointsPage : StandardPage
    {
        private bool isVisibleYN = false;
        private static Color DIALOG_BACKGROUND;
        private StandardDialog dialog;
        private StandardBrowser owner;
        private IDesignSceneOwner sceneOwner;
        /// <summary>
        /// Maps from list text to rotation object. rotations mirrors the workspace "customRotation"
        /// property and is reloaded from it on every update. defaultRotations and parentRotations
        /// are rebuilt on every update as well.
        /// </summary>
        private LinearMap rotations = new LinearMap();
        private LinearMap defaultRotations = new LinearMap();
        private LinearMap parentRotations = new LinearMap();
        private CancelEventHandler onClosingHandler;
        /// <summary>
        /// Replaced in customizePage once the button width is known.
        /// </summary>
        private Point minTrackSize = new Point(200, 175);

        public CustomRotationPointsPage(IDesignSceneOwner owner)
        {
            // The handler is built once so showPage attaches the same delegate to the single
            // dialog it creates.
            onClosingHandler = new CancelEventHandler(this.onClosingDialog);
            this.setLocalizationMode(1);
            this.owner = (StandardBrowser)owner;
            this.sceneOwner = owner;
            // initForm must run first because every later step reads or resizes its controls.
            // setDefaults and setParentRotations fill the maps that updateRotations lists, and the
            // filter saved last is the one onClosingDialog restores.
            initForm();
            setDefaults();
            setParentRotations();
            updateRotations();
            initResources();
            customizePage();
            lastSelectionFilter = owner.getActiveSceneViewer().getSelectionFilter();
        }

        public override Point getMinTrackSize()
        {
            return minTrackSize;
        }

        /// <summary>
        /// Hides this page and its dialog.
        /// </summary>
        public virtual void hidePage()
        {
            isVisibleYN = false;
            // Needs a dialog, which only showPage creates. The owner gets focus before the dialog
            // is hidden.
            owner.focus();
            dialog.hide();
        }

        /// <summary>
        /// Shows this page.
        /// </summary>
        public override void showPage()
        {
            isVisibleYN = true;
            
            // The dialog is created on the first show only, then reused. Closing it is cancelled
            // in onClosingDialog, so the same instance stays alive between shows.
            if (dialog == null)
            {
                dialog = new StandardDialog(owner, this, 72);
                dialog.setBorderStyle(6);
                dialog.addOnClosing(onClosingHandler);
            }
            // The list is rebuilt on every show so that profile changes made while the page was
            // hidden appear.
            updateRotations();
            dialog.show();
        }

        /// <summary>
        /// Is this page visible?
        /// </summary>
        public virtual bool isVisible()
        {
            return isVisibleYN;
        }

        /// <summary>
        /// Updates this page's rotations.
        /// </summary>
        public virtual void updateRotations()
        {
            // Paired with endUpdate in the finally block, so the list leaves update mode even when
            // an exception escapes.
            viewsList.beginUpdate();
            try
            {
                object currentRotationObject = null;
                // Fallback selection when no stored point matches. It picks the second list entry;
                // with only the origin listed, the catch below moves the selection to the first
                // entry.
                int indexToSelect = 1;
                object currentObject = sceneOwner.getActiveSceneViewer().getDesignSceneBuilder().getRotationObject();
                DesignContext context = sceneOwner.getContext();

                object workspaceObject = context.getWorkspaceProperty("customRotation");
                // The workspace property is the source of truth for user points, so the map is
                // emptied and refilled instead of kept between calls.
                rotations.clear();
                if (workspaceObject != null)
                {
                    NameValuePair[] pairs2 = (NameValuePair[])workspaceObject;
                    for (int index2 = 0; index2 < pairs2.Length; index2++)
                    {
                        rotations.add(pairs2[index2].getName(), pairs2[index2].getValue());
                    }
                }

                // Read before removeAll so an existing selection survives the rebuild. It is
                // restored by position, not by name.
                int index = viewsList.getSelectedIndex();
                if (index < 0)
                {
                    NameValuePair[] pairs = null;
                    // Consulted only when nothing is selected. The value of the first stored pair
                    // is the point the list tries to select.
                    object workspaceObject2 = context.getWorkspaceProperty("viewRotation");
                    if (workspaceObject2 is NameValuePair[])
                    {
                        pairs = (NameValuePair[])workspaceObject2;
                        currentRotationObject = pairs[0].getValue();
                    }
                }

                viewsList.removeAll();
                this.setDefaults();
                this.setParentRotations();
                // index3 counts only items actually added, so it stays equal to each item's
                // position in the list. Entries are added in the order defaults, then parent
                // points, then user points.
                ForwardIterator iterator = defaultRotations.start();
                int index3 = 0;
                bool done3 = false;
                while (!iterator.atEnd())
                {
                    Pair pair = (Pair)iterator.nextElement();
                    viewsList.addItem(pair.first);
                    // Default entries match by type: the entry is chosen when the stored object is
                    // an instance of the entry value's type. For example, any stored
                    // PointHolderXYZ selects the origin entry. A null stored object matches
                    // nothing.
                    if (!done3 && pair.second.GetType().IsInstanceOfType(currentRotationObject))
                    {
                        indexToSelect = index3;
                        done3 = true;
                    }
                    index3++;
                }
                iterator = parentRotations.start();
                while (!iterator.atEnd())
                {
                    Pair pair = (Pair)iterator.nextElement();
                    // A parent point whose name equals a default or user point, ignoring case, is
                    // left out, so no name appears twice and lookups by name stay unambiguous.
                    if (isDefaultRotation((string)pair.first) || isRotationUsed((string)pair.first))
                    {
                    }
                    else
                    {
                        viewsList.addItem(pair.first);
                        // Parent and user entries match by Equals on the value. done3 keeps the
                        // first match, so an earlier section wins over a later one.
                        if (!done3 && pair.second.Equals(currentRotationObject))
                        {
                            indexToSelect = index3;
                            done3 = true;
                        }
                        index3++;
                    }
                }

                iterator = rotations.start();
                while (!iterator.atEnd())
                {
                    Pair pair = (Pair)iterator.nextElement();
                    viewsList.addItem(pair.first);
                    if (!done3 && pair.second.Equals(currentRotationObject))
                    {
                        indexToSelect = index3;
                        done3 = true;
                    }
                    index3++;
                }

                checkButtons();
                try
                {
                    // If the remembered position no longer exists after a removal, the
                    // WFCInvalidArgumentException branch selects the first item when the list is
                    // not empty.
                    if (index >= 0)
                    {
                        viewsList.setSelectedIndex(index);
                    }
                    else
                    {
                        viewsList.setSelectedIndex(indexToSelect);
                    }
                }
                catch (WFCInvalidArgumentException e)
                {
                    if (viewsList.getItemCount() > 0)
                    {
                        viewsList.setSelectedIndex(0);
                    }
                }
                catch (WFCException e)
                {
                }
            }
            finally
            {
                viewsList.endUpdate();
            }
        }

        /// <summary>
        /// Overridden to create this page's controls.
        /// </summary>
        /// <see cref="StandardPage.onCreateHandle"/>
        public override void onCreateHandle(Event @event)
        {
            base.onCreateHandle(@event);
        }

        /// <summary>
        /// Checks whether or not the buttons should be enabled.
        /// </summary>
        private void checkButtons()
        {
            // Set needs any selected item. Remove additionally needs a user-made item, because
            // default and parent points are not held in rotations and cannot be deleted from this
            // page. For example, selecting a default point enables Set only.
            bool isItems = viewsList.getItemCount() > 0;
            string itemString = (string)viewsList.getSelectedItem();
            setButton.setEnabled(isItems && itemString != null);
            removeButton.setEnabled(isItems && itemString != null && !isDefaultRotation(itemString) && !isParentRotation(itemString));
        }

        /// <summary>
        /// Customizes this page.
        /// </summary>
        private void customizePage()
        {
            // Each button is widened to its widest caption, and never below 75 wide or 23 high.
            // Example: captions 60, 90 and 70 wide give buttonWidth 90 and widthDiff 90 - 75 = 15.
            Point addButtonSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_PublishingDialog_115"));
            Point rovSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_CustomOrientationDialog_401"));
            Point coSize = GraphicsHelper.getTextSize(this, LString.getLocalizedString("DLG_CustomOrientationDialog_402"));
            int buttonWidth = Math.Max(Math.Max(Math.Max(addButtonSize.x, rovSize.x), coSize.x), 75);
            int buttonHeight = Math.Max(addButtonSize.y, 23);
            // Uses the list width before it shrinks. With an 80-wide list and 90-wide buttons the
            // page becomes 80 + 90 + 30 = 200 wide, and with 23-high buttons 3 * 23 + 30 = 99
            // high.
            this.setSize(viewsList.getWidth() + buttonWidth + 30, (3 * buttonHeight) + 30);
            int widthDiff = buttonWidth - addButton.getWidth();
            addButton.setSize(buttonWidth, buttonHeight);
            removeButton.setSize(buttonWidth, buttonHeight);
            setButton.setSize(buttonWidth, buttonHeight);
            // The list gives up the extra button width and the buttons move left by the same
            // amount, so the right-anchored column stays inside the page.
            viewsList.setWidth(viewsList.getWidth() - widthDiff);
            // Reads the set button's position before it moves. With the initial layout and 23-high
            // buttons this is 64 + 23 - 8 - 3 = 76.
            viewsList.setHeight(setButton.getLocation().y + buttonHeight - addButton.getLocation().y - 3);
            addButton.setLocation(addButton.getLocation().x - widthDiff, addButton.getLocation().y);
            // Remove and Set are stacked under Add with a 3-pixel gap. With 23-high buttons they
            // sit at y 34 and 60.
            removeButton.setLocation(removeButton.getLocation().x - widthDiff, addButton.getLocation().y + addButton.getSize().y + 3);
            setButton.setLocation(setButton.getLocation().x - widthDiff, removeButton.getLocation().y + removeButton.getSize().y + 3);
            // The minimum width grows by the extra button width. In the example above it becomes
            // 215 by 195.
            minTrackSize = new Point(200 + widthDiff, 195);
        }

        /// <summary>
        /// Event handler for the closing dialog event.  Cancels the close, hides the page and
        /// restores the selection filter.
        /// </summary>
        private void onClosingDialog(object sender, CancelEvent @event)
        {
            this.isVisibleYN = false;
            hidePage();
            // Cancelling keeps the dialog for the next showPage. The filter widened in
            // onAddButtonClick goes back to the value saved in the constructor, and any selection
            // made for picking points is cleared.
            @event.cancel = true;
            sceneOwner.getActiveSceneViewer().setSelectionFilter(lastSelectionFilter);
            sceneOwner.getContext().clearSelection();
        }

        /// <summary>
        /// Initialize resources.
        /// </summary>
        private void initResources()
        {
        }

        /// <summary>
        /// See if the itemString value is one of default points
        /// </summary>
        private bool isDefaultRotation(string itemString)
        {
            // Names compare ordinally and ignore case, so "Origin" and "ORIGIN" count as the same
            // point. isRotationUsed and isParentRotation use the same test on their own maps.
            ForwardIterator iterator = defaultRotations.start();
            while (!iterator.atEnd())
            {
                string stringInDefaults = (string)(((Pair)iterator.nextElement()).first);
                if (String.Equals(itemString, stringInDefaults, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// See if the itemString value already belongs to a point that
        /// is used in the rotations structure
        /// </summary>
        private bool isRotationUsed(string itemString)
        {
            ForwardIterator iterator = rotations.start();
            while (!iterator.atEnd())
            {
                string stringInRotations = (string)(((Pair)iterator.nextElement()).first);
                if (String.Equals(itemString, stringInRotations, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// See if the itemString appears as a value in the parent rotation structure
        /// </summary>
        private bool isParentRotation(string itemString)
        {
            ForwardIterator iterator = parentRotations.start();
            while (!iterator.atEnd())
            {
                string stringInParent = (string)(((Pair)iterator.nextElement()).first);
                if (String.Equals(itemString, stringInParent, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Event handler for the AddRotationPoint button. Brings up dialog to add custom point
        /// </summary>
        private void onAddButtonClick(object source, Event @event)
        {
            // Adds two flag bits to the saved filter so the extra element kinds can be picked
            // while naming a new point. lastSelectionFilter itself is left unchanged, so closing
            // restores the original filter.
            sceneOwner.getActiveSceneViewer().setSelectionFilter((lastSelectionFilter | 524288 | 262144));
            AddRotationPage page = new AddRotationPage(this);
            // Disabled until AddRotationDialog.onClosed re-enables it, so this button opens at
            // most one add dialog at a time.
            addButton.setEnabled(false);
            page.showPageModeless();
            checkButtons();
        }

        private void addRotationObject(string name, object rotationObject)
        {
            // put stores under the typed name. processOk has already rejected names that clash
            // with any listed point.
            rotations.put(name, rotationObject);
            // Storing also calls updateRotations, which rebuilds the list including the new item.
            storeRotationsInProfile();
            // The new point is selected by name after the rebuild and becomes the viewer's
            // rotation object at once.
            viewsList.setSelectedItem(name);
            sceneOwner.getActiveSceneViewer().getDesignSceneBuilder().setRotationObject(rotationObject);
        }

        /// <summary>
        /// Event handler for the close button.  Hides the dialog.
        /// </summary>
        private void onCloseButtonClick(object source, Event @event)
        {
            this.isVisibleYN = false;
            hidePage();
        }

        /// <summary>
        /// Event handler for the remove button.  Removes the currently selected object.
        /// </summary>
        private void onRemoveButtonClick(object source, Event @event)
        {
            object selectedItem = viewsList.getSelectedItem();
            if (selectedItem != null)
            {
                // The item leaves both the map and the list. Storing then writes the smaller set
                // to the profile and rebuilds the list, and the viewer's rotation object is
                // cleared.
                rotations.remove(selectedItem);
                viewsList.removeItem(selectedItem);
                storeRotationsInProfile();
                sceneOwner.getActiveSceneViewer().getDesignSceneBuilder().setRotationObject(null);
            }
            checkButtons();
        }

        /// <summary>
        /// Event handler for selecting an item from the objects list.
        /// </summary>
        private void onSelectedIndexChanged(object source, Event @event)
        {
            checkButtons();
			// Selecting an entry applies it at once, the same as pressing Set.
			onSetButtonClick(source, @event);
        }

        /// <summary>
        /// Event handler for the Set button.  Sets the UI selection orientation to the currently selected item.
        /// </summary>
        private void onSetButtonClick(object source, Event @event)
        {
            object selectedItem = viewsList.getSelectedItem();

            if(selectedItem != null)
            {
                object rotationObject = null;

                // Lookup order is defaults, then user points, then parent points. The first map
                // holding the name supplies the object; a name found in none yields null.
                IPointProducerXYZ p = (IPointProducerXYZ)defaultRotations.get(selectedItem);

                rotationObject = p;


                if (rotationObject == null)
                {
                    rotationObject = rotations.get(selectedItem);
                }

                if (rotationObject == null)
                {
                    rotationObject = parentRotations.get(selectedItem);
                }

                sceneOwner.getActiveSceneViewer().getDesignSceneBuilder().setRotationObject(rotationObject);
            }
        }

        /// <summary>
        /// Stores the linear map in the profile.
        /// </summary>
        private void storeRotationsInProfile()
        {
            // Copies the map in iteration order into a name/value array. That is the shape
            // updateRotations reads back from "customRotation".
            int size = rotations.size();
            NameValuePair[] pairs = new NameValuePair[size];
            ForwardIterator iterator = rotations.start();
            for (int index = 0; index < size; index++)
            {
                Pair pair = (Pair)iterator.get();
                pairs[index] = new NameValuePair((string)(pair.first), pair.second);
                iterator.advance();
            }
            // The profile holds only the "customRotation" key and is passed to the current
            // session's workspace properties.
            Profile profile = new Profile();
            profile.setValue("customRotation", pairs);
            sceneOwner.getContext().getCurrentSession().setWorkspaceProperties(profile);
            // Rebuilds the list from the value just stored, so callers must not rebuild again on
            // their own.
            updateRotations();
        }

        /// <summary>
        /// Setup the default rotation points to show belonging to the ownder of this page
        /// </summary>
        private void setDefaults()
        {
            defaultRotations.clear();
            // Keys are localized texts, and all name comparisons on this page run against these
            // localized strings.
            defaultRotations.add(LString.getLocalizedString("DLG_CustomRotationPointsDialog_404"), new PointHolderXYZ(PointXYZ.ORIGIN_XYZ));
            // The centroid and mass entries are added only for designs with solid bodies.
            // Otherwise the origin is the only default.
            if (sceneOwner.getContext().hasSolidBodies())
            {
                defaultRotations.add(LString.getLocalizedString("DLG_CustomRotationPointsDialog_405"), new VolumePointProducer());
                defaultRotations.add(LString.getLocalizedString("DLG_CustomRotationPointsDialog_406"), 
                    new MassPointProducer(sceneOwner.getContext().getCurrentDesign().getDesign()));
            }
        }

        /// <summary>
        /// Loads the custom rotations of the parent design into the parent rotations.
        /// </summary>
        private void setParentRotations()
        {
            parentRotations.clear();
            DesignContext context = sceneOwner.getContext();
            // Parent points exist only in a design boolean context. They are read from the
            // "customRotation" property of the workspace that owns the last edited design.
            if (context.getIsDesignBooleanContext() == true)
            {
                IWorkspace wks = context.getLastEditedDesign().getDesign().getOwner();
                object parentRotationsObject = wks.getProperty("customRotation");
                if (parentRotationsObject != null)
                {
                    NameValuePair[] pairs2 = (NameValuePair[])parentRotationsObject;
                    for (int index2 = 0; index2 < pairs2.Length; index2++)
                    {
                        parentRotations.add(pairs2[index2].getName(), pairs2[index2].getValue());
                    }
                }
            }
        }

        /* Form init */
        private Container components = new Container();
        private FlatButton removeButton = new FlatButton();
        private FlatListBox viewsList = new FlatListBox();
        private FlatButton addButton = new FlatButton();
        private FlatButton setButton = new FlatButton();
        private int lastSelectionFilter;

        private void initForm()
        {
            removeButton.setControlID("removeButton");
            // Remove and Set start disabled; checkButtons enables them once an item is selected.
            removeButton.setEnabled(false);
            removeButton.setLocation(new Point(97, 36));
            removeButton.setSize(new Point(75, 23));
            removeButton.setAnchor(AnchorStyles.TOP | AnchorStyles.RIGHT);
            removeButton.setTabIndex(2);
            removeButton.setText(LString.getLocalizedString("DLG_PublishingDialog_115"));
            removeButton.setDialogResult(DialogResult.NONE);
            removeButton.addOnClick(new EventHandler(this.onRemoveButtonClick));

            viewsList.setControlID("viewsList");
            viewsList.setLocation(new Point(8, 8));
            viewsList.setSize(new Point(80, 106));
            viewsList.setTabIndex(0);
            viewsList.setText("");
            viewsList.setAnchor(AnchorStyles.TOP | AnchorStyles.LEFT | AnchorStyles.BOTTOM | AnchorStyles.RIGHT);
            viewsList.setUseTabStops(true);
            // A double-click applies the entry under the cursor, just as the Set button does.
            viewsList.addOnDoubleClick(new EventHandler(this.onSetButtonClick));
            viewsList.addOnSelectedIndexChanged(new EventHandler(this.onSelectedIndexChanged));

            addButton.setControlID("addButton");
            addButton.setLocation(new Point(97, 8));
            addButton.setSize(new Point(75, 23));
            addButton.setAnchor(AnchorStyles.TOP | AnchorStyles.RIGHT);
            addButton.setTabIndex(1);
            addButton.setText(LString.getLocalizedString("DLG_CustomOrientationDialog_401"));
            addButton.setDialogResult(DialogResult.NONE);
            addButton.addOnClick(new EventHandler(this.onAddButtonClick));

            setButton.setControlID("setButton");
            setButton.setEnabled(false);
            setButton.setLocation(new Point(97, 64));
            setButton.setSize(new Point(75, 23));
            setButton.setAnchor(AnchorStyles.TOP | AnchorStyles.RIGHT);
            setButton.setTabIndex(3);
            setButton.setText(LString.getLocalizedString("DLG_CustomOrientationDialog_402"));
            setButton.setDialogResult(DialogResult.NONE);
            setButton.addOnClick(new EventHandler(this.onSetButtonClick));

            this.setText(LString.getLocalizedString("DLG_CustomRotationPointsDialog_410"));
            // Makes Set the accept button, so Enter also applies the selected entry.
            this.setAcceptButton(setButton);
            this.setAutoScaleBaseSize(new Point(5, 13));
            this.setBorderStyle(6);
            this.setClientSize(new Point(175,115));
            this.setShowInTaskbar(false);
            this.setNewControls(new Control[] {
                                            addButton,
                                            viewsList,
                                            removeButton,
                                            setButton
                                        });
        }

        /// <summary>
        /// The modeless page that names a new rotation point and derives it from the current scene
        /// selection. Its OK result is handed to the outer page through addRotationObject.
        /// </summary>
        private class AddRotationPage : StandardPage, IDialogObserver
        {
            private void initForm()
            {
                this.setSize(new Point(280, 75));
                this.setText(LString.getLocalizedString("New_Rotation_Point"));

                edit.setLocation(new Point(24, 33));
                edit.setSize(new Point(234, 20));
                edit.setTabIndex(0);
                edit.setText("");
                edit.addOnTextChanged(new EventHandler(this.nameEditTextChanged));

                label.setLocation(new Point(24, 14));
                label.setSize(new Point(200, 17));
                label.setTabIndex(1);
                label.setTabStop(false);
                label.setFont(StandardPage.BOLD_FONT);
                label.setText(LString.getLocalizedString("DLG_CMDialog_365"));
                this.setNewControls(new Control[] {
                                            label,
                                                edit,
                                        });
            }

            private StandardDialog addDialog;
            private Container components = new Container();
            private FlatEdit edit = new FlatEdit();
            private Label label = new Label();
            private SelectionObserver observer;

            public AddRotationPage(CustomRotationPointsPage owner) {
                outerType = owner;
                initForm();
                this.setHelpID("New_Rotation_Point");
                // The observer registered here is removed again in onClosed, and the two calls
                // must stay paired. While registered, it re-checks the OK state on every selection
                // change.
                outerType.sceneOwner.getContext().addCurrentSelectionObserver(observer = new SelectionChangeObserver(this));
            }

            public class SelectionChangeObserver : SelectionObserver
            {
                private void InitBlock(AddRotationPage enclosingInstance)
                {
                    this.enclosingInstance = enclosingInstance;
                }
                private AddRotationPage enclosingInstance;
                public AddRotationPage Enclosing_Instance
                {
                    get
                    {
                        return enclosingInstance;
                    }
                }
                public SelectionChangeObserver(AddRotationPage enclosingInstance)
                {
                    InitBlock(enclosingInstance);
                }

                /// <summary>
                /// Re-evaluates the dialog's OK state whenever the scene selection changes.
                /// </summary>
                public override void updateSelectionObserver(Selection selection, object argument)
                {
                    Enclosing_Instance.addDialog.checkOk();
                }
            }

            public virtual void showPageModeless()
            {
                addDialog = new AddRotationDialog(this, outerType.getForm(), this);
                addDialog.showThreadedModelessDialog();
                // Evaluates the OK state once on opening, before any typing or selection change.
                addDialog.checkOk();
            }

            public class AddRotationDialog : StandardDialog
            {
                private void InitBlock(AddRotationPage enclosingInstance)
                {
                    this.enclosingInstance = enclosingInstance;
                }
                private AddRotationPage enclosingInstance;
                public AddRotationPage Enclosing_Instance
                {
                    get
                    {
                        return enclosingInstance;
                    }
                }

                /// <summary>
                /// Passes the form and the page on to the base dialog and keeps the enclosing page
                /// for onClosed.
                /// </summary>
                public AddRotationDialog(AddRotationPage enclosingInstance, Form dummy0, StandardPage dummy1) : base(dummy0, dummy1)
                {
                    InitBlock(enclosingInstance);
                }

                public override void onClosed(Event @event)
                {
                    base.onClosed(@event);
                    // Re-enables the outer page's Add button that onAddButtonClick disabled.
                    Enclosing_Instance.outerType.addButton.setEnabled(true);
                }
            }

            public override string getName()
            {
                return edit.getText();
            }

            private void nameEditTextChanged(object source, Event @event)
            {
                if (addDialog != null)
                {
                    addDialog.checkOk();
                }
            }

            /// <summary>
            /// Nothing is stored before OK, so cancelling leaves no state to undo.
            /// </summary>
            public virtual void processCancel(StandardDialog addDialog)
            {
            }

            public virtual bool isSelectionValid()
            {
                object selectedElement = outerType.sceneOwner.getContext().getCurrentFirstSelectedElement();
                // Only these six element kinds can become rotation points; any other first
                // selected element, or none, keeps OK disabled.
                return (selectedElement is PartInstance) || (selectedElement is FaceInstance)
                    || (selectedElement is VertexInstance) || (selectedElement is AxisInstance) ||
                    (selectedElement is EdgeInstance) || (selectedElement is PointInstance);
            }

            public virtual bool canEnableOk(StandardDialog addDialog)
            {
                // The name is trimmed only for this test, so "  " counts as empty while " a"
                // passes. processOk uses the untrimmed text.
                return !String.Equals(edit.getText().Trim(), "") && isSelectionValid();
            }

            public virtual bool processOk(StandardDialog addDialog)
            {
                // Duplicates are checked across all three maps, ignoring case. A clash shows a
                // warning and adds nothing, and the method returns true in both cases.
                if (outerType.isDefaultRotation(edit.getText()) || outerType.isRotationUsed(edit.getText())
                    || outerType.isParentRotation(edit.getText()))
                {
                    FlatMessageBox.show(LString.getLocalizedString("DLG_CustomRotationPointsDialog_407"), LString.getLocalizedString("DLG_CustomRotationPointsDialog_408"), 48);
                }
                else
                {
                    object selectedElement = outerType.sceneOwner.getContext().getCurrentFirstSelectedElement();
                    object rotationObject = null;
                    // Vertices and points give their point, parts give the centroid of their solid
                    // body's extents, and axes give the axis itself. Faces and edges give their
                    // symmetry axis.
                    if (selectedElement is VertexInstance)
                    {
                        rotationObject = ((VertexInstance)selectedElement).getPoint();
                    }
                    else if (selectedElement is PointInstance)
                    {
                        rotationObject = ((PointInstance)selectedElement).getPoint();
                    }
                    else if (selectedElement is PartInstance)
                    {
                        rotationObject = ((PartInstance)selectedElement).getSolidBody().getExtents().getCentroid();
                    }
                    else if (selectedElement is FaceInstance)
                    {
                        SceneBuilder builder = outerType.sceneOwner.getActiveSceneViewer().getSceneBuilder();
                        rotationObject = ((FaceInstance)selectedElement).getFace().getSymmetryAxis();
                        if (rotationObject == null)
                        {
                            // A face without a symmetry axis falls back to the point last picked
                            // in the context.
                            rotationObject = outerType.sceneOwner.getContext().getLastPickedPoint();
                        }
                    }
                    else if (selectedElement is EdgeInstance)
                    {
                        rotationObject = ((EdgeInstance)selectedElement).getEdge().getSymmetryAxis();
                        // An edge without a symmetry axis falls back to the last picked point.
                        if (rotationObject == null)
                        {
                            rotationObject = outerType.sceneOwner.getContext().getLastPickedPoint();
                        }
                    }
                    else if (selectedElement is AxisInstance) 
                    {
                        rotationObject = ((AxisInstance)selectedElement).getAxis();
                    }
                    // Hands the name and derived object to the outer page, which stores, lists and
                    // applies them.
                    outerType.addRotationObject(edit.getText(), rotationObject);
                }
                return true;
            }

            public override void onClosed(Event @event)
            {
                base.onClosed(@event);
                // Removes the observer added in the constructor, so selection changes stop calling
                // into this closed page.
                outerType.sceneOwner.getContext().removeCurrentSelectionObserver(observer);
            }

            /// <summary>
            /// The owning page; through it this page reaches the maps, the scene owner, the name
            /// checks and the Add button.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private CustomRotationPointsPage outerType;
        }
    }
}
