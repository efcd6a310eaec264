/*
 * Edits a vertex chamfer through a dialog page with three distance fields, a name field and a list
 * of chosen vertices, all tied to the ChamferVertexMediator taken from the owner's design context.
 * The constructor lays out the controls in initForm, then creates the mediator link, the three
 * EquationDecorators that bind each distance edit to one mediator distance, and the page helper,
 * then sets captions and loads the current topology selection.
 * ChamferVertexPageHelper.updatePageHelper is the refresh path: an inactive mediator cancels the
 * dialog, a Selection argument rebuilds the vertex list, and any other argument reloads the
 * distances and the name. The insideChange flag keeps values echoed back by the mediator from
 * overwriting a control that is being edited.
 */
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	public class ChamferVertexPage : StandardPage
	{
		private ChamferVertexMediator mediator;
		private PageHelper helper;
		/// <summary>
		/// True only while onTextChangeForName passes the name to the mediator; setNameEdit and the
		/// setDistanceNEdit methods skip writing to their controls while it is set, so a callback
		/// during mediator.setName cannot rewrite the name box the user is typing in.
		/// </summary>
		bool insideChange; // set to really true if changing the text box internally
		private DesignEditor owner;

		// designer generated code
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatLabel distance1Label = new FlatLabel();
		private FlatLabel label5 = new FlatLabel();
		private DistanceEdit distance1Edit = new DistanceEdit();
		private IconListBox entityList = new IconListBox();
		private FlatEdit nameEdit = new FlatEdit();
		private FlatLabel nameLabel = new FlatLabel();
		EquationDecorator decorator1;
		EquationDecorator decorator2;
		EquationDecorator decorator3;
		private DistanceEdit distance3Edit = new DistanceEdit();
		private FlatLabel distance3Label = new FlatLabel();
		private DistanceEdit distance2Edit = new DistanceEdit();
		private FlatLabel distance2Label = new FlatLabel();

		/// <summary>
		/// Order matters: the distance edits get the design context before initForm gives them
		/// their starting values, and initMediator must run before initResources and
		/// updatePageHelper, which both use the mediator and helper it creates.
		/// </summary>
		public ChamferVertexPage(DesignEditor owner) : base()
		{
			setLocalizationMode(2);
			this.owner = owner;
			DesignContext context = owner.getContext();
			distance1Edit.setContext(context);
			distance2Edit.setContext(context);
			distance3Edit.setContext(context);
			initForm();

			setLayout(0);

			// mediator, helper and decorators
			initMediator();

			// option name etc.
			initResources();

			setHelpID("CHAMFER_VERTEX");
			// A null argument is not a Selection, so the helper takes its reset branch: it loads
			// all three distances and the name from the mediator, then checks whether OK can be
			// enabled.
			helper.updatePageHelper(null);
			setEntityList(mediator.getTopologyObjects());

			owner.updateVertexAdapters();
		}

		public override void showPage()
		{
			PageHelper.showPageInDialog(owner, this, helper);
		}

		/// <summary>
		/// Parses only the first distance field's raw text with Java's Float.valueOf; text that is
		/// not a number makes it throw NumberFormatException.
		/// </summary>
		public virtual float getDistance()
		{
			return java.lang.Float.valueOf(distance1Edit.getText()).floatValue();
		}


		#region Message respond

		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle (e);
			// The OK state is checked again once the native handle exists, since the earlier check
			// ran before the page had one.
			helper.checkDialogOk();
		}

		public override void onLeave(Event e)
		{
			base.onLeave (e);
			childGotFocus(this);
		}


		#endregion

		#region Initialization

		/// <summary>
		///  init mediator to parameterize, current editor
		/// </summary>
		void initMediator()
		{
			// The mediator comes from the shared design context; the decorators and helper reach
			// it through page.mediator when they run, so it must be set before any of them is
			// asked for a value.
			mediator = owner.getContext().getChamferVertexMediator();

			decorator1 = new Distance1Decorator(this, owner, distance1Edit);
			decorator1.setControlID("decorator1");

			decorator2 = new Distance2Decorator(this, owner, distance2Edit);
			decorator2.setControlID("decorator2");

			decorator3 = new Distance3Decorator(this, owner, distance3Edit);
			decorator3.setControlID("decorator3");

			helper = new ChamferVertexPageHelper(this, this, mediator);
		}

		/// <summary>
		/// init option name, resources
		/// </summary>
		void initResources()
		{
			//init mediator name
			if (mediator.getName() == null) {
				// A mediator with no name gets one built by getIndexedName from the localized
				// default, and initResources leaves an existing name unchanged.
				mediator.setName(mediator.getIndexedName(LString.getLocalizedString("DLG_ChamferVertexPage_346")));
			}

			// Entity list view
			entityList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			entityList.setCaptionLabel(label5);

			// Option name
			nameEdit.setCaptionLabel(nameLabel);

			// Distance
			distance1Edit.setCaptionLabel(distance1Label);

			distance2Edit.setCaptionLabel(distance2Label);

			distance3Edit.setCaptionLabel(distance3Label);
		}


		void onTextChangeForName(object sender, Event e )
		{
			// Locking the mediator serializes this update with other code that locks the same
			// object.
			lock(mediator) {
				insideChange = true;
				mediator.setName(nameEdit.getText());
				insideChange = false;
			}
		}


		/// <summary>
		/// Writes the first distance only when the change did not start on this page; a value that
		/// setValue rejects with InvalidFormatException is reported through the application's
		/// problem reporter and the edit keeps its old content.
		/// </summary>
		void setDistance1Edit(double distance)
		{
			if( !insideChange )
			{
				try
				{
					distance1Edit.setValue(distance);
				}
				catch( InvalidFormatException e )
				{
					ApplicationContext.getSingleton().getProblemReporter().report(e);
				}
			}
		}
		void setDistance2Edit(double distance)
		{
			if( !insideChange )
			{
				try
				{
					distance2Edit.setValue(distance);
				}
				catch( InvalidFormatException e )
				{
					ApplicationContext.getSingleton().getProblemReporter().report(e);
				}
			}
		}
		void setDistance3Edit(double distance)
		{
			if( !insideChange )
			{
				try
				{
					distance3Edit.setValue(distance);
				}
				catch( InvalidFormatException e )
				{
					ApplicationContext.getSingleton().getProblemReporter().report(e);
				}
			}
		}


		/// <summary>
		/// Rebuilds the list from scratch; only VertexInstance entries are shown, each wrapped by
		/// forceAdapter, and every other entity type is skipped. A null sequence leaves the list
		/// empty and skips the OK check.
		/// </summary>
		void setEntityList(Sequence entitySequence)
		{
			entityList.removeAll();
			if( entitySequence != null )
			{
				for (java.util.Enumeration e = entitySequence.elements(); e.hasMoreElements(); )
				{
					object entity = e.nextElement();

					// special case:
					if( entity is VertexInstance )
					{
						entityList.addItem(owner.getAdapterSelector().forceAdapter(entity));
					}
				}
				helper.checkDialogOk();
			}
		}


		void onClearAllItems(object sender, Event e)
		{
			// Clears the mediator's items; the list itself is not touched here.
			mediator.removeAll();
		}

		void onRemoveItems(object sender, Event e)
		{
			// Instead of deleting the chosen items, the mediator is told to select the sources of
			// the items left unselected, so the removed ones drop out of its set.
			mediator.selectAll(AdapterSelector.getAllSources(entityList.getUnselectedItems()));
		}
		/// <summary>
		/// Set option name
		/// </summary>
		/// <param name="name"></param>
		void setNameEdit(string name)
		{
			// Skipped while insideChange is set, so the echo of the user's own edit does not reset
			// the text box.
			if (!insideChange)
				nameEdit.setText(name);
		}

		#endregion

		#region initForm
		void initForm()
		{
			// Pixel layout: captions sit at x=125 and edits at x=195, with the three distance rows
			// at y=24, 48 and 72, and the name row below them at y=100; tab indexes run from 0 to
			// 9.
			this.setSize(new com.ms.wfc.ui.Point(335, 120));
			this.setText(LString.getLocalizedString("DLG_CHAMFER_VERTEX"));

			// 
			// label5
			// 
			this.label5.setControlID("label5");
			this.label5.setLocation(new com.ms.wfc.ui.Point(8, 8));
			this.label5.setSize(new com.ms.wfc.ui.Point(136, 16));
			this.label5.setTabIndex(0);
			this.label5.setTabStop(false);
			this.label5.setText(LString.getLocalizedString("DLG_ChamferVertexPage_348"));
			this.label5.setTextAlign(17);
			// 
			// entityList
			// 
			this.entityList.setControlID("entityList");
			this.entityList.setLocation(new com.ms.wfc.ui.Point(8, 24));
			this.entityList.setSize(new com.ms.wfc.ui.Point(104, 67));
			this.entityList.setTabIndex(1);
			this.entityList.setText("");
			this.entityList.setSelectionMode(3);
			this.entityList.setUseTabStops(true);
			this.entityList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemoveItems));
			this.entityList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onClearAllItems));
			// 
			// distance1Label
			// 
			this.distance1Label.setControlID("distance1Label");
			this.distance1Label.setLocation(new com.ms.wfc.ui.Point(125, 24));
			this.distance1Label.setSize(new com.ms.wfc.ui.Point(70, 16));
			this.distance1Label.setTabIndex(2);
			this.distance1Label.setTabStop(false);
			this.distance1Label.setText(LString.getLocalizedString("DLG_ChamferDDPage_342"));
			this.distance1Label.setTextAlign(17);
			// 
			// distance1Edit
			// 
			this.distance1Edit.setControlID("distance1Edit");
			this.distance1Edit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			this.distance1Edit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			this.distance1Edit.setLocation(new com.ms.wfc.ui.Point(195, 24));
			this.distance1Edit.setSize(new com.ms.wfc.ui.Point(138, 20));
			this.distance1Edit.setTabIndex(3);
			this.distance1Edit.setText("");
			this.distance1Edit.setSpinnerWidth(16);
			this.distance1Edit.setValue(0d);

			// 
			// distance2Label
			// 
			this.distance2Label.setControlID("distance2Label");
			this.distance2Label.setLocation(new com.ms.wfc.ui.Point(125, 48));
			this.distance2Label.setSize(new com.ms.wfc.ui.Point(70, 16));
			this.distance2Label.setTabIndex(4);
			this.distance2Label.setTabStop(false);
			this.distance2Label.setText(LString.getLocalizedString("DLG_ChamferDDPage_345"));
			this.distance2Label.setTextAlign(17);
			// 
			// distance2Edit
			// 
			this.distance2Edit.setControlID("distance2Edit");
			this.distance2Edit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			this.distance2Edit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			this.distance2Edit.setLocation(new com.ms.wfc.ui.Point(195, 48));
			this.distance2Edit.setSize(new com.ms.wfc.ui.Point(138, 20));
			this.distance2Edit.setTabIndex(5);
			this.distance2Edit.setText("");
			this.distance2Edit.setSpinnerWidth(16);
			this.distance2Edit.setValue(0d);

			// 
			// distance3Label
			// 
			this.distance3Label.setControlID("distance3Label");
			this.distance3Label.setLocation(new com.ms.wfc.ui.Point(125, 72));
			this.distance3Label.setSize(new com.ms.wfc.ui.Point(70, 16));
			this.distance3Label.setTabIndex(6);
			this.distance3Label.setTabStop(false);
			this.distance3Label.setText(LString.getLocalizedString("DLG_ChamferVertexPage_349"));
			this.distance3Label.setTextAlign(17);
			// 
			// distance3Edit
			// 
			this.distance3Edit.setControlID("distance3Edit");
			this.distance3Edit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			this.distance3Edit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			this.distance3Edit.setLocation(new com.ms.wfc.ui.Point(195, 72));
			this.distance3Edit.setSize(new com.ms.wfc.ui.Point(138, 20));
			this.distance3Edit.setTabIndex(7);
			this.distance3Edit.setText("");
			this.distance3Edit.setSpinnerWidth(16);
			this.distance3Edit.setValue(0d);

			// 
			// nameLabel
			// 
			this.nameLabel.setControlID("nameLabel");
			this.nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 100));
			this.nameLabel.setSize(new com.ms.wfc.ui.Point(40, 20));
			this.nameLabel.setTabIndex(8);
			this.nameLabel.setTabStop(false);
			this.nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
			nameLabel.setTextAlign(17);
			// 
			// nameEdit
			// 
			this.nameEdit.setControlID("nameEdit");
			this.nameEdit.setLocation(new com.ms.wfc.ui.Point(50, 100));
			this.nameEdit.setSize(new com.ms.wfc.ui.Point(283, 20));
			this.nameEdit.setTabIndex(9);
			this.nameEdit.setText("");
			this.nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.onTextChangeForName));
			this.setNewControls(new com.ms.wfc.ui.Control[] {
																	   this.distance2Label,
																	   this.distance2Edit,
																	   this.distance3Label,
																	   this.distance3Edit,
																	   this.nameLabel,
																	   this.nameEdit,
																	   this.distance1Label,
																	   this.label5,
																	   this.distance1Edit,
																	   this.entityList});
		}
		#endregion

		#region Decorators and helper

		/// <summary>
		/// Binds distance1Edit to the mediator's first distance: getParameter reads the parameter
		/// the edit shows and setParameterValue writes the user's value back.
		/// </summary>
		public class Distance1Decorator : EquationDecorator
		{
			private ChamferVertexPage page;

			public Distance1Decorator(ChamferVertexPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
			{
				this.page = page;
			}

			public override IParameter getParameter()
			{
				return page.mediator.getDistance1();
			}

			public override void setParameterValue(object value)
			{
				page.mediator.setDistance1(value);
			}
		}

		/// <summary>
		/// Same binding as Distance1Decorator, for the mediator's second distance.
		/// </summary>
		public class Distance2Decorator : EquationDecorator
		{
			private ChamferVertexPage page;

			public Distance2Decorator(ChamferVertexPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
			{
				this.page = page;
			}

			public override IParameter getParameter()
			{
				return page.mediator.getDistance2();
			}

			public override void setParameterValue(object value)
			{
				page.mediator.setDistance2(value);
			}
		}

		/// <summary>
		/// Same binding as Distance1Decorator, for the mediator's third distance.
		/// </summary>
		public class Distance3Decorator : EquationDecorator
		{
			private ChamferVertexPage page;

			public Distance3Decorator(ChamferVertexPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit)
			{
				this.page = page;
			}

			public override IParameter getParameter()
			{
				return page.mediator.getDistance3();
			}

			public override void setParameterValue(object value)
			{
				page.mediator.setDistance3(value);
			}
		}

		/// <summary>
		/// Refreshes the page from the mediator; the base helper receives the page as its control
		/// and the mediator as its source.
		/// </summary>
		public class ChamferVertexPageHelper : PageHelper
		{
			private ChamferVertexPage page;

			public ChamferVertexPageHelper(ChamferVertexPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator)
			{
				this.page = page;
			}

			public override void updatePageHelper(object argument)
			{
				// An inactive mediator closes the dialog through processCancel, and the page is
				// then neither refreshed nor checked for OK.
				if (!page.mediator.isActive()) {
					processCancel(getDialog());
				} else {
					// A selection change only rebuilds the vertex list; the distances and the name
					// keep whatever the user has entered.
					if (argument is com.renvonix.utils.Selection) { // called from selection change
						page.setEntityList(page.mediator.getTopologyObjects());
					} else {
						page.decorator1.resetValue();
						page.decorator2.resetValue();
						page.decorator3.resetValue();
						page.setNameEdit(page.mediator.getName());
					}
					// Both branches end by checking whether OK can be enabled.
					page.helper.checkDialogOk();
				}
			}
		}

		#endregion

	}
}
