/*
 * Runs the dialog page for editing a corner round: a list of the rounded topology items, a radius
 * field and a name field, all backed by one shared CornerRoundMediator. The constructor lays out
 * the controls, then fetches the mediator, then sets the localized texts and the caption labels.
 * initResources reads the mediator, so it must run after initMediator. showPage opens the dialog
 * and then fills the controls from the mediator. User edits go back through the mediator: the name
 * is set directly, the radius goes through the decorator, and removals send the remaining items to
 * selectAll. Helper reacts to mediator updates by refilling the page, or by cancelling the dialog
 * once the mediator is inactive.
 */
using com.renvonix.topology;
using com.renvonix.parametrics;
using com.renvonix.engineering;

using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;

using com.ms.wfc.core;
using com.ms.wfc.ui;

using java.lang;
using JGL=com.fenvovio.jgl;
namespace com.renvonix.design.app.SM
{
	/// <summary>
	/// CornerRoundPage is the editor page for the corner round.
	/// </summary>
	public class CornerRoundPage : StandardPage
	{
		CornerRoundMediator		mediator;
		PageHelper				helper;
		DesignEditor			owner;

		EquationDecorator	radiusDecorator;
		bool				insideChange;
		/// <summary>
		/// Holds the current radius so setRoundItems can format it with the context's default
		/// distance format; it starts at 0.
		/// </summary>
		Measurement         measurement;

		FlatLabel radiusLabel = new FlatLabel();
		DistanceEdit radiusEdit = new DistanceEdit();
		FlatEdit nameEdit = new FlatEdit();
		FlatLabel nameLabel = new FlatLabel();
		FlatLabel entityLabel = new FlatLabel();
		IconListBox entityList = new IconListBox();

		public CornerRoundPage(DesignEditor owner)
		{
			setLocalizationMode(2);

			this.owner = owner;
			measurement = new Measurement(0, owner.getContext().getDefaultDistanceFormat());
			radiusEdit.setContext(owner.getContext());
			initForm();
			initMediator();
			initResources();
			initUIScheme();
			setHelpID("Corner_Round");
			setLayout(0);
		}

		// ================================================================
		//  Methods
		// ================================================================
		/// <summary>
		/// Show and populate the editor
		/// </summary>
		public override void showPage()
		{
			// The dialog is shown first and the controls are filled afterwards, so showing a page
			// always loads fresh mediator values.
			PageHelper.showPageInDialog(owner, this, helper);
			populate();
		}

		// ================================================================
		//  Privates
		// ================================================================

		/// <summary>
		/// Access the mediator.
		/// </summary>
		private void initMediator()
		{
			mediator = owner.getContext().getCornerRoundMediator();
			// The decorator links radiusEdit to the mediator's radius parameter through the
			// getParameter and setParameterValue overrides below.
			radiusDecorator = new radiusDecoratorClass(this, owner, radiusEdit);
			radiusDecorator.setControlID("radiusDecorator");
			helper = new Helper(this, this, mediator);
		}

		/// <summary>
		/// Populate the page's controls from the mediator.
		/// </summary>
		private void populate()
		{
			setRoundItems(mediator.getTopologyObjects());
			setNameEdit(mediator.getName());
			// resetValue is inherited from EquationDecorator; this subclass supplies the
			// mediator's radius as the parameter it reads.
			radiusDecorator.resetValue();
		}

		private void initResources()
		{
			setText(LString.getLocalizedString("Corner_Round"));
			radiusLabel.setText(LString.getLocalizedString("FILLET_RADIUS"));
			nameLabel.setText(LString.getLocalizedString("DLG_CornerRoundPage_1"));
			entityLabel.setText(LString.getLocalizedString("DLG_CornerRoundPage_2"));

			// A default name is assigned only when the mediator has none, so an existing name is
			// kept when the page is opened again.
			if(mediator.getName() == null ) 
			{
                mediator.setName(mediator.getIndexedName(LString.getLocalizedString("Corner_Round")));
			}
		}

		/// <summary>
		/// Init the labels for the parametrics component.
		/// </summary>
		private void initUIScheme()
		{
			radiusEdit.setCaptionLabel(radiusLabel);
			nameEdit.setCaptionLabel(nameLabel);
			entityList.setCaptionLabel(entityLabel);
		}
		
		private void onTextChangeForName(object sender, Event e)
		{
			// insideChange is raised while the mediator is updated. If an update notification
			// reaches Helper.updatePageHelper during that time, populate is skipped, so the text
			// the user is typing is not written back over itself.
			System.Object tempLock = mediator;
			lock(tempLock)
			{
				insideChange = true;
                mediator.setName(nameEdit.getText());
				insideChange = false;
			}
		}

		/// <summary>
		/// Set the round items in the iconlist box.
		/// </summary>
		/// <param name="topology">Tpology object sequence</param>
		private void setRoundItems(JGL.Sequence topology)
		{
			entityList.beginUpdate();
			bool defaultShowDimUnits =
                mediator.getContext().getUnitOptions().getDefaultShowDimensionUnits();


			// A null sequence leaves an empty array, so the list box is cleared instead of keeping
			// stale rows.
			ListItem[] items = new ListItem[0];
			if( topology != null )
			{
				items =  new ListItem[topology.size()];
				AdapterSelector selector = owner.getAdapterSelector();
				string radiusString = "";
				measurement.setValue(mediator.getRadius().getDoubleValue());
				radiusString = measurement.getLineString(defaultShowDimUnits);

				for( int i = 0; i < topology.size(); i++ )
				{
					// Every element must be a TopologyInstance. The viewer's adapter supplies the
					// row text and icon, and rows keep the sequence order that onRemoveItems
					// depends on.
					TopologyInstance ti = (TopologyInstance)topology.at(i);
					ITreeAdapter adapt = (ITreeAdapter)selector.getAdapter(ti);					
					items[i] = new ListItem(adapt.getText(), adapt.getIconIndex());
				}
			}
			
			entityList.setItems(items);
			entityList.endUpdate();
			// The OK state is checked again whenever the list changes, because an empty selection
			// may make the dialog invalid.
			helper.checkDialogOk();

		}

		private void setNameEdit(string name)
		{
			// The name field is skipped while this page is itself pushing the name to the
			// mediator.
			if( !insideChange )
				nameEdit.setText(name);
		}

		private void setRadiusEdit(double radius)
		{
			if( !insideChange )
				radiusEdit.setValue(radius);
			helper.checkDialogOk();
		}

		private void onClearAllItems(object sender, Event e)
		{
			mediator.removeAll();
		}

		private void onRemoveItems(object sender, Event e)
		{
			// Selected indices match positions in the mediator's sequence, because setRoundItems
			// filled the list in that same order.
			int[] containers = entityList.getSelectedIndices();
			JGL.Sequence topology = mediator.getTopologyObjects();
			JGL.Sequence container = new JGL.Array();
			
			int ct = 0;
			// ct counts elements as nextElement walks the sequence. Each unselected element is
			// copied into container. For example, items [A,B,C] with index 1 selected gives [A,C].
			for( JGL.ForwardIterator ii = topology.start(); !ii.atEnd(); ct++  )
			{
				bool found = false;
				System.Object nextItem = ii.nextElement();
				for( int x = 0; x < containers.Length; x++ )
				{
					if( containers[x] == ct )
					{
						found = true;
						break;
					}
				}
				if( !found )
					container.add(nextItem);
			}
            // The reduced set replaces the mediator's selection rather than removing items one at
            // a time.
            mediator.selectAll(container);
		}

		// ================================================================
		//  Initialization
		// ================================================================
		private void initForm()
		{
			// 
			// Initialize all controls for the page
			//
			this.setClientSize(new Point(233, 147));
			radiusLabel.setControlID("radiusLabel");
			radiusLabel.setLocation(new Point(8, 92));
			radiusLabel.setSize(new Point(45, 20));
			radiusLabel.setTabIndex(1);
			radiusLabel.setTabStop(false);
			radiusEdit.setControlID("radiusEdit");
			radiusEdit.setBackColor(Color.CONTROL);
			radiusEdit.setCursor(Cursor.DEFAULT);
			radiusEdit.setLocation(new Point(55, 89));
			radiusEdit.setSize(new Point(134, 20));
			radiusEdit.setTabIndex(0);
			radiusEdit.setSpinnerWidth(16);
			radiusEdit.setValue(0);
			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new Point(56, 121));
			nameEdit.setSize(new Point(169, 20));
			nameEdit.setTabIndex(3);
			// Every keystroke in the name field is sent to the mediator at once.
			nameEdit.addOnTextChanged(new EventHandler(this.onTextChangeForName));
			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new Point(8, 124));
			nameLabel.setSize(new Point(45, 20));
			nameLabel.setTabIndex(2);
			nameLabel.setTabStop(false);
			entityLabel.setControlID("entityLabel");
			entityLabel.setLocation(new Point(8, 8));
			entityLabel.setSize(new Point(100, 20));
			entityLabel.setTabIndex(0);
			entityLabel.setTabStop(false);
			entityList.setControlID("entityList");
			entityList.setLocation(new Point(8, 30));
			entityList.setSize(new Point(217, 51));
			entityList.setTabIndex(2);
			// Remove and clear-all requests from the list box are handled by the mediator, which
			// later triggers a repopulate through Helper.
			entityList.addOnRemoveItems(new EventHandler(this.onRemoveItems));
			entityList.addOnClearAllItems(new EventHandler(this.onClearAllItems));
			setNewControls(new Control[] {
											 nameLabel,
											 nameEdit,
											 radiusLabel,
											 entityLabel,
											 radiusEdit,
											 entityList
										 });
		}

		#region Decorators & Helpers
		/// <summary>
		/// Decorator for parameter controls
		/// </summary>
		public class radiusDecoratorClass : EquationDecorator
		{
			private CornerRoundPage page;

			public override IParameter getParameter()
			{
				return this .page.mediator.getRadius ();
			}

			public override void setParameterValue(object value)
			{
				// Values typed in radiusEdit are sent unchanged to the mediator's setRadius.
				this .page.mediator.setRadius (value);
			}

			public radiusDecoratorClass(CornerRoundPage page, IEngineeringWorkspaceEditor dummy0, MeasurementEdit dummy1):base(dummy0, dummy1)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Helper class for checking input validity.
		/// </summary>
		public class Helper: PageHelper
		{
			private CornerRoundPage page;

			public override void  updatePageHelper(object argument)
			{
				// While the mediator is active, the page is refilled unless the change came from
				// this page. Otherwise the dialog is cancelled. The OK state is rechecked in both
				// cases.
				if (page.mediator.isActive ())
				{
					if (!page.insideChange)
					{
						page.populate ();
					}
				}
				else
				{
					processCancel(getDialog());
				}
				
				page.helper.checkDialogOk ();
			}

			public Helper(CornerRoundPage page, UserControl dummy0, Mediator dummy1):base(dummy0, dummy1)
			{
				this.page = page;
			}
		}
		#endregion
	}
}
