using System;
using com.renvonix.ui;

namespace com.renvonix.design.app
{
	public class OffsetFacePage : StandardPage
	{
		// Renvonix main classes
		private com.renvonix.design.client.OffsetFaceMediator mediator;
		private PageHelper helper;
		private bool insideChange;

		private DesignEditor owner;

		// Decorators
		private com.renvonix.engineering.ui.EquationDecorator offsetDecorator;

        // @generated fields.  DO NOT EDIT
		public com.ms.wfc.core.Container components;
		private FlatLabel selectFacesLabel;
		private IconListBox selectFacesList;
		private FlatEdit operationNameEdit;
		private FlatLabel operationLabel;
		private com.renvonix.engineering.ui.DistanceEdit offsetEdit;
		private FlatLabel offsetLabel;
        // @end

		public OffsetFacePage(DesignEditor owner)
		{
			components = new com.ms.wfc.core.Container();
			selectFacesLabel = new FlatLabel();
			selectFacesList = new IconListBox();
			operationNameEdit = new FlatEdit();
			operationLabel = new FlatLabel();
			offsetEdit = new com.renvonix.engineering.ui.DistanceEdit();
			offsetLabel = new FlatLabel();
			this.setLocalizationMode(2);
			this.owner = owner;
			offsetEdit.setContext(owner.getContext());
			this.initForm();
			this.setLayout(0);
			this.initMediator();
			this.initResources();
		}

		public override void showPage()
		{
			PageHelper.showPageInDialog(this.owner, this, helper, 67);
			populate();
		}

		public virtual void populate()
		{	
			this.setSelectFacesList(mediator.getMoveFaces());
			this.setOperationNameEdit(mediator.getName());

			offsetDecorator.resetValue();

			helper.checkDialogOk();
		}

        public override void onCreateHandle(com.ms.wfc.core.Event e) 
		{
			base.onCreateHandle(e);
			helper.checkDialogOk();
		}

        public override void childGotFocus(com.ms.wfc.ui.Control child) 
		{
			com.renvonix.utils.InterestArea area = mediator.getCurrentInterestArea();
			if (child == selectFacesList)
			{
				area = com.renvonix.design.client.MoveFaceMediator.SELECT_MOVE_FACES;
			}
			mediator.setCurrentInterestArea(area);
		}

        public override void onLeave(com.ms.wfc.core.Event e) 
		{
			base.onLeave(e);
			this.childGotFocus(this);
		}

		private void initMediator()
		{
			mediator = owner.getContext().getOffsetFaceMediator();
			offsetDecorator = new OffsetEquationDecorator(this, owner, offsetEdit);
			offsetDecorator.setControlID("offsetDecorator");
			helper = new OffsetFacePageHelper(this, this, mediator);
		}

		private void initResources()
		{
			if (mediator.getName() == null)
			{
				mediator.setName(mediator.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("LopOffsetFace")));
			}
			selectFacesList.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			selectFacesList.setCaptionLabel(selectFacesLabel);
			operationNameEdit.setCaptionLabel(operationLabel);
			offsetEdit.setCaptionLabel(offsetLabel);
		}

        private void onTextChangeForName(System.Object sender, com.ms.wfc.core.Event e)
		{
			lock (mediator)
			{
				insideChange = true;
				mediator.setName(operationNameEdit.getText());
				insideChange = false;
			}
		}

		private void setSelectFacesList(com.fenvovio.jgl.Sequence entitySequence)
		{
			selectFacesList.removeAll();
			if (entitySequence != null)
			{
				com.renvonix.utils.AdapterSelector adapterSelector = owner.getAdapterSelector();
				java.util.Enumeration elements = entitySequence.elements();
				while (elements.hasMoreElements())
				{
					System.Object entity = elements.nextElement();
					if (entity is com.renvonix.design.client.FaceInstance && ((com.renvonix.design.client.FaceInstance)entity).getSurface() == null)
					{
						selectFacesList.addItem(adapterSelector.forceAdapter(entity));
					}
				}
				helper.checkDialogOk();
			}
		}

        private void onClearAllItems(System.Object sender, com.ms.wfc.core.Event e)
		{
			mediator.removeAll();
		}

        private void onRemoveItems(System.Object sender, com.ms.wfc.core.Event e)
		{
			mediator.selectAll(com.renvonix.utils.AdapterSelector.getAllSources(selectFacesList.getUnselectedItems()));
		}

		private void setOperationNameEdit(String name)
		{
			if (!insideChange)
			{
				operationNameEdit.setText(name);
			}
		}

		// @generated code.  DO NOT EDIT
		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(280, 136));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Offset_Face"));

			selectFacesLabel.setControlID("selectFacesLabel");
			selectFacesLabel.setLocation(new com.ms.wfc.ui.Point(8, 2));
			selectFacesLabel.setSize(new com.ms.wfc.ui.Point(160, 16));
			selectFacesLabel.setTabIndex(0);
			selectFacesLabel.setTabStop(false);
			selectFacesLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OFFSET_FACE_SELECT_FACES"));

			selectFacesList.setControlID("selectFacesList");
			selectFacesList.setLocation(new com.ms.wfc.ui.Point(8, 18));
			selectFacesList.setSize(new com.ms.wfc.ui.Point(264, 62));
			selectFacesList.setTabIndex(1);
			selectFacesList.setText("");
			selectFacesList.setSelectionMode(3);
			selectFacesList.setUseTabStops(true);
			selectFacesList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this.onClearAllItems));
			selectFacesList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this.onRemoveItems));

			operationNameEdit.setControlID("operationNameEdit");
			operationNameEdit.setLocation(new com.ms.wfc.ui.Point(64, 116));
			operationNameEdit.setSize(new com.ms.wfc.ui.Point(208, 20));
			operationNameEdit.setTabIndex(3);
			operationNameEdit.setText("");
			operationNameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this.onTextChangeForName));

			operationLabel.setControlID("operationLabel");
			operationLabel.setLocation(new com.ms.wfc.ui.Point(8, 116));
			operationLabel.setSize(new com.ms.wfc.ui.Point(40, 20));
			operationLabel.setTabIndex(2);
			operationLabel.setTabStop(false);
			operationLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferDDPage_344"));

			offsetEdit.setControlID("offsetEdit");
			offsetEdit.setLocation(new com.ms.wfc.ui.Point(64, 88));
			offsetEdit.setSize(new com.ms.wfc.ui.Point(134, 20));
			offsetEdit.setTabIndex(4);
			offsetEdit.setText("");
			offsetEdit.setAcceptEquations(false);

			offsetLabel.setControlID("offsetLabel");
			offsetLabel.setLocation(new com.ms.wfc.ui.Point(8, 88));
			offsetLabel.setSize(new com.ms.wfc.ui.Point(40, 20));
			offsetLabel.setTabIndex(5);
			offsetLabel.setTabStop(false);
			offsetLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OFFSET_FACE_OFFSET"));
			setNewControls(new com.ms.wfc.ui.Control[]{offsetLabel, offsetEdit, operationLabel, operationNameEdit, selectFacesLabel, selectFacesList});
		}

		public class OffsetEquationDecorator : com.renvonix.engineering.ui.EquationDecorator
		{
			private OffsetFacePage page;

			public override com.renvonix.parametrics.IParameter getParameter()
			{
				return this.page.mediator.getOffset();
			}

			public override void setParameterValue(System.Object value)
			{
				this.page.mediator.setOffset(value);
			}

			public OffsetEquationDecorator(OffsetFacePage page, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor editor, com.renvonix.engineering.ui.MeasurementEdit edit) : base(editor, edit)
			{
				this.page = page;
			}
		}

		public class OffsetFacePageHelper : PageHelper
		{
			private OffsetFacePage page;

			public override void updatePageHelper(System.Object argument)
			{
				if (this.page.mediator.isActive() == false)
				{
					this.processCancel(this.getDialog());
				}
				else
				{
					this.page.populate();
					this.page.helper.checkDialogOk();
				}
			}

			public OffsetFacePageHelper(OffsetFacePage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator)
			{
				this.page = page;
			}
		}
	}
}
