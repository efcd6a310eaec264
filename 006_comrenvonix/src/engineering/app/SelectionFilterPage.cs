/*
 * Shows the scene's selection filters as a checked list in a dialog and keeps the list and the
 * scene's filter bitmask in step. The constructor builds the form, fills the list and registers an
 * observer on the update alerter, so each notification rebuilds the list; dispose removes that
 * observer. Checking or unchecking an item rebuilds the whole mask from the checked items and
 * writes it back to the scene provider.
 */
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using java.util;
using com.ms.wfc.core;

namespace com.renvonix.engineering.app
{
	public class SelectionFilterPage : StandardPage
	{
		private static readonly com.ms.wfc.ui.Color DIALOG_BACKGROUND;

		/// <summary>
		/// Set only by showPage and cleared only by dispose.
		/// </summary>
		private bool visible;

		private StandardBrowser owner;

		private ISceneProvider sceneProvider;

		private StandardDialog dialog;

		private Alerter updateAlerter;

		private Observer updateObserver;

		private FlatCheckedListBox filtersList;

		private class FilterItem
		{
			public int ID;

			public string name;

			private SelectionFilterPage page;

			public FilterItem(SelectionFilterPage b, string name, int ID)
			{
				page = b;
				this.name = name;
				this.ID = ID;
			}

			public override string ToString()
			{
				return name;
			}
		}

		public class SelectionFilterObserver : Observer
		{
			private SelectionFilterPage page;

			public virtual void update(Observable sender, object argument)
			{
				page.updateSelectionFilters();
			}

			public SelectionFilterObserver(SelectionFilterPage b)
			{
				page = b;
			}
		}

		public SelectionFilterPage(StandardBrowser owner, ISceneProvider sceneProvider, Alerter updateAlerter) : base()
		{
			updateObserver = new SelectionFilterObserver(this);
			filtersList = new FlatCheckedListBox();
			this.setLocalizationMode(1);
			this.owner = owner;
			this.sceneProvider = sceneProvider;
			this.updateAlerter = updateAlerter;
			initForm();
			// initForm must run first so the list is configured before it is filled, and the
			// observer is added only after this first fill.
			updateSelectionFilters();
			initResources();
			updateAlerter.addObserver(updateObserver);
			dialog = new StandardDialog(owner, this);
		}

		public override void dispose()
		{
			visible = false;
			updateAlerter.deleteObserver(updateObserver);
		}

		public virtual bool isVisible()
		{
			bool result;
			result = visible;
			return result;
		}

		public override void showPage()
		{
			visible = true;
			dialog.show();
		}

		/// <summary>
		/// Each provider pair gives a display name and an Integer ID bit. An item is checked when
		/// its ID shares a bit with the current mask: ID 4 with mask 6 gives 4 &amp; 6 = 4, so it
		/// is checked.
		/// </summary>
		public virtual void updateSelectionFilters()
		{
			int selectionFilter;
			selectionFilter = sceneProvider.getSelectionFilter();
			filtersList.beginUpdate();
			int selectedIndex;
			selectedIndex = filtersList.getSelectedIndex();
			filtersList.removeAll();
			Enumeration enumeration;
			enumeration = sceneProvider.getSelectionFilters().start();
			while (enumeration.hasMoreElements())
			{
				Pair pair;
				pair = (Pair)enumeration.nextElement();
				filtersList.addItem(new FilterItem(this, pair.first.ToString(), ((java.lang.Integer)pair.second).intValue()), (((java.lang.Integer)pair.second).intValue() & selectionFilter) > 0);
			}
			// The old index may no longer exist after the rebuild. An invalid index falls back to
			// item 0, and other WFC errors leave the selection unset.
			try
			{
				filtersList.setSelectedIndex(selectedIndex);
			}
			catch (WFCInvalidArgumentException)
			{
				filtersList.setSelectedIndex(0);
			}
			catch (WFCException)
			{
			}
			filtersList.endUpdate();
		}

		public override Point getMinTrackSize()
		{
			Point result;
			result = new Point(75, 75);
			return result;
		}

		private void initResources()
		{
		}

		/// <summary>
		/// The list still holds the old check state, so the changing item is skipped unless its new
		/// value is nonzero, then added if it is. With IDs 1, 2 and 4, where 1 and 4 are checked,
		/// unchecking the ID 4 item gives mask 1.
		/// </summary>
		private void onItemCheck(object sender, ItemCheckEvent @event)
		{
			int filterMask;
			filterMask = 0;
			int[] checkedIndices;
			checkedIndices = filtersList.getCheckedIndices();
			for (int i = 0; i < checkedIndices.Length; i++)
			{
				if (@event.index != checkedIndices[i] || @event.newValue != 0)
				{
					filterMask |= ((FilterItem)filtersList.getItem(checkedIndices[i])).ID;
				}
			}
			if (@event.newValue != 0)
			{
				filterMask |= ((FilterItem)filtersList.getItem(@event.index)).ID;
			}
			sceneProvider.setSelectionFilter(filterMask);
		}

		private void initForm()
		{
			filtersList.setControlID("filtersList");
			filtersList.setAnchor(15);
			filtersList.setLocation(new Point(8, 8));
			filtersList.setSize(new Point(80, 184));
			filtersList.setDock(5);
			filtersList.setCheckOnClick(true);
			filtersList.setThreeDCheckBoxes(false);
			filtersList.setSelectionMode(1);
			filtersList.setTabIndex(0);
			filtersList.setText("");
			filtersList.setUseTabStops(true);
			filtersList.addOnItemCheck(new ItemCheckEventHandler(this, "onItemCheck"));
			this.setText(LString.getLocalizedString("RENVONIX_SELECTION_FILTERS"));
			this.setAutoScaleBaseSize(new Point(5, 13));
			this.setBorderStyle(6);
			this.setClientSize(new Point(179, 204));
			this.setShowInTaskbar(false);
			this.setNewControls(new Control[] { filtersList });
		}
	}
}
