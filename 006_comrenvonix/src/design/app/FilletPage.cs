namespace com.renvonix.design.app
{
	
	using System;
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class FilletPage : com.renvonix.ui.StandardPage
	{
		private com.renvonix.design.client.FilletMediator mediator;
		
		private com.renvonix.ui.PageHelper helper;
		
		private DesignEditor owner;
		
		private com.renvonix.engineering.ui.EquationDecorator radiusDecorator;
		
		private com.renvonix.engineering.ui.EquationDecorator endRadiusDecorator;
		
		private bool insideChange = false;
		
		private com.renvonix.engineering.Measurement measurement;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		
		private com.renvonix.ui.FlatLabel radiusLabel = new com.renvonix.ui.FlatLabel();
		
		private com.renvonix.engineering.ui.DistanceEdit startRadiusEdit = new com.renvonix.engineering.ui.DistanceEdit();
		
		private com.renvonix.engineering.ui.DistanceEdit endRadiusEdit = new com.renvonix.engineering.ui.DistanceEdit();
		
		private com.renvonix.ui.FlatEdit nameEdit = new com.renvonix.ui.FlatEdit();
		
		private com.renvonix.ui.FlatLabel nameLabel = new com.renvonix.ui.FlatLabel();
		
		private com.renvonix.ui.FlatLabel filletTypeLabel = new com.renvonix.ui.FlatLabel();
		
		private com.renvonix.ui.FlatComboBox filletTypeCombo = new com.renvonix.ui.FlatComboBox();
		
		private com.renvonix.ui.FlatListView entityList = new com.renvonix.ui.FlatListView(true);
		
		private com.ms.wfc.ui.ColumnHeader entityColumn = new com.ms.wfc.ui.ColumnHeader();
		
		private com.ms.wfc.ui.ColumnHeader startRadiusColumn = new com.ms.wfc.ui.ColumnHeader();
		
		private com.ms.wfc.ui.ColumnHeader endRadiusColumn = new com.ms.wfc.ui.ColumnHeader();
		
		private com.renvonix.ui.FlatCheckBox tangentCheckBox = new com.renvonix.ui.FlatCheckBox();
		
		public FilletPage(DesignEditor owner) : 
				base()
		{
			this.setLocalizationMode(2);
			this.owner = owner;
			measurement = new com.renvonix.engineering.Measurement(0, owner.getContext().getDefaultDistanceFormat());
			startRadiusEdit.setContext(owner.getContext());
			endRadiusEdit.setContext(owner.getContext());
			this.initForm();
			this.initMediator();
			this.initResources();
			this.setHelpID("Fillet_Edges");
			this.populate();
			this.setLayout(0);
		} //FilletPage
		
		public override void  showPage()
		{
			com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper);
		} //showPage
		
		private void  initMediator()
		{
			mediator = owner.getContext().getFilletMediator();
			radiusDecorator = new StartRadiusDecorator(this, owner, startRadiusEdit);
			radiusDecorator.setControlID("radiusDecorator");
			endRadiusDecorator = new EndRadiusDecorator(this, owner, endRadiusEdit);
			endRadiusDecorator.setControlID("endRadiusDecorator");
			helper = new FilletPageHelper(this, this, mediator);
		} //initMediator
		
		private void  populate()
		{
			this.setFilletItems(mediator.getTopology());
			this.setNameEdit(mediator.getName());
			radiusDecorator.resetValue();
			endRadiusDecorator.resetValue();
			this.setFilletType(mediator.getFilletType());
			tangentCheckBox.setChecked(mediator.getTangentPropagate());
		} //populate
		
		private void  initResources()
		{
			entityList.setSmallImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("FILLET_FILLET"));
			radiusLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("FILLET_RADIUS"));
			if (mediator.getName() == null)
			{
                mediator.setName(mediator.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_546")));
			} 
			tangentCheckBox.setChecked(mediator.getTangentPropagate());
			startRadiusEdit.setCaptionLabel(radiusLabel);
			endRadiusEdit.setCaptionLabel(radiusLabel);
			nameEdit.setCaptionLabel(nameLabel);
			filletTypeCombo.setCaptionLabel(filletTypeLabel);
		} //initResources
		
		
		private void  onTextChangeForName(Object sender, com.ms.wfc.core.Event @event)
		{
			lock(((com.renvonix.design.client.OperationMediator) mediator))
			{
				insideChange = true;
                mediator.setName(nameEdit.getText());
				insideChange = false;
			}
		} //onTextChangeForName
		
		private void  onFilletTypeChanged(Object sender, com.ms.wfc.core.Event @event)
		{
			int selectedIndex = filletTypeCombo.getSelectedIndex();
			mediator.setFilletType(selectedIndex);
			this.populate();
		} //onFilletTypeChanged
		
		private void  onSetTangentPropagate(Object sender, com.ms.wfc.core.Event @event)
		{
			mediator.setTangentPropagate(tangentCheckBox.getChecked());
		} //onSetTangentPropagate
		
		private void  setFilletItems(com.fenvovio.jgl.Sequence topology)
		{
			entityList.clear();
			entityList.beginUpdate();
			bool bDefaultUnits = mediator.getContext().getUnitOptions().getDefaultShowDimensionUnits();
			com.ms.wfc.ui.ListItem[] displayItems = new com.ms.wfc.ui.ListItem[0];
			if (topology != null)
			{
				displayItems = new com.ms.wfc.ui.ListItem[topology.size()];
				com.renvonix.utils.AdapterSelector adapterSelector = owner.getAdapterSelector();
				bool isVariableRadiusFillet = (mediator.getFilletType() == com.renvonix.design.client.FilletMediator.FILLET_TYPE_VARIABLE_RADIUS);
				System.String startRadiusString = "";
				System.String endRadiusString = "";
				if (!isVariableRadiusFillet)
				{
					measurement.setValue(mediator.getRadius().getDoubleValue());
					startRadiusString = measurement.getLineString(bDefaultUnits);
					endRadiusString = startRadiusString;
				}
				for (int i = 0; i < topology.size(); i++)
				{
					com.renvonix.design.client.TopologyInstance ti = (com.renvonix.design.client.TopologyInstance) topology.at(i);
					if (isVariableRadiusFillet)
					{
						measurement.setValue(mediator.getStartRadius(i).getDoubleValue());
						startRadiusString = measurement.getLineString(bDefaultUnits);
						measurement.setValue(mediator.getEndRadius(i).getDoubleValue());
						endRadiusString = measurement.getLineString(bDefaultUnits);
					} 
					if (!(ti is com.renvonix.design.client.SurfaceInstance))
					{
						com.renvonix.ui.ITreeAdapter adapter = (com.renvonix.ui.ITreeAdapter) adapterSelector.getAdapter(ti);
						displayItems[i] = new com.ms.wfc.ui.ListItem(adapter.getText(), adapter.getIconIndex(), new String[]{startRadiusString, endRadiusString});
					}
				}
			}
			for (int i = 0; i < displayItems.Length; i++)
			{
				if (displayItems[i] != null)
				{
					entityList.addItem(displayItems[i]);
				}
			}
			entityList.endUpdate();
			helper.checkDialogOk();
		} //setFilletItems
		
		private void  setNameEdit(System.String name)
		{
			if (!insideChange)
			{
				nameEdit.setText(name);
			}
		} //setNameEdit
		
		private void  setRadiusEdit(double radius)
		{
			if (!insideChange)
			{
				startRadiusEdit.setValue(radius);
			}
			helper.checkDialogOk();
		} //setRadiusEdit
		
		private void  setFilletType(int typeIndex)
		{
			filletTypeCombo.setSelectedIndex(typeIndex);
			endRadiusEdit.setVisible((typeIndex == com.renvonix.design.client.FilletMediator.FILLET_TYPE_VARIABLE_RADIUS) ? true : false);
			endRadiusDecorator.setVisible(typeIndex == com.renvonix.design.client.FilletMediator.FILLET_TYPE_VARIABLE_RADIUS);
			startRadiusColumn.setText(typeIndex != com.renvonix.design.client.FilletMediator.FILLET_TYPE_VARIABLE_RADIUS?com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_548"):com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_StartRadius"));
			com.ms.wfc.ui.ColumnHeader[] columns = null;
			if (typeIndex == com.renvonix.design.client.FilletMediator.FILLET_TYPE_VARIABLE_RADIUS)
			{
				columns = new com.ms.wfc.ui.ColumnHeader[3];
				columns[2] = endRadiusColumn;
			}
			else
			{
				columns = new com.ms.wfc.ui.ColumnHeader[2];
			}
			columns[0] = entityColumn;
			columns[1] = startRadiusColumn;
			entityList.setColumns(columns);
		} //setFilletType
		
		private void  onSelectedEntityChanged(Object sender, com.ms.wfc.core.Event @event)
		{
			if (mediator.getFilletType() == com.renvonix.design.client.FilletMediator.FILLET_TYPE_VARIABLE_RADIUS)
			{
				com.ms.wfc.ui.ListItem li = null;
				try
				{
					li = entityList.getFocusedItem();
				}
				catch (com.ms.wfc.core.WFCException)
				{
				}
				if (li != null)
				{
					int newIndex = li.getIndex();
					mediator.setCurrentIndex(newIndex);
					radiusDecorator.resetValue();
					endRadiusDecorator.resetValue();
				} 
			} 
		} //onSelectedEntityChanged
		
		private void  onClearAllItems(Object sender, com.ms.wfc.core.Event @event)
		{
            mediator.removeAll();
		} //onClearAllItems
		
		private void  onRemoveItems(Object sender, com.ms.wfc.core.Event @event)
		{
			com.ms.wfc.ui.ListItem[] selectedDisplayItems = entityList.getSelectedItems();
			com.fenvovio.jgl.Sequence topology = mediator.getTopology();
			com.fenvovio.jgl.Sequence selectedEntities = new com.fenvovio.jgl.Array();
			int i = 0;
			com.fenvovio.jgl.ForwardIterator it = topology.start();
			while (!it.atEnd())
			{
				Object ti = it.get();
				bool toBeIncluded = false;
				for (int j = 0; j < selectedDisplayItems.Length; j++)
				{
					if (!(ti is com.renvonix.design.client.SurfaceInstance) && selectedDisplayItems[j].getIndex() == i)
					{
						toBeIncluded = true;
						break;
					}
				}
				if (!toBeIncluded)
				{
					selectedEntities.add(ti);
				} 
				it.advance();
				if (!(ti is com.renvonix.design.client.SurfaceInstance))
				{
					i++;
				}
			}
            mediator.selectAll(selectedEntities);
		} //onRemoveItems
		
		
		private void  initForm()
		{
			/* WFC Automatically Generated Code - DO NOT EDIT OR REMOVE THIS COMMENT*/
			this.setSize(new com.ms.wfc.ui.Point(337, 184));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Fillet_Edges"));
			radiusLabel.setControlID("radiusLabel");
			radiusLabel.setLocation(new com.ms.wfc.ui.Point(8, 136));
			radiusLabel.setSize(new com.ms.wfc.ui.Point(45, 20));
			radiusLabel.setTabIndex(1);
			radiusLabel.setTabStop(false);
			radiusLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_548"));
			radiusLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
			startRadiusEdit.setControlID("startRadiusEdit");
			startRadiusEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			startRadiusEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			startRadiusEdit.setLocation(new com.ms.wfc.ui.Point(55, 136));
			startRadiusEdit.setSize(new com.ms.wfc.ui.Point(134, 20));
			startRadiusEdit.setTabIndex(0);
			startRadiusEdit.setText("");
			startRadiusEdit.setSpinnerWidth(16);
			startRadiusEdit.setValue(0.0);
			endRadiusEdit.setControlID("endRadiusEdit");
			endRadiusEdit.setBackColor(com.ms.wfc.ui.Color.CONTROL);
			endRadiusEdit.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
			endRadiusEdit.setLocation(new com.ms.wfc.ui.Point(195, 136));
			endRadiusEdit.setSize(new com.ms.wfc.ui.Point(134, 20));
			endRadiusEdit.setTabIndex(3);
			endRadiusEdit.setText("");
			endRadiusEdit.setSpinnerWidth(16);
			endRadiusEdit.setValue(0.0);
			tangentCheckBox.setControlID("tangentCheckBox");
			tangentCheckBox.setLocation(new com.ms.wfc.ui.Point(202, 1));
			tangentCheckBox.setSize(new com.ms.wfc.ui.Point(150, 23));
			tangentCheckBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_TANGENT_PROPAGATE"));
			tangentCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSetTangentPropagate"));
			nameLabel.setControlID("nameLabel");
			nameLabel.setLocation(new com.ms.wfc.ui.Point(8, 164));
			nameLabel.setSize(new com.ms.wfc.ui.Point(45, 20));
			nameLabel.setTabIndex(4);
			nameLabel.setTabStop(false);
			nameLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ChamferDDPage_344"));
			nameLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
			nameEdit.setControlID("nameEdit");
			nameEdit.setLocation(new com.ms.wfc.ui.Point(55, 164));
			nameEdit.setSize(new com.ms.wfc.ui.Point(274, 20));
			nameEdit.setTabIndex(5);
			nameEdit.setText("");
			nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
			filletTypeLabel.setControlID("filletTypeLabel");
			filletTypeLabel.setLocation(new com.ms.wfc.ui.Point(8, 2));
			filletTypeLabel.setSize(new com.ms.wfc.ui.Point(60, 20));
			filletTypeLabel.setTabIndex(11);
			filletTypeLabel.setTabStop(false);
			filletTypeLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_Fillet_Type"));
			filletTypeLabel.setTextAlign(com.ms.wfc.ui.ContentAlignment.MIDDLE_RIGHT);
			filletTypeCombo.setControlID("filletTypeCombo");
			filletTypeCombo.setLocation(new com.ms.wfc.ui.Point(72, 2));
			filletTypeCombo.setSize(new com.ms.wfc.ui.Point(112, 20));
			filletTypeCombo.setTabIndex(12);
			filletTypeCombo.setText("");
			filletTypeCombo.setMaxDropDownItems(3);
			filletTypeCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
			filletTypeCombo.setItems(new Object[]{com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_ConstantRadius"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_VariableRadius")});
			filletTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onFilletTypeChanged"));
			entityColumn.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.CENTER);
			entityColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_EntitiesToFillet"));
			entityColumn.setWidth(85);
			startRadiusColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_StartRadius"));
			startRadiusColumn.setWidth(96);
			endRadiusColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FilletPage_EndRadius"));
			endRadiusColumn.setWidth(96);
			entityList.setControlID("entityList");
			entityList.setLocation(new com.ms.wfc.ui.Point(8, 30));
			entityList.setSize(new com.ms.wfc.ui.Point(321, 98));
			entityList.setTabIndex(2);
			entityList.setText("");
			entityList.setFullRowSelect(true);
			entityList.setGridLines(true);
			entityList.setHeaderStyle(com.ms.wfc.ui.ColumnHeaderStyle.NONCLICKABLE);
			entityList.setHideSelection(false);
			entityList.setLabelWrap(false);
			entityList.setMultiSelect(false);
			entityList.setView(com.ms.wfc.ui.View.REPORT);
			entityList.setGridLines(false);
			entityList.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSelectedEntityChanged"));
			entityList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			entityList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			this.setNewControls(new com.ms.wfc.ui.Control[]{nameLabel, nameEdit, startRadiusEdit, tangentCheckBox, radiusLabel, endRadiusEdit, filletTypeLabel, filletTypeCombo, entityList});
			/* WFC Automatically Generated Code - DO NOT EDIT OR REMOVE THIS COMMENT*/
		} //initForm

        public class StartRadiusDecorator : com.renvonix.engineering.ui.EquationDecorator
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private FilletPage enclosingInstance;
			
            public override com.renvonix.parametrics.IParameter getParameter()
            {
                com.renvonix.parametrics.IParameter param;
                if (enclosingInstance.mediator.getFilletType() == com.renvonix.design.client.FilletMediator.FILLET_TYPE_CONSTANT_RADIUS)
                {
                    param = enclosingInstance.mediator.getRadius();
                }
                else
                {
                    param = enclosingInstance.mediator.getStartRadius();
                }
                return param;
            } //getParameter
			
            public override void  setParameterValue(System.Object value)
            {
                if (enclosingInstance.mediator.getFilletType() == com.renvonix.design.client.FilletMediator.FILLET_TYPE_CONSTANT_RADIUS)
                {
                    enclosingInstance.mediator.setRadius(value);
                }
                else
                {
                    enclosingInstance.mediator.setStartRadius(value);
                }
            } //setParameterValue
			
            public StartRadiusDecorator(FilletPage enclosingInstance, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1) : base(dummy0, dummy1)
            {
                this.enclosingInstance = enclosingInstance;
                if (enclosingInstance == null)
                {
                    throw new System.NullReferenceException();
                }
            }
        }
		
        public class EndRadiusDecorator : com.renvonix.engineering.ui.EquationDecorator
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private FilletPage enclosingInstance;
			
            public override com.renvonix.parametrics.IParameter getParameter()
            {
                com.renvonix.parametrics.IParameter param;
                if (enclosingInstance.mediator.getFilletType() == com.renvonix.design.client.FilletMediator.FILLET_TYPE_CONSTANT_RADIUS)
                {
                    param = enclosingInstance.mediator.getRadius();
                }
                else
                {
                    param = enclosingInstance.mediator.getEndRadius();
                }
                return param;
            } //getParameter
			
            public override void  setParameterValue(System.Object value)
            {
                if (enclosingInstance.mediator.getFilletType() == com.renvonix.design.client.FilletMediator.FILLET_TYPE_CONSTANT_RADIUS)
                {
                    enclosingInstance.mediator.setRadius(value);
                }
                else
                {
                    enclosingInstance.mediator.setEndRadius(value);
                }
            } //setParameterValue
			
            public EndRadiusDecorator(FilletPage enclosingInstance, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor dummy0, com.renvonix.engineering.ui.MeasurementEdit dummy1) : base(dummy0, dummy1)
            {
                this.enclosingInstance = enclosingInstance;
                if (enclosingInstance == null)
                {
                    throw new System.NullReferenceException();
                }
            }
        }
		
		
		public class FilletPageHelper : com.renvonix.ui.PageHelper
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private FilletPage enclosingInstance;
			
			public override void  updatePageHelper(System.Object argument)
			{
				if (!enclosingInstance.mediator.isActive())
				{
					this.processCancel(this.getDialog());
				}
				else
				{
					if (!enclosingInstance.insideChange)
					{
						enclosingInstance.populate();
					}
					enclosingInstance.helper.checkDialogOk();
				}
			} //updatePageHelper
			
			public FilletPageHelper(FilletPage enclosingInstance, com.ms.wfc.ui.UserControl dummy0, com.renvonix.utils.Mediator dummy1) : base(dummy0, dummy1)
			{
				this.enclosingInstance = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}
		}
	} //FilletPage
} //com.renvonix.design.app
