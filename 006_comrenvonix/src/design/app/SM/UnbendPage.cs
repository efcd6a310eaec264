/*
 * Shows and edits the state of an unbend operation held by an UnbendMediator taken from the
 * editor's context: one fixed topology entry, a list of bends and a name. The page keeps no copy
 * of that state; populate rebuilds the controls from the mediator. The nested UnbendPageHelper
 * calls populate when it is updated, or cancels the dialog once the mediator is no longer active.
 * User actions go the other way: focus changes set the mediator's current interest area, and list,
 * button and edit events call mediator methods. The inEdit flag keeps these two directions from
 * feeding each other while one of them runs.
 */
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using java.util;
using JGLPackage = com.fenvovio.jgl;
using System;

namespace com.renvonix.design.app.SM
{

	using DesignEditor = com.renvonix.design.app.DesignEditor;
	using StandardPage = com.renvonix.ui.StandardPage;
	using FlatButton = com.renvonix.ui.FlatButton;
	using FlatEdit = com.renvonix.ui.FlatEdit;
	using FlatLabel = com.renvonix.ui.FlatLabel;
	using IconListBox = com.renvonix.ui.IconListBox;
	using PageHelper = com.renvonix.ui.PageHelper;
	using AdapterSelector = com.renvonix.utils.AdapterSelector;
	using IAdapter = com.renvonix.utils.IAdapter;
	using InterestArea = com.renvonix.utils.InterestArea;
	using Mediator = com.renvonix.utils.Mediator;
	using locale = com.renvonix.executive.locale;
	using Container = com.fenvovio.jgl.Container;
	using Sequence = com.fenvovio.jgl.Sequence;
	using UserControl = com.ms.wfc.ui.UserControl;

	/// <summary>
	/// Construction only builds and wires the controls; showPage fills them and displays the page
	/// in a dialog.
	/// </summary>
	public class UnbendPage : StandardPage
	{
		/// <summary>
		/// Creates the controls; it runs first in the constructor because initForm, initUIScheme
		/// and later code all expect these fields to be non-null.
		/// </summary>
		private void initBlock()
		{
			entityLabel = new FlatLabel();
			entityList = new IconListBox();
			bendLabel = new FlatLabel();
			bendList = new IconListBox();
			selectBendButton = new FlatButton();
			nameLabel = new FlatLabel();
			nameEdit = new FlatEdit();
		}

		/// <summary>
		/// Taken from the editor's context in initMediator; all displayed data comes from it.
		/// </summary>
		private UnbendMediator mediator;

		private com.renvonix.ui.PageHelper helper;

		private DesignEditor owner;

		private com.renvonix.utils.AdapterSelector selector;

		/// <summary>
		/// Reentrancy guard: while true, childGotFocus and populate return without acting, so
		/// programmatic focus moves and repopulation during a mediator call do not loop back into
		/// the mediator.
		/// </summary>
		private bool inEdit;

		private com.renvonix.ui.FlatLabel entityLabel;
		private com.renvonix.ui.IconListBox entityList;

		private com.renvonix.ui.FlatLabel bendLabel;
		private com.renvonix.ui.IconListBox bendList;
		private com.renvonix.ui.FlatButton selectBendButton;

		private com.renvonix.ui.FlatLabel nameLabel;
		private com.renvonix.ui.FlatEdit nameEdit;

		public UnbendPage(DesignEditor owner)
		{
			initBlock();
			setLocalizationMode(2);
			this.owner = owner;
			// The selector turns topology instances into list items; BendItem reads it through the
			// enclosing page.
			this.selector = owner.getAdapterSelector();
			initForm();
			initUIScheme();
			// Must follow initForm and precede the next line, because it creates the helper that
			// the next line, setBendItems and setSelectedTopology use.
			initMediator();
			// The first update either cancels at once if the mediator is inactive, or fills the
			// controls and rechecks the dialog's OK state.
			helper.updatePageHelper(null);
			setHelpID("Unbend");
			setLayout(0);
		}

		public override void showPage()
		{
			// Resources run before populate, so a default name set here is what populate copies
			// into nameEdit.
			initResources();
			populate();
			com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper);
		}

		public override void childGotFocus(com.ms.wfc.ui.Control child)
		{
			base.childGotFocus(child);

			// Skipped while populate is moving focus itself, so the focus it restores from the
			// mediator is not written back as a new choice.
			if (!inEdit)
			{
				inEdit = true;

				if (child == entityList)
				{
					mediator.setCurrentInterestArea(UnbendMediator.SELECT_FIXED_TOPOLOGY);
				}
				else if (child == bendList)
				{
					mediator.setCurrentInterestArea(UnbendMediator.SELECT_BENDS);
				}
				else if (child == nameEdit)
				{
					mediator.setCurrentInterestArea(UnbendMediator.SET_NAME);
				}
				else
				{
					// Any other control, such as the button, sets the interest area to
					// UNSPECIFIED.
					mediator.setCurrentInterestArea(Mediator.UNSPECIFIED);
				}

				inEdit = false;
			}
		}

		private void initMediator()
		{
			mediator = owner.getContext().getUnbendMediator();
			// The helper gets the page both as its enclosing page and as the control passed to its
			// base.
			helper = new UnbendPageHelper(this, this, mediator);
		}

		private void initResources()
		{
			setText(locale.LString.getLocalizedString("Unbend"));

			selectBendButton.setText(locale.LString.getLocalizedString("DLG_UnbendPage_1"));
			entityLabel.setText(locale.LString.getLocalizedString("DLG_UnbendPage_2"));
			bendLabel.setText(locale.LString.getLocalizedString("DLG_UnbendPage_3"));
			nameLabel.setText(locale.LString.getLocalizedString("DLG_MateDesignsPage_644"));

			entityList.setImageList(locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));

			// A null or empty name gets a default built by getIndexedName from the localized
			// "Unbend" text, and it is stored in the mediator, not only in the edit.
			if ((mediator.getName() == null) || (mediator.getName() == ""))
			{
				mediator.setName(mediator.getIndexedName(locale.LString.getLocalizedString("Unbend")));
			}
		}
		private void initUIScheme()
		{
			entityList.setCaptionLabel(entityLabel);
			nameEdit.setCaptionLabel(nameLabel);
			bendList.setCaptionLabel(bendLabel);
		}

		private void onClearAllBends(object sender, com.ms.wfc.core.Event @event)
		{
			mediator.removeAllBends();
		}

		private void onRemoveBends(object sender, com.ms.wfc.core.Event @event)
		{
			// Indices are list positions; setBendItems fills the list in the order of
			// mediator.getBends(), so index i matches the i-th bend of that sequence.
			int[] selectedIndices = bendList.getSelectedIndices();
			Container selectedBends = new com.fenvovio.jgl.Array();

			int i = 0;
			// Example: bends A, B, C with index 1 selected give a container holding A and C.
			JGLPackage.ForwardIterator iter = mediator.getBends().start();
			while (!iter.atEnd())
			{
				object bend = iter.nextElement();
				bool found = false;
				for (int j = 0; j < selectedIndices.Length; j++)
				{
					if (selectedIndices[j] == i)
					{
						found = true;
						break;
					}
				}
				// Only bends whose index is not selected are collected.
				if (!found)
				{
					selectedBends.add(bend);
				}
				i++;
			}

			// Guarded so that any populate or focus handling reached during selectAll returns
			// without acting.
			inEdit = true;
			mediator.selectAll(selectedBends);
			inEdit = false;
		}

		private void onSelectAllBends(object sender, com.ms.wfc.core.Event @event)
		{
			mediator.selectAllBends();
		}

		private void onTextChangeForName(object sender, com.ms.wfc.core.Event @event)
		{
			// Each text change writes the whole edit text to the mediator while holding the
			// mediator's monitor.
			lock (mediator)
			{
				mediator.setName(nameEdit.getText());
			}
		}

		private void populate()
		{
			if (!inEdit)
			{
				inEdit = true;

				// Each setter clears and refills its control, then rechecks the dialog's OK state.
				setSelectedTopology(mediator.getFixedTopology());
				setBendItems(mediator.getBends());
				nameEdit.setText(mediator.getName());

				InterestArea selected = mediator.getCurrentInterestArea();
				// Restores focus to the control matching the mediator's interest area; if none of
				// the three matches, focus is left where it is.
				if (selected == UnbendMediator.SELECT_FIXED_TOPOLOGY)
				{
					entityList.focus();
				}
				if (selected == UnbendMediator.SELECT_BENDS)
				{
					bendList.focus();
				}
				if (selected == UnbendMediator.SET_NAME)
				{
					nameEdit.focus();
				}

				inEdit = false;
			}
		}

		private void setBendItems(com.fenvovio.jgl.Sequence topology)
		{
			bendList.beginUpdate();
			// Cleared first so a null sequence leaves an empty list rather than old bends.
			bendList.removeAll();

			if (topology != null)
			{
				JGLPackage.ForwardIterator iter = topology.start();
				while (iter.hasMoreElements())
				{
					// Every element must be a FaceInstance; the cast throws otherwise.
					FaceInstance fi = (FaceInstance)iter.nextElement();
					bendList.addItem(new BendItem(this, fi));
				}
			}

			bendList.endUpdate();
			// Rechecked after each refill so the dialog's OK state follows the new content.
			helper.checkDialogOk();
		}

		private void setSelectedTopology(TopologyInstance fixedTopology)
		{
			entityList.beginUpdate();
			entityList.removeAll();

			if (fixedTopology != null)
			{
				// At most one entry: the fixed topology wrapped by the editor's adapter selector.
				IAdapter item = owner.getAdapterSelector().forceAdapter(fixedTopology);
				entityList.addItem(item);
			}

			entityList.endUpdate();
			helper.checkDialogOk();
		}

		private void initForm()
		{
			// Fixed pixel layout; the control positions below assume this 245 by 231 client area.
			setClientSize(new com.ms.wfc.ui.Point(245, 231));

			entityLabel.setControlID("entityLabel");
			entityLabel.setLocation(new com.ms.wfc.ui.Point(8, 8));
			entityLabel.setSize(new com.ms.wfc.ui.Point(200, 22));
			entityLabel.setTabIndex(0);
			entityLabel.setTabStop(false);

			entityList.setControlID("entityList");
			entityList.setLocation(new com.ms.wfc.ui.Point(8, 30));
			entityList.setSize(new com.ms.wfc.ui.Point(229, 20));
			entityList.setIntegralHeight(false);
			entityList.setTabIndex(1);

			bendLabel.setControlID("bendLabel");
			bendLabel.setLocation(new com.ms.wfc.ui.Point(8, 58));
			bendLabel.setSize(new com.ms.wfc.ui.Point(100, 19));
			bendLabel.setTabIndex(2);
			bendLabel.setTabStop(false);

			bendList.setControlID("bendList");
			bendList.setLocation(new com.ms.wfc.ui.Point(8, 80));
			bendList.setSize(new com.ms.wfc.ui.Point(229, 72));
			bendList.setIntegralHeight(false);
			bendList.setTabIndex(3);

			// Handlers are bound by method name string, so renaming onRemoveBends,
			// onClearAllBends, onSelectAllBends or onTextChangeForName breaks these bindings.
			bendList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveBends"));
			bendList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllBends"));

			selectBendButton.setControlID("selectBendButton");
			selectBendButton.setLocation(new com.ms.wfc.ui.Point(8, 165));
			selectBendButton.setSize(new com.ms.wfc.ui.Point(229, 23));
			selectBendButton.setTabIndex(4);
			selectBendButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSelectAllBends"));

			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 205));
			nameLabel.setSize(new com.ms.wfc.ui.Point(54, 23));
			nameLabel.setTabIndex(5);
			nameLabel.setTabStop(false);

			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new com.ms.wfc.ui.Point(57, 203));
			nameEdit.setSize(new com.ms.wfc.ui.Point(180, 20));
			nameEdit.setTabIndex(6);
			nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));

			// Registers all seven controls with the page.
			setNewControls(new com.ms.wfc.ui.Control[] {nameEdit, nameLabel, selectBendButton, bendList, bendLabel, entityList, entityLabel});
		}

		/// <summary>
		/// Routes updates to the page it was created for.
		/// </summary>
		public class UnbendPageHelper : PageHelper
		{

			public UnbendPageHelper(UnbendPage enclosing, UserControl dummy0, Mediator dummy1)
				: base(dummy0, dummy1)
			{
				this.Instance = enclosing;
			}

			public override void updatePageHelper(object argument)
			{
				// An inactive mediator closes the dialog as cancelled instead of showing its data.
				if (!Enclosing_Instance.mediator.isActive())
				{
					processCancel(getDialog());
				}
				else
				{
					Enclosing_Instance.populate();
					checkDialogOk();
				}
			}
			private UnbendPage Enclosing_Instance
			{
				get
				{
					return this.Instance;
				}
			}

			private UnbendPage Instance;
		}

		/// <summary>
		/// List item for one bend face; its text pairs the face with the face or faces on the other
		/// side of the bend when there are any.
		/// </summary>
		private class BendItem : IAdapter
		{

			public BendItem(UnbendPage enclosing, FaceInstance bendFace)
			{
				Enclosing_Instance = enclosing;
				this.firstFace = bendFace;

				com.renvonix.topology.IFace face = bendFace.getFace();
				// Faces not on a bend get no complementary adapter and are shown with the non-bend
				// text.
				if (face.isOnBend())
				{
					Sequence congruentFaces = bendFace.getFace().getSMCongruentBendFaces();
					// The face itself is removed so that only the other congruent faces remain.
					congruentFaces.remove(firstFace.getFace());

					// Two or more other faces are shown together as one "..." entry; otherwise the
					// single remaining face's topology instance is looked up in the face's part.
					if (congruentFaces.size() > 1)
					{
						complementaryFaceAdapter = new IAdapterImpl(this, congruentFaces);
					}
					else
					{
						com.renvonix.design.client.TopologyInstance complFace = bendFace.getPart().findTopologyInstance((com.renvonix.topology.ITopologyObject)congruentFaces.front());
						// When no instance is found the complementary adapter stays null, so the
						// item shows as a non-bend.
						if (complFace != null)
						{
							complementaryFaceAdapter = enclosing.selector.forceAdapter(complFace);
						}
					}
				}
				// Set whichever branch ran above.
				firstFaceAdapter = enclosing.selector.forceAdapter(firstFace);
			}

			public virtual object getSource()
			{
				return firstFace;
			}

			public virtual string getText()
			{
				string text;
				if (complementaryFaceAdapter == null)
				{
					// Example: face text F with no partner fills the RENVONIX_NONBEND_ text with
					// F; with partner text G, the RENVONIX_BEND_1 text gets F and G.
					text = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_NONBEND_", firstFaceAdapter.getText());
				}
				else
				{
					text = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_BEND_1", firstFaceAdapter.getText(), complementaryFaceAdapter.getText());
				}
				return text;
			}

			public override string ToString()
			{
				return getText();
			}

			private UnbendPage Enclosing_Instance;
			private com.renvonix.design.client.FaceInstance firstFace;
			private com.renvonix.utils.IAdapter firstFaceAdapter;
			private com.renvonix.utils.IAdapter complementaryFaceAdapter;

			/// <summary>
			/// Stands for several complementary faces at once; getSource returns the whole
			/// sequence.
			/// </summary>
			public class IAdapterImpl : IAdapter
			{
				private BendItem Enclosing_Instance;
				public readonly Sequence complementaryFaces;

				public virtual object getSource()
				{
					return complementaryFaces;
				}

				public virtual string getText()
				{
					return "...";
				}

				public IAdapterImpl(BendItem enclosing, Sequence congruentFaces)
				{
					Enclosing_Instance = enclosing;
					this.complementaryFaces = congruentFaces;
				}
			}
		}
	}
}
