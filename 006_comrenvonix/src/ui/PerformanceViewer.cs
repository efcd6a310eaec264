/*
 * Displays a live performance page for a monitored application: a scrolling graph on top, a
 * splitter, a checkable list of counters below it, and a column of preset buttons on the right.
 * Each monitor update brings an array of performance events. For each event, update rebuilds the
 * counter layout through initialize when the counter count changes, then updateGraphAndList feeds
 * one value per counter to the list statistics and to the graph. includeCrossReference and
 * listItems are shared by these methods and must keep the same length and order as the graph
 * series. Checking or selecting list items, by hand or through a preset button, ends in
 * handleOnChange, which passes per-series flags to the graph.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;

using com.ms.vjsharp.util;
using com.ms.util;
using com.ms.win32;

using MessageBox = com.ms.wfc.ui.MessageBox;

using com.renvonix.executive.locale;


namespace com.renvonix.ui
{
	public class PerformanceViewer : MonitoringBrowserPage
	{
		private const int UPDATE_INTERVAL = 1000;
		
		/// <summary>
		/// Counter identifiers for the twelve fixed counters. They are not the display positions,
		/// because initialize adds network in and out right after the memory counters.
		/// </summary>
		private const int INDEX_PERCENT_PROCESSOR = 0;
		private const int INDEX_WORKING_SET = 1;
		private const int INDEX_WORKING_SET_PEAK = 2;
		private const int INDEX_VM_TOTAL_MEMORY = 3;
		private const int INDEX_VM_FREE_MEMORY = 4;
		private const int INDEX_HANDLES = 5;
		private const int INDEX_GDI_RESOURCES = 6;
		private const int INDEX_USER_RESOURCES = 7;
		private const int INDEX_THREADS = 8;
		private const int INDEX_THREAD_POOL_THREAD_COUNT = 9;
		private const int INDEX_NET_IN = 10;
		private const int INDEX_NET_OUT = 11;
		/// <summary>
		/// Disk and auxiliary counters get identifiers counting up from here, with disks first. For
		/// example, with two disks, the identifiers are 12 and 13 for the disks and 14 onward for
		/// the auxiliary counters.
		/// </summary>
		private const int INDEX_FIRST_DYNAMIC = 12;

		/// <summary>
		/// Group numbers passed to the graph in initialize, one per series.
		/// </summary>
		private const int GROUP_MEMORY = 0;
		private const int GROUP_NET = 1;
		private const int GROUP_HANDLES = 2;
		private const int GROUP_PERCENT = 3;
		private const int GROUP_DISKS = 4;
		private const int GROUP_AUX = 5;
		
		/// <summary>
		/// Colours for disk and auxiliary series, picked in turn by dynamic index modulo the array
		/// length.
		/// </summary>
		private static readonly com.ms.wfc.ui.Color[] DYNAMIC_COLORS =
		{
			new com.ms.wfc.ui.Color(255,   0,    0),
			new com.ms.wfc.ui.Color(  0, 255,  255),
			new com.ms.wfc.ui.Color(255, 255,    0),
			new com.ms.wfc.ui.Color(255,   0,  255),
		};

		#region Window Message
		/// <summary>
		/// Private message that the list view posts to itself so that handleOnChange runs later
		/// from the message queue.
		/// </summary>
		private const int CHANGE_MESSAGE = Constants.WM_USER + 10;
		#endregion

        private readonly com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();

        private readonly com.ms.wfc.ui.Splitter splitter = new com.ms.wfc.ui.Splitter();

        private readonly ScrollingGraph graph = new ScrollingGraph(
			com.ms.wfc.ui.Color.BLACK,
			com.ms.wfc.ui.Color.WHITE,
			com.ms.wfc.ui.Color.LIGHTGRAY);

        private readonly PerformanceListView list;

		/// <summary>
		/// Maps each list and graph position to a counter identifier. It stays null until the first
		/// event, and its length equals twelve plus the number of disks and auxiliary counters.
		/// </summary>
		private int[] includeCrossReference;
		/// <summary>
		/// Parallel to includeCrossReference. Entry i is the list row that receives value i on
		/// every sample.
		/// </summary>
		private PerformanceListItem[] listItems;

		private readonly FlatButton showAllButton = new FlatButton();
		private readonly FlatButton hideAllButton = new FlatButton();
		private readonly FlatButton memoryButton = new FlatButton();
		private readonly FlatButton handlesButton = new FlatButton();
		private readonly FlatButton networkButton = new FlatButton();
		private readonly FlatButton disksButton = new FlatButton();
		private readonly FlatButton sysInfoButton = new FlatButton();
		private readonly FlatButton garbageCollectButton = new FlatButton();
		private readonly FlatPanel controlPanel = new FlatPanel();

		/// <summary>
		/// Set through noteMonitor. The system information button does nothing while this is null.
		/// </summary>
		private com.renvonix.utils.IApplicationMonitor monitor;

		public PerformanceViewer()
		{
			// Created here and not in a field initializer because the constructor needs this,
			// which C# field initializers cannot reference. It must exist before initForm
			// configures and docks it.
			this.list = new PerformanceListView(this);
			this.setLocalizationMode(1);
			initForm();
		}

		public override void addExtendedQueryInfo(com.renvonix.utils.MonitorExtendedQueryInfo extended)
		{
			// Nothing to do
		}

        public override void noteMonitor(com.renvonix.utils.IApplicationMonitor monitor)
		{
			this.monitor = monitor;
		}

		public override void update(com.renvonix.utils.MonitorUpdate monitorUpdate)
		{
			// Anything under this key that is not an Array is ignored, so an update without
			// performance data leaves the page unchanged.
			object data = monitorUpdate.getData("PerformanceMonitor");
			if (data is com.fenvovio.jgl.Array)
			{
				com.fenvovio.jgl.Array events = (com.fenvovio.jgl.Array) data;
				for (int i = 0; i < events.size(); i++)
				{
					com.renvonix.utils.PerformanceEvent evnt = (com.renvonix.utils.PerformanceEvent) events.at(i);
					// Counts the series this event needs, using the same formula as initialize.
					// For example, two disks and three auxiliary counters give 12 + 2 + 3 = 17.
					int pointCount = INDEX_FIRST_DYNAMIC + evnt.diskDriveInfo.Length + (evnt.auxiliaryCounters == null ? 0 : evnt.auxiliaryCounters.Length);
					// The layout is rebuilt only when the counter count changes, such as when a
					// drive appears. A rebuild creates new list items, so current, minimum,
					// maximum and average start over.
					if (this.includeCrossReference == null || this.includeCrossReference.Length != pointCount)
					{
						this.initialize(evnt);
					}

					this.updateGraphAndList(evnt);
				}
			}
		}

		public override void onCreateHandle(com.ms.wfc.core.Event e)
		{
			// The buttons are measured only after the window handle exists, so customizePage runs
			// here and not in the constructor.
			base.onCreateHandle(e);
			this.customizePage();
		}


		public override void onResize(com.ms.wfc.core.Event e)
		{
			base.onResize(e);
			if (list != null)
			{
				// Adds one row height to the item count before sizing. With no items, the count is
				// 1 and nothing is resized, because row 0 has no rectangle to measure.
				int items = list.getItemCount() + 1;
				if (items > 1)
				{
					int itemHeight = list.getItemRect(0).height;
					int listHeight = items * itemHeight;
					int height = this.getClientSize().y;
					int splitterHeight = splitter.getHeight();
					// The list may take up to three quarters of the client height. For example, at
					// height 400 the cap is 300.
					int maxlistheight = (height - (height / 4));
					if (listHeight > maxlistheight)
					{
						// The list is too tall. For example, at height 400 with 30 items of height
						// 16, 31 × 16 = 496 exceeds 300, so the split goes to max(300, 40) − 10 =
						// 290.
						int toplevel = java.lang.Math.max(maxlistheight, splitter.getMinSize());
						int newPos = toplevel - 10;
						splitter.setSplitPosition(newPos);
					}
					else
					{
						// The list fits. For example, at height 400 with 5 items of height 16 and
						// a 5-pixel splitter, 400 − (96 + 5) = 299, and the split is set to 289.
						int newPos = height - (listHeight + splitterHeight);
						splitter.setSplitPosition(newPos - 10);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the whole series layout from one event, filling the list and setting up the
		/// graph with arrays in the same order. updateGraphAndList relies on this order, because it
		/// writes value i into listItems[i] and graph series i.
		/// </summary>
		private void initialize(com.renvonix.utils.PerformanceEvent evnt)
		{


			// The order added here is the display order. Network in and out come after the memory
			// counters and before the handle counters, even though their identifiers are 10 and
			// 11.
			com.fenvovio.jgl.Array indexes = new com.fenvovio.jgl.Array();

			indexes.add(new java.lang.Integer(INDEX_PERCENT_PROCESSOR));
			indexes.add(new java.lang.Integer(INDEX_WORKING_SET));
			indexes.add(new java.lang.Integer(INDEX_WORKING_SET_PEAK));
			indexes.add(new java.lang.Integer(INDEX_VM_TOTAL_MEMORY));
			indexes.add(new java.lang.Integer(INDEX_VM_FREE_MEMORY));
			indexes.add(new java.lang.Integer(INDEX_NET_IN));
			indexes.add(new java.lang.Integer(INDEX_NET_OUT));
			indexes.add(new java.lang.Integer(INDEX_HANDLES));
			indexes.add(new java.lang.Integer(INDEX_GDI_RESOURCES));
			indexes.add(new java.lang.Integer(INDEX_USER_RESOURCES));
			indexes.add(new java.lang.Integer(INDEX_THREADS));
			indexes.add(new java.lang.Integer(INDEX_THREAD_POOL_THREAD_COUNT));
			// Every disk and auxiliary counter gets an identifier, so includeCrossReference always
			// has as many entries as update's point count. This keeps update from rebuilding on
			// every event.
			int dynamicCount = evnt.diskDriveInfo.Length + (evnt.auxiliaryCounters == null ? 0 : evnt.auxiliaryCounters.Length);
			for (int i = 0; i < dynamicCount; i++)
			{
				indexes.add(new java.lang.Integer(INDEX_FIRST_DYNAMIC + i));
			}

			this.includeCrossReference = new int[indexes.size()];
			for (int i = 0; i < indexes.size(); i++)
			{
				this.includeCrossReference[i] = ((java.lang.Integer) indexes.at(i)).intValue();
			}

			string[] names = new string[this.includeCrossReference.Length];
			int[] units = new int[this.includeCrossReference.Length];
			com.ms.wfc.ui.Color[] colors = new com.ms.wfc.ui.Color[this.includeCrossReference.Length];
			int[] styles = new int[this.includeCrossReference.Length];
			int[] groups = new int[this.includeCrossReference.Length];

			this.listItems = new PerformanceListItem[this.includeCrossReference.Length];

			// beginUpdate and endUpdate enclose the item replacement, and the finally block makes
			// sure endUpdate still runs if building an item throws.
			list.beginUpdate();
			try
			{
				list.removeAllItems();
				for (int i = 0; i < this.includeCrossReference.Length; i++)
				{
					switch (this.includeCrossReference[i])
					{
						case INDEX_PERCENT_PROCESSOR: // % Processor Time
							names[i] = "% Processor Time";
							units[i] = PerformanceListItem.UNITS_PERCENT;
							colors[i] = new com.ms.wfc.ui.Color(0, 255, 0);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_PERCENT;
							break;
							// Memory
						case INDEX_WORKING_SET: // Working Set
							names[i] = "Working Set";
							units[i] = PerformanceListItem.UNITS_BYTES;
							colors[i] = new com.ms.wfc.ui.Color(255, 0, 0);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_MEMORY;
							break;
						case INDEX_WORKING_SET_PEAK: // Working Set Peak
							names[i] = "Working Set Peak";
							units[i] = PerformanceListItem.UNITS_BYTES;
							colors[i] = new com.ms.wfc.ui.Color(255, 162, 117);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_MEMORY;
							break;
						case INDEX_VM_TOTAL_MEMORY: // VM Total Memory
							names[i] = "VM Total Memory";
							units[i] = PerformanceListItem.UNITS_BYTES;
							colors[i] = new com.ms.wfc.ui.Color(232, 220, 140);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_MEMORY;
							break;
						case INDEX_VM_FREE_MEMORY: // VM Free Memory
							names[i] = "VM Free Memory";
							units[i] = PerformanceListItem.UNITS_BYTES;
							colors[i] = new com.ms.wfc.ui.Color(213, 214, 158);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_MEMORY;
							break;
							// Handles
						case INDEX_HANDLES: // Handle Count
							names[i] = "Handle Count";
							units[i] = PerformanceListItem.UNITS_COUNT;
							colors[i] = new com.ms.wfc.ui.Color(0, 255, 255);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_HANDLES;
							break;
						case INDEX_GDI_RESOURCES: // GDI Resources
							names[i] = "GDI Resources";
							units[i] = PerformanceListItem.UNITS_COUNT;
							colors[i] = new com.ms.wfc.ui.Color(255, 0, 255);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_HANDLES;
							break;
						case INDEX_USER_RESOURCES: // User Resources
							names[i] = "User Resources";
							units[i] = PerformanceListItem.UNITS_COUNT;
							colors[i] = new com.ms.wfc.ui.Color(157, 88, 167);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_HANDLES;
							break;
						case INDEX_THREADS: // Thread Count
							names[i] = "Thread Count";
							units[i] = PerformanceListItem.UNITS_COUNT;
							colors[i] = new com.ms.wfc.ui.Color(194, 249, 6);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_HANDLES;
							break;
						case INDEX_THREAD_POOL_THREAD_COUNT: // Pooled Thread Count
							names[i] = "Pooled Thread Count";
							units[i] = PerformanceListItem.UNITS_COUNT;
							colors[i] = new com.ms.wfc.ui.Color(244, 179, 196);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_HANDLES;
							break;
							// Net
						case INDEX_NET_IN: // Network Bytes Received
							names[i] = "Network Bytes Received";
							units[i] = PerformanceListItem.UNITS_BYTES;
							colors[i] = new com.ms.wfc.ui.Color(255, 255, 150);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_NET;
							break;
						case INDEX_NET_OUT: // Network Bytes Sent
							names[i] = "Network Bytes Sent";
							units[i] = PerformanceListItem.UNITS_BYTES;
							colors[i] = new com.ms.wfc.ui.Color(188, 218, 196);
							styles[i] = com.ms.wfc.ui.PenStyle.SOLID;
							groups[i] = GROUP_NET;
							break;
							// Dynamic
						default:
							// Disks take the first dynamic slots and auxiliary counters follow
							// them. For example, with two disks, dynamic index 3 is auxiliary
							// counter 1.
							int dynamicIndex = this.includeCrossReference[i] - INDEX_FIRST_DYNAMIC;
							if (dynamicIndex < evnt.diskDriveInfo.Length)
							{
								// Disks
								string root = evnt.diskDriveInfo[dynamicIndex].rootDirectory;
								// Removes one trailing backslash from the drive root before it
								// goes into the series name.
								if (root.EndsWith("\\"))
								{
									root = root.Substring(0, root.Length - 1);
								}

								names[i] = "Space Available on " + root;
								units[i] = PerformanceListItem.UNITS_BYTES;
								// Colour choice cycles through the four dynamic colours. For
								// example, dynamic index 5 uses 5 % 4 = 1, the second colour.
								colors[i] = DYNAMIC_COLORS[dynamicIndex % DYNAMIC_COLORS.Length];
								styles[i] = com.ms.wfc.ui.PenStyle.DASH;
								groups[i] = GROUP_DISKS;
							}
							else
							{
								// Aux type
								int diskRelativeIndex = dynamicIndex - evnt.diskDriveInfo.Length;
								names[i] = evnt.auxiliaryCounters[diskRelativeIndex].getName();
								units[i] = PerformanceListItem.UNITS_COUNT;
								// The colour uses the dynamic index and not the auxiliary-relative
								// index, so auxiliary colours continue the cycle after the disks.
								colors[i] = DYNAMIC_COLORS[dynamicIndex % DYNAMIC_COLORS.Length];
								styles[i] = com.ms.wfc.ui.PenStyle.DOT;
								groups[i] = GROUP_AUX;
							}

							break;
					}

					// Each new item starts checked, so every series is included after a rebuild.
					this.listItems[i] = new PerformanceListItem(this, names[i], this.includeCrossReference[i], units[i], colors[i], styles[i]);
					list.addItem(this.listItems[i]);
					this.listItems[i].setChecked(true);
				}
			}
			finally
			{
				list.endUpdate();
			}

			// The graph receives names, units, colours, pen styles and groups in list order. This
			// order is what makes the flags sent by handleOnChange line up with the graph series.
			this.graph.setup(names, units, colors, styles, groups);
		}

		/// <summary>
		/// Widens the buttons to fit the widest localized label and adjusts the panel, list and
		/// page to match. The 60-pixel base matches the default button width in initForm.
		/// </summary>
		private void customizePage()
		{
			com.ms.wfc.ui.Point showAllSize = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_Show_All"));
			com.ms.wfc.ui.Point hideAllSize = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_Hide_All"));
			com.ms.wfc.ui.Point memorySize = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_Memory"));
			com.ms.wfc.ui.Point networkSize = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_Network"));
			com.ms.wfc.ui.Point disksSize = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_Disks"));
			com.ms.wfc.ui.Point sysinfo = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_SysInfo"));
			com.ms.wfc.ui.Point gc = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_GC"));
			com.ms.wfc.ui.Point handles = GraphicsHelper.getTextSize(
				this, LString.getLocalizedString("Performance_Viewer_Handles"));

			int buttonWidth = Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(
				Math.Max(showAllSize.x, hideAllSize.x),
				memorySize.x),
				networkSize.x),
				disksSize.x),
				sysinfo.x),
				gc.x),
				handles.x);
			// Adds 20 pixels of padding to the widest label, with a floor of 60. For example, a
			// 70-pixel label gives 90.
			buttonWidth = Math.Max(buttonWidth + 20, 60);
			int buttonHeight = Math.Max(showAllSize.y, 24);
			// The panel is 10 pixels wider than the buttons, with a floor of 70. For example,
			// 90-pixel buttons give a 100-pixel panel.
			this.controlPanel.setSize(Math.Max(buttonWidth + 10, 70), this.controlPanel.getHeight());
			// Moves the panel left and narrows the list by the same amount that the buttons grew
			// past 60. For example, with 90-pixel buttons, both change by 30 pixels.
			this.controlPanel.setLocation(this.controlPanel.getLocation().x - (buttonWidth - 60), this.controlPanel.getLocation().y);
			this.showAllButton.setSize(buttonWidth, buttonHeight);
			this.hideAllButton.setSize(buttonWidth, buttonHeight);
			this.memoryButton.setSize(buttonWidth, buttonHeight);
			this.handlesButton.setSize(buttonWidth, buttonHeight);
			this.networkButton.setSize(buttonWidth, buttonHeight);
			this.disksButton.setSize(buttonWidth, buttonHeight);
			this.sysInfoButton.setSize(buttonWidth, buttonHeight);
			this.garbageCollectButton.setSize(buttonWidth, buttonHeight);
			this.list.setSize(this.list.getSize().x - (buttonWidth - 60), this.list.getSize().y);
			this.setSize(this.list.getWidth() + this.showAllButton.getWidth() + 20, this.getHeight());
		}

		/// <summary>
		/// Builds the child controls. Graph and splitter dock to the top, the list fills what is
		/// left, and the button panel docks to the right. Dragging the splitter resizes the graph
		/// against the list.
		/// </summary>
		private void initForm()
		{
			this.setSize(300, 300);
			this.setText(LString.getLocalizedString("Performance_Viewer_Performance"));

			this.graph.setLocation(new com.ms.wfc.ui.Point(0, 0));
			this.graph.setSize(100, 100);
			this.graph.setDock(com.ms.wfc.ui.ControlDock.TOP);
			this.graph.setTabIndex(1);
			this.graph.setTabStop(false);

			this.splitter.setLocation(new com.ms.wfc.ui.Point(0, 100));
			this.splitter.setDock(com.ms.wfc.ui.ControlDock.TOP);
			this.splitter.setSize(0, 5);
			this.splitter.setCursor(com.ms.wfc.ui.Cursor.HSPLIT);
			this.splitter.setTabIndex(2);
			// Keeps at least 40 pixels on each side of the splitter. onResize also uses the
			// minimum size as a floor for the split position.
			this.splitter.setMinExtra(40);
			this.splitter.setMinSize(40);

			this.list.setLocation(new com.ms.wfc.ui.Point(0, 105));
			this.list.setSize(600, 100);
			this.list.setDock(com.ms.wfc.ui.ControlDock.FILL);
			this.list.setTabIndex(3);
			this.list.setTabStop(false);

			this.controlPanel.setLocation(new com.ms.wfc.ui.Point(300, 205));
			this.controlPanel.setSize(70, 50);
			this.controlPanel.setDock(com.ms.wfc.ui.ControlDock.RIGHT);
			this.controlPanel.setTabIndex(4);
			this.controlPanel.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this.onControlPanelClick));

			this.showAllButton.setLocation(new com.ms.wfc.ui.Point(5, 2));
			this.showAllButton.setSize(60, 24);
			this.showAllButton.setText(LString.getLocalizedString("Performance_Viewer_Show_All"));
			this.showAllButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onShowAllButtonClick));

			this.hideAllButton.setLocation(new com.ms.wfc.ui.Point(5, 28));
			this.hideAllButton.setSize(60, 24);
			this.hideAllButton.setText(LString.getLocalizedString("Performance_Viewer_Hide_All"));
			this.hideAllButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onHideAllButtonClick));

			this.memoryButton.setLocation(new com.ms.wfc.ui.Point(5, 60));
			this.memoryButton.setSize(60, 24);
			this.memoryButton.setText(LString.getLocalizedString("Performance_Viewer_Memory"));
			this.memoryButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onMemoryButtonClick));

			this.handlesButton.setLocation(new com.ms.wfc.ui.Point(5, 86));
			this.handlesButton.setSize(60, 24);
			this.handlesButton.setText(LString.getLocalizedString("Performance_Viewer_Handles"));
			this.handlesButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onHandlesButtonClick));

			this.networkButton.setLocation(new com.ms.wfc.ui.Point(5, 112));
			this.networkButton.setSize(60, 24);
			this.networkButton.setText("&Network");
            this.networkButton.setText(LString.getLocalizedString("Performance_Viewer_Network"));
			this.networkButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onNetworkButtonClick));

			this.disksButton.setLocation(new com.ms.wfc.ui.Point(5, 138));
			this.disksButton.setSize(60, 24);
			this.disksButton.setText(LString.getLocalizedString("Performance_Viewer_Disks"));
			this.disksButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onDisksButtonClick));

			this.sysInfoButton.setLocation(new com.ms.wfc.ui.Point(5, 168));
			this.sysInfoButton.setSize(60, 24);
			this.sysInfoButton.setText(LString.getLocalizedString("Performance_Viewer_SysInfo"));
			this.sysInfoButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onSysInfoButtonClick));

			this.garbageCollectButton.setLocation(new com.ms.wfc.ui.Point(5, 196));
			this.garbageCollectButton.setSize(60, 24);
			this.garbageCollectButton.setText(LString.getLocalizedString("Performance_Viewer_GC"));
			this.garbageCollectButton.addOnClick(new com.ms.wfc.core.EventHandler(this.onGarbageCollectButtonClick));

			this.controlPanel.setNewControls(new com.ms.wfc.ui.Control[] {
				this.showAllButton, 
				this.hideAllButton, 
				this.memoryButton, 
				this.handlesButton, 
				this.networkButton, 
				this.disksButton, 
				this.sysInfoButton, 
				this.garbageCollectButton});

			// The order passed here is the order in which docking is laid out.
			this.setNewControls(new com.ms.wfc.ui.Control[] {
				this.graph, 
				this.splitter,
				this.list,
				this.controlPanel});

		}

		private void onControlPanelClick(object sender, com.ms.wfc.core.Event e)
		{
		}

		/// <summary>
		/// Checks every disk and auxiliary series, since both have identifiers at or above the
		/// first dynamic identifier, and unchecks the fixed counters.
		/// </summary>
		private void onDisksButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			// Each preset button clears selection, sets checked state, and then calls
			// handleOnChange directly instead of posting, so the graph updates at once.
			com.ms.wfc.ui.ListItem[] items = list.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				PerformanceListItem item = (PerformanceListItem) items[i];
				items[i].setSelected(false);
                items[i].setChecked(item.index >= INDEX_FIRST_DYNAMIC);
			}

			list.handleOnChange();
		}

		private void onHandlesButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.ListItem[] items = list.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				PerformanceListItem item = (PerformanceListItem) items[i];
				items[i].setSelected(false);
				// Only the handle, GDI and user resource counts are checked. Thread counts share
				// the handles group in the graph but are left unchecked here.
				switch (item.index)
				{
					case INDEX_HANDLES:
						items[i].setChecked(true);
						break;
					case INDEX_GDI_RESOURCES:
						items[i].setChecked(true);
						break;
					case INDEX_USER_RESOURCES:
						items[i].setChecked(true);
						break;
					default:
						items[i].setChecked(false);
						break;
				}
			}

			list.handleOnChange();
		}

		private void onHideAllButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.ListItem[] items = list.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				items[i].setSelected(false);
				items[i].setChecked(false);
			}

			list.handleOnChange();		
		}

		private void onMemoryButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.ListItem[] items = list.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				PerformanceListItem item = (PerformanceListItem) items[i];
				items[i].setSelected(false);
				switch (item.index)
				{
					case INDEX_WORKING_SET:
						items[i].setChecked(true);
						break;
					case INDEX_WORKING_SET_PEAK:
						items[i].setChecked(true);
						break;
					case INDEX_VM_TOTAL_MEMORY:
						items[i].setChecked(true);
						break;
					case INDEX_VM_FREE_MEMORY:
						items[i].setChecked(true);
						break;
					default:
						items[i].setChecked(false);
						break;
				}
			}

			list.handleOnChange();		
		}

		private void onNetworkButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.ListItem[] items = list.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				PerformanceListItem item = (PerformanceListItem) items[i];
				items[i].setSelected(false);
				switch (item.index)
				{
					case INDEX_NET_IN:
						items[i].setChecked(true);
						break;
					case INDEX_NET_OUT:
						items[i].setChecked(true);
						break;
					default:
						items[i].setChecked(false);
						break;
				}
			}

			list.handleOnChange();		
		}

		private void onShowAllButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.ListItem[] items = list.getItems();
			for (int i = 0; i < items.Length; i++)
			{
				items[i].setSelected(false);
				items[i].setChecked(true);
			}

			list.handleOnChange();		
		}

		/// <summary>
		/// Builds a localized text report of operating system, memory, fixed disks, process ID and
		/// any extended entries, then shows it in an information box. Any exception while querying
		/// or formatting is wrapped and passed to ApplicationContext.report, and no box is shown.
		/// </summary>
		private void onSysInfoButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			try
			{
				// Copied to a local once, so the null check and the query use the same reference.
				com.renvonix.utils.IApplicationMonitor monitor = this.monitor;
				if (monitor != null)
				{
					com.renvonix.utils.SystemInfo info = monitor.querySystemInfo();
					System.Text.StringBuilder buffer = new System.Text.StringBuilder();
					buffer.Append(LString.getLocalizedString("SysInfo_Operating_System", info.operatingSystem));
					buffer.Append(LString.getLocalizedString("SysInfo_System_Memory", ScrollingGraph.formatNumber(info.memory, PerformanceListItem.UNITS_BYTES)));
					buffer.Append(LString.getLocalizedString("SysInfo_Fixed_Disks"));
					for (int i = 0; i < info.diskDriveInfo.Length; i++)
					{
						string root = info.diskDriveInfo[i].rootDirectory;
						if (root.EndsWith("\\"))
						{
							root = root.Substring(0, root.Length - 1);
						}
						buffer.Append(LString.getLocalizedString("SysInfo_Drives", 
							root,
							ScrollingGraph.formatNumber(info.diskDriveInfo[i].totalNumberOfBytes, PerformanceListItem.UNITS_BYTES),
							ScrollingGraph.formatNumber(info.diskDriveInfo[i].totalNumberOfFreeBytes, PerformanceListItem.UNITS_BYTES)));
					}

					buffer.Append(LString.getLocalizedString("SysInfo_ProcessID", new java.lang.Integer(info.processID)));

					// Each extended entry prints its key on its own line. A non-array value
					// follows on one tab-indented line, and each element of an array value gets
					// its own tab-indented line.
					string[] keys = info.getExtendedInfoIdentifiers();
					for (int i = 0; i < keys.Length; i++)
					{
						buffer.Append("\n" + keys[i] + "\n");
						object val = info.getExtendedInfo(keys[i]);
						if (!val.GetType().IsArray)
						{
							buffer.Append("\t" + val + "\n");
						}
						else
						{
							object[] objs = (object[]) val;
							for (int j = 0; j < objs.Length; j++)
							{
								buffer.Append("\t" + objs[j] + "\n");
							}
						}
					}

					MessageBox.show(buffer.ToString(), LString.getLocalizedString("SysInfo"), MessageBox.ICONINFORMATION);
				}
			}
			catch (System.Exception exc)
			{
				java.lang.Throwable exc1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
				com.renvonix.utils.ApplicationContext.report(exc1, true, false);
			}
		}

		private void onGarbageCollectButtonClick(object sender, com.ms.wfc.core.Event e)
		{
			com.renvonix.utils.ApplicationContext.getSingleton();
			// Writes a trace line, runs the collector through the OS adapter, and then dumps
			// traceable objects, so the dump is taken after collection.
			com.renvonix.utils.ApplicationContext.trace(LString.getLocalizedString("DLG_PerformanceViewer_1430"));
			com.renvonix.os.OSAdapter.getSingleton().runGarbageCollector();
			com.renvonix.utils.ApplicationContext.dumpTraceableObjects();
		}

		/// <summary>
		/// Reads one value per position from the event using the identifier in
		/// includeCrossReference. It updates each row's statistics inside one list update, then
		/// adds the whole row of values to the graph as a single sample.
		/// </summary>
		private void updateGraphAndList(com.renvonix.utils.PerformanceEvent evnt)
		{
			long[] values = new long[this.includeCrossReference.Length];

			list.beginUpdate();
			try
			{
				for (int i = 0; i < this.includeCrossReference.Length; i++)
				{
					switch (this.includeCrossReference[i])
					{
						case INDEX_PERCENT_PROCESSOR:
							values[i] = evnt.processPercentProcessorTime;
							break;
						case INDEX_WORKING_SET:
							values[i] = evnt.processWorkingSet;
							break;
						case INDEX_WORKING_SET_PEAK:
							values[i] = evnt.processWorkingSetPeak;
							break;
						case INDEX_VM_TOTAL_MEMORY:
							values[i] = evnt.vmTotalMemory;
							break;
						case INDEX_VM_FREE_MEMORY:
							values[i] = evnt.vmFreeMemory;
							break;
						case INDEX_HANDLES:
							values[i] = evnt.processHandleCount;
							break;
						case INDEX_GDI_RESOURCES:
							values[i] = evnt.gdiResourceCount;
							break;
						case INDEX_USER_RESOURCES:
							values[i] = evnt.userResourceCount;
							break;
						case INDEX_THREADS:
							values[i] = evnt.processThreadCount;
							break;
						case INDEX_THREAD_POOL_THREAD_COUNT:
							values[i] = evnt.threadPoolThreadCount;
							break;
						case INDEX_NET_IN:
							values[i] = evnt.networkInCount;
							break;
						case INDEX_NET_OUT:
							values[i] = evnt.networkOutCount;
							break;
						default:
							int dynamicIndex = this.includeCrossReference[i] - INDEX_FIRST_DYNAMIC;
							// This uses the same split between disks and auxiliary counters as
							// initialize. It is valid only while the event's disk and auxiliary
							// counts match the layout, which update ensures before calling here.
							if (dynamicIndex < evnt.diskDriveInfo.Length)
							{
								// Disks
								values[i] = evnt.diskDriveInfo[dynamicIndex].totalNumberOfFreeBytes;
							}
							else
							{
								// Aux type
								int auxIndex = dynamicIndex - evnt.diskDriveInfo.Length;
								// Auxiliary counter values are expected to be java.lang.Long
								// objects.
								java.lang.Long value = (java.lang.Long) evnt.auxiliaryCounters[auxIndex].getValue();
								values[i] = value.longValue();
							}

							break;
					}

					this.listItems[i].updateValue(values[i]);
				}
			}
			finally
			{
				list.endUpdate();
			}

			// values is in graph series order, because it is indexed by the same positions used
			// for graph.setup.
			this.graph.addSample(values);
		}

		/// <summary>
		/// Report-style list with check boxes and seven columns. It turns clicks, check changes and
		/// some key presses into a posted change message, and handleOnChange then sends per-row
		/// flags to the graph. Sorting stays off so that row i remains graph series i.
		/// </summary>
		private class PerformanceListView : FlatListView
		{			
			private const int ATTRIBUTE_CHECKED = 1;
			private const int ATTRIBUTE_SELECTED = 2;

			private readonly com.ms.wfc.ui.ColumnHeader lineColumn = new com.ms.wfc.ui.ColumnHeader();
			private readonly com.ms.wfc.ui.ColumnHeader itemColumn = new com.ms.wfc.ui.ColumnHeader();
			private readonly com.ms.wfc.ui.ColumnHeader unitsColumn = new com.ms.wfc.ui.ColumnHeader();
			private readonly com.ms.wfc.ui.ColumnHeader currentColumn = new com.ms.wfc.ui.ColumnHeader();
			private readonly com.ms.wfc.ui.ColumnHeader minColumn = new com.ms.wfc.ui.ColumnHeader();
			private readonly com.ms.wfc.ui.ColumnHeader maxColumn = new com.ms.wfc.ui.ColumnHeader();
			private readonly com.ms.wfc.ui.ColumnHeader averageColumn = new com.ms.wfc.ui.ColumnHeader();

			private readonly PerformanceViewer performanceViewer;

			public PerformanceListView(PerformanceViewer performanceViewer)
			{
				this.performanceViewer = performanceViewer;

				this.setHideSelection(false);
				this.setView(com.ms.wfc.ui.View.REPORT);
				this.setMultiSelect(true);
				this.setSorting(com.ms.wfc.ui.SortOrder.NONE);
				this.setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
				this.setHeaderStyle(com.ms.wfc.ui.ColumnHeaderStyle.CLICKABLE);
				this.setFullRowSelect(true);
				this.setCheckBoxes(true);

				this.setColumns(new com.ms.wfc.ui.ColumnHeader[] {
					this.lineColumn, 
					this.itemColumn, 
					this.unitsColumn, 
					this.currentColumn, 
					this.minColumn,
					this.maxColumn,
					this.averageColumn});

				this.lineColumn.setText("Line");
				this.lineColumn.setWidth(70);
				this.itemColumn.setText("Item");
				this.itemColumn.setWidth(150);
				this.unitsColumn.setText("Units");
				this.unitsColumn.setWidth(50);
				this.currentColumn.setText("Current");
				this.currentColumn.setWidth(80);
				this.minColumn.setText("Minimum");
				this.minColumn.setWidth(80);
				this.maxColumn.setText("Maximum");
				this.maxColumn.setWidth(80);
				this.averageColumn.setText("Average");
				this.averageColumn.setWidth(80);
			}

			/// <summary>
			/// Builds one flag word per row: 1 if checked, 2 if selected. For example, a checked
			/// and selected row gives 3, and a row that is neither gives 0.
			/// </summary>
			public virtual void handleOnChange()
			{
				com.ms.wfc.ui.ListItem[] items = this.getItems();
				int[] attributes = new int[items.Length];
				for (int i = 0; i < items.Length; i++)
				{
					if (items[i].getChecked())
					{
						attributes[i] |= ATTRIBUTE_CHECKED;
					}
					if (items[i].getSelected())
					{
						attributes[i] |= ATTRIBUTE_SELECTED;
					}
				}

				performanceViewer.graph.setAttributes(attributes);
			}

			public override void defWndProc(com.ms.wfc.app.Message m)
			{
				// The default handling runs first, so the custom painting below draws over the
				// list's own painting.
				base.defWndProc(m);
				switch (m.msg)
				{
					case CHANGE_MESSAGE:
						this.handleOnChange();
						break;
					case Constants.WM_KEYDOWN:
						{
							switch (m.wParam)
							{
								// Up and Down arrows can move the selection, so the graph flags
								// are refreshed after them.
								case (int) System.Windows.Forms.Keys.Up:
								case (int) System.Windows.Forms.Keys.Down:
									this.postOnChange();
									break;
							}
						}
						break;
					case Constants.WM_KEYUP:
						// Letter keys can move the selection to a matching item, so releasing one
						// also posts a change.
						if (m.wParam >= (int) System.Windows.Forms.Keys.A && m.wParam <= (int) System.Windows.Forms.Keys.Z)
						{
							this.postOnChange();
						}
						break;
					case Constants.WM_PAINT:
						{
							// After the default paint, draws a short sample of each series' pen in
							// the Line column. The sample spans from 22 pixels into the row to 4
							// pixels before the column edge, at the vertical middle of the row.
							com.ms.wfc.ui.Graphics g = this.createGraphics();
							try
							{
								int lineWidth = this.lineColumn.getWidth();
								com.ms.wfc.ui.ListItem[] items = this.getItems();
								for (int i = 0; i < items.Length; i++)
								{
									PerformanceListItem item = (PerformanceListItem) items[i];
									com.ms.wfc.ui.Rectangle rect = this.getItemRect(i);
									int mid = rect.y + (rect.height / 2);
									com.ms.wfc.ui.Pen wasPen = g.getPen();
									com.ms.wfc.ui.Pen pen = new com.ms.wfc.ui.Pen(item.color, item.style, 1);
									g.setPen(pen);
									g.drawLine(rect.x + 22, mid, rect.x + lineWidth - 4, mid);
									// The previous pen is restored before the temporary pen is
									// disposed, so the Graphics object never keeps a disposed pen.
									g.setPen(wasPen);
									pen.dispose();
								}
							}
							finally
							{
								g.dispose();
							}
						}

						break;
				}

			}

			public override void onClick(com.ms.wfc.core.Event e)
			{
				base.onClick(e);
				this.postOnChange();
			}

			public override void onItemCheck(com.ms.wfc.ui.ItemCheckEvent e)
			{
				base.onItemCheck(e);
				this.postOnChange();
			}

			/// <summary>
			/// Posting rather than calling directly delays handleOnChange until the current message
			/// is finished, so it reads the checked and selected state after the click or key has
			/// been applied.
			/// </summary>
			private void postOnChange()
			{
				com.ms.win32.User32.PostMessage(this.getHandle(), CHANGE_MESSAGE, 0, 0);
			}
		}

		/// <summary>
		/// One list row holding the fixed description of a series plus running current, minimum,
		/// maximum and average values. Column 0 is filled with the name on the first update, and
		/// the units column is set in the constructor.
		/// </summary>
		private class PerformanceListItem : com.ms.wfc.ui.ListItem
		{
			public const int UNITS_COUNT = 0;
			public const int UNITS_PERCENT = 1;
			public const int UNITS_BYTES = 2;

			private readonly PerformanceViewer performanceViewer;

			public readonly string name;
			public readonly int index;
			public readonly int baseUnits;
			public readonly com.ms.wfc.ui.Color color;
			public readonly int style;
			private long current;
			private long minimum;
			private long maximum;
			private long averageCount;
			private double average;

			/// <summary>
			/// Only the units column is filled here, with a fixed label chosen by baseUnits. Any
			/// other units value leaves it blank.
			/// </summary>
			public PerformanceListItem(PerformanceViewer performanceViewer, string name, int index, int baseUnits, com.ms.wfc.ui.Color color, int style)
			{
				this.performanceViewer = performanceViewer;

				this.name = name;
				this.index = index;
				this.baseUnits = baseUnits;
				this.color = color;
				this.style = style;

				this.setText("");
				switch (baseUnits)
				{
					case UNITS_COUNT:
						this.setSubItem(1, "Count");
						break;
					case UNITS_PERCENT:
						this.setSubItem(1, "%");
						break;
					case UNITS_BYTES:
						this.setSubItem(1, "Bytes");
						break;
				}
			}

			/// <summary>
			/// Records one sample and refreshes every statistic column, formatting each with
			/// ScrollingGraph.formatNumber in this row's units.
			/// </summary>
			public virtual void updateValue(long current)
			{
				this.current = current;
				// The first sample seeds the minimum; after that it only moves down.
				if (this.averageCount == 0 || current < this.minimum)
				{
					this.minimum = current;
				}
				// maximum begins at the field default of zero, so only values above zero raise it.
				if (current > this.maximum)
				{
					this.maximum = current;
				}
				// Running mean without keeping the samples. For example, an average of 10 over 2
				// samples plus a new 16 gives (20 + 16) / 3 = 12.
				this.average = ((this.average * this.averageCount) + current) / (this.averageCount + 1);
				this.averageCount++;

				// Adds 0.5 before converting, so a positive average such as 12.5 is shown as 13.
				long averageLong = com.ms.vjsharp.util.Utilities.doubleToLong(this.average + .5);

				this.setSubItem(0, this.name);
				this.setSubItem(2, ScrollingGraph.formatNumber(current, baseUnits));
				this.setSubItem(3, ScrollingGraph.formatNumber(this.minimum, baseUnits));
				this.setSubItem(4, ScrollingGraph.formatNumber(this.maximum, baseUnits));
				this.setSubItem(5, ScrollingGraph.formatNumber(averageLong, baseUnits));
			}
		}
	}
}
