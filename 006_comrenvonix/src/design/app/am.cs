/*
 * Two UI pieces for a design editor. PointSpecificationPage lets the user define a point in one of
 * three ways: x/y/z coordinates, a ratio, or u/v values in a plane projection panel. It reads its
 * values from a PointSpecificationMediator taken from the editor's context, and each edit is
 * written straight back to that mediator through value-changed handlers. The constructor sets
 * contexts, then builds the form, links captions and binds the mediator, in that order.
 * PrecisePlacementListener draws no preview. It saves the viewer's selection filter when
 * activated, changes the filter and multi-select mode on each observe according to the mediator's
 * interest area, and restores the filter on deactivation.
 */
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.engineering.ui;


namespace com.renvonix.design.app
{
	public class PointSpecificationPage : GeometrySpecificationPage
	{
	
		private Container components = new Container();
		private FlatPanel coordinateOptions = new FlatPanel();
		private FlatPanel ratioOptions = new FlatPanel();
		/// <summary>
		/// Coordinate edits; a change in any one of them sends all three values to the mediator
		/// through onCoordinatesChanged.
		/// </summary>
		private DistanceEdit xValue = new DistanceEdit();
		private DistanceEdit yValue = new DistanceEdit();
		private DistanceEdit zValue = new DistanceEdit();
		private FlatLabel yLabel = new FlatLabel();
		private FlatLabel xLabel = new FlatLabel();
		private FlatLabel zLabel = new FlatLabel();
		private FlatLabel ratioLabel = new FlatLabel();
		private DoubleEdit ratioEdit = new DoubleEdit();
		/// <summary>
		/// Its uValue and vValue mirror the mediator's first two coordinates; editing them sends
		/// [u, v, 0].
		/// </summary>
		private PlaneProjectionPanel projectionOptions = new PlaneProjectionPanel();
		
		public PointSpecificationPage(DesignEditor owner) : base(owner)
		{
			
			this.setLocalizationMode(2);
			// Every numeric edit gets the owner's context before initMediator writes values into
			// them.
			this.xValue.setContext(owner.getContext());
			this.yValue.setContext(owner.getContext());
			this.zValue.setContext(owner.getContext());
			this.ratioEdit.setContext(owner.getContext());
			this.projectionOptions.uValue.setContext(owner.getContext());
			this.projectionOptions.vValue.setContext(owner.getContext());
			this.initForm();
			this.initUIScheme();
			this.initMediator();
			this.getHelper().updatePageHelper(null);
			this.getDesignEditor().updateVertexAdapters();
			this.setHelpID("INSERT_POINT");
			this.setLayout(0);
		}
		
		/// <summary>
		/// Index 0 fills both x and u, index 1 fills both y and v, and index 2 fills only z. A null
		/// array changes nothing, and a null entry leaves its fields as they were. A non-null array
		/// must have at least three entries.
		/// </summary>
		private void setCoordinateFields(com.renvonix.parametrics.IDoubleParameter[] coord)
		{
			if (coord != null)
			{
				if (coord[0] != null)
				{
					this.xValue.setValue(coord[0].getDoubleValue());
					this.projectionOptions.uValue.setValue(coord[0].getDoubleValue());
				}
				if (coord[1] != null)
				{
					this.yValue.setValue(coord[1].getDoubleValue());
					this.projectionOptions.vValue.setValue(coord[1].getDoubleValue());
				}
				if (coord[2] != null)
				{
					this.zValue.setValue(coord[2].getDoubleValue());
				}
			}
		}

		/// <summary>
		/// Refreshes the page from the mediator: base population first, then panel visibility,
		/// ratio, coordinates and captions.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void populateDialog()
		{
			base.populateDialog();
			// The cast relies on getMediator returning the PointSpecificationMediator that
			// initMediator passed to the base class.
			com.renvonix.design.client.PointSpecificationMediator pointSpecificationHelper = (com.renvonix.design.client.PointSpecificationMediator) this . getMediator ( );
			this.coordinateOptions.setVisible(pointSpecificationHelper.isCoordinateOptionVisible());
			this.ratioOptions.setVisible(pointSpecificationHelper.isRatioOptionVisible());
			// Here the ratio is loaded unconditionally, whereas initMediator loads it only when
			// the ratio option is visible.
			this.ratioEdit.setValue(pointSpecificationHelper.getRatio());
			this.projectionOptions.setVisible(pointSpecificationHelper.isProjectionOptionVisible());
			com.renvonix.parametrics.IDoubleParameter[] coord = pointSpecificationHelper.getCoordinates();
			this.setCoordinateFields(coord);
			// An offset-point holder switches the captions to offset wording; any other holder
			// uses value wording.
			if (pointSpecificationHelper.getGeometryInfoHolder() is OffsetPointInfoHolder)
			{
				this.xLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("VALREVO_OFFSET_1"));
				this.yLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_Y_OFFSET_1"));
				this.zLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_Z_OFFSET"));
			}
			else
			{
				this.xLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("VALREVO_VALUE"));
				this.yLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_Y_VALUE"));
				this.zLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_Z_VALUE"));
			}
		}
		
		private void initMediator()
		{
			// The mediator comes from the editor's context, not from the page, so it is shared
			// with that context.
			com.renvonix.design.client.PointSpecificationMediator pointSpecificationHelper = this . getDesignEditor ( ) . getContext ( ) . getPointSpecificationMediator ( );
			this.initMediator(pointSpecificationHelper);
			pointSpecificationHelper.setCurrentInterestArea(com.renvonix.design.client.GeometrySpecificationMediator.ENTITY_LIST);
			// Only an unnamed point gets a default name, built by getIndexedName from the
			// localized point word; an existing name is kept.
			if (pointSpecificationHelper.getName() == null)
			{
				pointSpecificationHelper.setName(pointSpecificationHelper.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_POINT")));
			}
			com.renvonix.parametrics.IDoubleParameter[] coord = pointSpecificationHelper.getCoordinates();
			this.setCoordinateFields(coord);
			if (pointSpecificationHelper.isRatioOptionVisible())
			{
				this.ratioEdit.setValue(pointSpecificationHelper.getRatio());
			}
			// The ratio shows three decimals; resetFormat follows setPrecision.
			this.ratioEdit.setPrecision(3);
			this.ratioEdit.resetFormat();
		}
		
		private void initUIScheme()
		{
			// Each edit is paired with its caption label, the same labels that populateDialog
			// retitles.
			this.xValue.setCaptionLabel(this.xLabel);
			this.yValue.setCaptionLabel(this.yLabel);
			this.zValue.setCaptionLabel(this.zLabel);
			this.ratioEdit.setCaptionLabel(this.ratioLabel);
		}
		
		/// <summary>
		/// Sends a complete triple even when only one field changed. For example, with x 2 and z 0,
		/// typing 5 into y sends [2, 5, 0].
		/// </summary>
		private void onCoordinatesChanged(object sender, Event flags)
		{
			com.renvonix.design.client.PointSpecificationMediator pointSpecificationHelper = (com.renvonix.design.client.PointSpecificationMediator) this . getMediator ( );
			double[] value = new double[3];
			value[0] = this.xValue.getDoubleValue();
			value[1] = this.yValue.getDoubleValue();
			value[2] = this.zValue.getDoubleValue();
			pointSpecificationHelper.setCoordinates(value);
		}
		
		private void onUVOffsetChanged(object sender, Event flags)
		{
			com.renvonix.design.client.PointSpecificationMediator pointSpecificationHelper = (com.renvonix.design.client.PointSpecificationMediator) this . getMediator ( );
			// u and v take the first two slots and the third is fixed at 0.0, whatever zValue
			// holds. For example, u 3 and v 4 send [3, 4, 0].
			double[] value = new double[3];
			value[0] = this.projectionOptions.uValue.getDoubleValue();
			value[1] = this.projectionOptions.vValue.getDoubleValue();
			value[2] = 0.0;
			pointSpecificationHelper.setCoordinates(value);
		}
		
		/// <summary>
		/// The ratio is passed through exactly as edited.
		/// </summary>
		private void onRatioChanged(object sender, Event flags)
		{
			((com.renvonix.design.client.PointSpecificationMediator) this . getMediator ( )).setRatio(this.ratioEdit.getDoubleValue());
		}
		
		/// <summary>
		/// Handlers are bound by method-name strings, so renaming onCoordinatesChanged,
		/// onUVOffsetChanged or onRatioChanged also means updating these strings.
		/// </summary>
		private void initForm()
		{
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_INSERT_POINT"));
			this.coordinateOptions.setControlID("coordinateOptions");
			// The three option panels all sit at (8, 16) in optionsHolder and overlap;
			// populateDialog's visibility flags decide which one shows.
			this.coordinateOptions.setLocation(new Point(8, 16));
			this.coordinateOptions.setSize(new Point(172, 80));
			this.coordinateOptions.setTabIndex(1);
			this.coordinateOptions.setText("panel1");
			this.ratioOptions.setControlID("ratioOptions");
			this.ratioOptions.setLocation(new Point(8, 16));
			this.ratioOptions.setSize(new Point(175, 76));
			this.ratioOptions.setTabIndex(2);
			this.ratioOptions.setText("panel1");
			this.projectionOptions.setLocation(new Point(8, 16));
			this.projectionOptions.setSize(new Point(175, 76));
			this.projectionOptions.setTabIndex(3);
			this.projectionOptions.setText("panel1");
			// u and v share one handler, so either change sends both values.
			this.projectionOptions.uValue.addOnValueChanged(new EventHandler(this, "onUVOffsetChanged"));
			this.projectionOptions.vValue.addOnValueChanged(new EventHandler(this, "onUVOffsetChanged"));
			this.xLabel.setControlID("xLabel");
			this.xLabel.setLocation(new Point(1, 6));
			this.xLabel.setSize(new Point(50, 16));
			this.xLabel.setTabIndex(0);
			this.xLabel.setTabStop(false);
			this.xLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);
			this.xValue.setControlID("xValue");
			this.xValue.setLocation(new Point(57, 4));
			this.xValue.setSize(new Point(112, 20));
			this.xValue.setTabIndex(1);
			this.xValue.addOnValueChanged(new EventHandler(this, "onCoordinatesChanged"));
			this.yLabel.setControlID("yLabel");
			this.yLabel.setLocation(new Point(1, 32));
			this.yLabel.setSize(new Point(50, 16));
			this.yLabel.setTabIndex(2);
			this.yLabel.setTabStop(false);
			this.yLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);
			this.yValue.setControlID("yValue");
			this.yValue.setLocation(new Point(57, 30));
			this.yValue.setSize(new Point(112, 20));
			this.yValue.setTabIndex(3);
			this.yValue.addOnValueChanged(new EventHandler(this, "onCoordinatesChanged"));
			this.zLabel.setControlID("zLabel");
			this.zLabel.setLocation(new Point(1, 58));
			this.zLabel.setSize(new Point(50, 16));
			this.zLabel.setTabIndex(4);
			this.zLabel.setTabStop(false);
			this.zLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);
			this.zValue.setControlID("zValue");
			this.zValue.setLocation(new Point(57, 56));
			this.zValue.setSize(new Point(112, 20));
			this.zValue.setTabIndex(5);
			this.zValue.addOnValueChanged(new EventHandler(this, "onCoordinatesChanged"));
			this.ratioLabel.setControlID("ratioLabel");
			this.ratioLabel.setLocation(new Point(5, 18));
			this.ratioLabel.setSize(new Point(40, 16));
			this.ratioLabel.setTabIndex(0);
			this.ratioLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_RATIO"));
			this.ratioLabel.setTabStop(false);
			this.ratioLabel.setTextAlign(ContentAlignment.MIDDLE_CENTER);
			this.ratioEdit.setControlID("ratioEdit");
			this.ratioEdit.setLocation(new Point(57, 16));
			this.ratioEdit.setSize(new Point(82, 20));
			this.ratioEdit.setTabIndex(1);
			// Each spinner step changes the ratio by 0.05.
			this.ratioEdit.setSpinnerIncrement(0.05);
			this.ratioEdit.addOnValueChanged(new EventHandler(this, "onRatioChanged"));
			// entityGroup and optionsHolder are inherited from the base page; the option panels go
			// inside optionsHolder.
			this . setNewControls ( new Control [ ] {this.entityGroup, this.optionsHolder} );
			this.optionsHolder.add(this.coordinateOptions);
			this.optionsHolder.add(this.ratioOptions);
			this.optionsHolder.add(this.projectionOptions);
			// Labels and edits are nested in coordinateOptions, so hiding that panel hides all
			// six.
			this.coordinateOptions.setNewControls(new Control [ ] {this.xLabel, this.yLabel, this.zLabel, this.xValue, this.yValue, this.zValue} );
			this . ratioOptions . setNewControls ( new Control [ ] {this.ratioEdit, this.ratioLabel} );
		}
	}

	public sealed class PrecisePlacementListener : PreviewTopologyListener
	{
	

		/// <summary>
		/// Placement mediator whose interest area drives onObserve; onDeactivate also removes an
		/// observer from it.
		/// </summary>
		private  com.renvonix.design.client.PrecisePlacementMediator mediator;
		private  com.renvonix.utils.MediatorObserver helper;
		/// <summary>
		/// Viewer selection filter captured in onActivate and restored in onDeactivate, so changes
		/// made in onObserve do not outlast the listener.
		/// </summary>
		private int lastSelectionFilter;
		
		/// <summary>
		/// Takes the placement mediator from the viewer's context and passes it to the private
		/// constructor.
		/// </summary>
		public PrecisePlacementListener(com.renvonix.design.ui.DesignSceneViewer viewer) : this(viewer, viewer.getContext().getPlacementMediator())
		{
		}
		
		private PrecisePlacementListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.PrecisePlacementMediator mediator) : base(viewer, mediator, "ACTION_PrecisePlacementListener")
		{
			// The mediator field is set before activate() runs, so any override called during
			// activation sees it.
			this.mediator = mediator;
			this.activate();
		}
		
		/// <summary>
		/// The preview hooks are empty, so this listener draws nothing in the preview frame.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			// Saved after base activation and before any onObserve changes the filter.
			lastSelectionFilter = getViewer().getSelectionFilter();
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			// Restores the filter first, then detaches the observer, and only then runs base
			// deactivation.
			getViewer().setSelectionFilter(lastSelectionFilter);
			mediator.deleteObserver(helper);
			base.onDeactivate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onObserve()
		{
			// Part or subassembly selection sets filter 4 and allows multiple picks. Rotation-axis
			// selection sets filter 49408 and allows a single pick. Any other area only turns
			// multi-select off and leaves the current filter in place.
			if (mediator.getCurrentInterestArea() == com.renvonix.design.client.PrecisePlacementMediator.SELECT_PART_OR_SUBASSEMBLY)
			{
				getViewer().setSelectionFilter(4);
				setMultiSelecting(true);
			}
			else if (mediator.getCurrentInterestArea() == com.renvonix.design.client.PrecisePlacementMediator.SELECT_ROTATION_AXIS)
			{
				getViewer().setSelectionFilter(49408);
				setMultiSelecting(false);
			}
			else
			{
				setMultiSelecting(false);
			}
		}
	}
}
