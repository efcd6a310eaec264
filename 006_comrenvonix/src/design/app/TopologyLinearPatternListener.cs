using System;

using com.renvonix.ui.directX;
using com.renvonix.ui;

using com.renvonix.geometry;
using com.renvonix.topology;

using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.design.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Boolean = System.Boolean;
using com.renvonix.design.client;


namespace com.renvonix.design.app
{
	/// <summary> 
	/// Event listener which is activated to create a new linear pattern
	/// </summary>
	public sealed class TopologyLinearPatternListener : PreviewTopologyListener
	{
		private MediatorObserver helper = null;

		/// <summary>
		/// Adapter to the overlapped image
		/// </summary>
		private FrameAdapter featureFrame = null;
		private TopologyLinearPatternMediator mediator;
		private int lastSelectionFilter;

		/// <summary>
		/// Builds a new listener for topology linear pattern creation
		/// </summary>	
		/// <param name="viewer">The viewer of this listener</param>
		public TopologyLinearPatternListener(DesignSceneViewer viewer)
			:this(viewer,viewer.getContext().getTopologyLinearPatternMediator()) {}

		/// <summary>
		/// Builds a new listener for topology linear pattern creation
		/// </summary>	
		/// <param name="viewer">The viewer of this listener</param>
		/// <param name="mediator">The pattern mediator</param>
		private TopologyLinearPatternListener(DesignSceneViewer viewer, TopologyLinearPatternMediator mediator)
			:base(viewer,mediator,"ACTION_LinearPatternListener") {
			// The mediator must be assigned before activate(), since activation can trigger
			// preview callbacks that read it.
			this.mediator=mediator;
			activate();
		}

		/// <summary>
		/// Erases the preview
		/// </summary>
		/// <param name="previewBaseFrame">The base preview frame
		/// for preview rendering</param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void erasePreview(FrameAdapter previewBaseFrame) {
			
			if(featureFrame!=null) {

				// The child count is read once and index 0 is always taken, because remove()
				// shifts the remaining children down. The loop runs count times, which empties the
				// frame.
				for (int i=featureFrame.countChildren();i>0;i--) {					
					com.renvonix.ui.directX.FrameAdapter frameAdapter = featureFrame.getChild(0);					
					if(frameAdapter!=null) {
						frameAdapter.removeAllVisuals();
						frameAdapter.remove();
					}
				}
			}
		}

		/// <summary>
		/// Initializes the preview base frame
		/// </summary>
		/// <param name="previewBaseFrame">The base preview frame</param>
		 [com.ms.vjsharp.cor.JavaFlags(4)]
		 public override void initPreview(FrameAdapter previewBaseFrame) {
			 
			 // Copies are built under this child frame, so erasePreview can remove them without
			 // touching the base frame.
			 featureFrame=previewBaseFrame.newChild();
			 featureFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
			 
		 }		
		

		/// <summary>
		/// Gets the extents of the mover
		/// </summary>
		/// <returns>The extents of the transformation applied to the preview frame</returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override ExtentXYZ getPreviewExtents() {
			
			int noOfRows = mediator.getFirstPatternNo().getInteger().intValue();
			int noOfColumn = mediator.getSecondPatternNo().getInteger().intValue();
			double spacing1 = mediator.getFirstSpacing().getDouble().doubleValue();
			double spacing2 = mediator.getSecondSpacing().getDouble().doubleValue();
			// The extents reach the full count times the spacing in each direction, which bounds
			// every copy. The reverse flags flip each direction as in updatePreview.
			VectorXYZ firstVector = getVector(mediator.getFirstDirection(),noOfRows*spacing1);
			firstVector = mediator.isReverse1()?firstVector.negate():firstVector;
			VectorXYZ secondVector = getVector(mediator.getSecondDirection(),noOfColumn*spacing2);
			secondVector = mediator.isReverse2()?secondVector.negate():secondVector;
			
			ExtentXYZ originalExtents = mediator.getFeatureExtents();
			Sequence edges = mediator.getBumpEdges();

			// The original, the two end positions and the combined corner are merged. The design transform is
			// applied last, turning the design-local box into scene space.
			ExtentXYZ newExtent1 = TransformXYZ.newTranslation(firstVector).transform(originalExtents);
			ExtentXYZ unionExtent = originalExtents.add(newExtent1);
			ExtentXYZ newExtent2 = TransformXYZ.newTranslation(secondVector).transform(originalExtents);
			unionExtent = unionExtent.add(newExtent2);			
			ExtentXYZ newExtent3 = TransformXYZ.newTranslation(firstVector.add(secondVector).asPoint()).transform(originalExtents);
			unionExtent = unionExtent.add(newExtent3);
			
			TransformXYZ designTransform = getDesign().getTransform();

			ExtentXYZ extents = designTransform.transform(unionExtent);

			return extents;
		}
		
		/// <summary>
		/// Updates the drag location for this mover
		/// </summary>
		/// <param name="currentX">The x coordinate</param>
		/// <param name="currentY">The y coordinate</param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateDragLocation(int currentX, int currentY) {			
		}

		/// <summary>
		/// Called when the listener is activated
		/// </summary>
		 [com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate() {

			// The filter in force before this listener is saved so that onDeactivate can restore
			// it. updatePreview overwrites it on each update.
			lastSelectionFilter = getViewer().getSelectionFilter();
			base.onActivate();			
		}

		/// <summary>
		/// Called when the listener is deactivated
		/// </summary>
		 [com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate() {

			getViewer().setSelectionFilter(lastSelectionFilter);
			base.onDeactivate();			
		}		
						
		/// <summary>
		/// Updates this preview
		/// </summary>
		/// <param name="previewBaseFrame">The base preview frame
		/// for preview rendering</param>
		 [com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updatePreview(FrameAdapter previewBaseFrame) {

			// Old copies are always cleared first, so a change in count or spacing never leaves
			// stale frames behind.
			erasePreview(previewBaseFrame);

			// The interest area is compared by reference against the mediator constants. Only the
			// NO_CROSS_FACES step allows selecting more than one item.
			if (mediator.getCurrentInterestArea() == TopologyPatternMediator.NO_CROSS_FACES) {
				getViewer().setSelectionFilter(0x20);
				//set the multiselect mode to true
				setMultiSelecting(true);
			} else if (mediator.getCurrentInterestArea() == TopologyPatternMediator.SEED_FACE) {
				getViewer().setSelectionFilter(0x20);
				//set the multiselect mode to false
				setMultiSelecting(false);
			} else {
				getViewer().setSelectionFilter(0xc100);
				//set the multiselect mode to false
				setMultiSelecting(false);
			}
			// Copies are only built once the mediator can commit. Otherwise the preview stays
			// empty after the erase.
			if (mediator.canCommit()) {
				Sequence edges = mediator.getBumpEdges();
				
				VectorXYZ offset1 = getVector(mediator.getFirstDirection(),mediator.getFirstSpacing().getDouble().doubleValue());
				// The reverse flags flip the step direction, so every copy in that direction falls
				// on the opposite side.
				offset1 = mediator.isReverse1()?offset1.negate():offset1;
				VectorXYZ offset2 = getVector(mediator.getSecondDirection(),mediator.getSecondSpacing().getDouble().doubleValue());
				offset2 = mediator.isReverse2()?offset2.negate():offset2;

				int noOfRows = mediator.getFirstPatternNo().getInteger().intValue();
				int noOfColumn = mediator.getSecondPatternNo().getInteger().intValue();

				// Visuals are looked up once and shared by every copy's frame. Edges with no
				// visual on the preview canvas are dropped rather than stored as null.
				Sequence visuals=new com.fenvovio.jgl.Array();
				for (ForwardIterator i = edges.start();!i.atEnd();i.advance())
				{
					com.renvonix.ui.directX.IVisualAdapter visual = getPreviewCanvas().findVisualForObject(TimeStampedTopology.newInstance(i.get()));
					if (visual != null) {
						visuals.add(visual);
					}
				}
				
				TransformXYZ designTransform = getDesign().getTransform();
				
				for (int j=0;j<noOfRows;j++)
				{
					for (int k=0;k<noOfColumn;k++)
					{
						// The cell at j=0, k=0 is the original feature itself, so it gets no copy.
						// For example, 3 rows by 2 columns gives 5 preview copies.
						if (j!=0 || k!=0 ) {

							FrameAdapter child = featureFrame.newChild();
							FrameAdapter adapter = child;
							ForwardIterator iter;
							{
								// The offset is computed in design-local space and then passed
								// through designTransform. For example, offset1=(10,0,0),
								// offset2=(0,5,0), j=2, k=1 gives a translation of (20,5,0) before
								// the design transform.
								TransformXYZ[] transforms 
									= new TransformXYZ[] {TransformXYZ.newTranslation(offset1.scale(j).add(offset2.scale(k)).asPoint()),designTransform};
								adapter.addTransformBefore(TransformXYZ.newConcatenation(transforms));
							}
							
							for (iter = visuals.start();!iter.atEnd();iter.advance())
							{
								child.addVisual((IVisualAdapter)iter.get());
							}						
						}					
					}					
				}										

				((DesignSceneBuilder)getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
			}
		}

		
		/// <summary>
		/// Computes the pattern vector
		/// </summary>
		/// <param name="instance">The mating instance</param>
		/// <param name="scale">The scale</param>
		/// <returns>The pattern vector</returns>
		private VectorXYZ getVector(MatingInstance instance,double scale)
		{
			AxisXYZ axis = null;
			if (instance is TopologyInstance) {
				ITopologyObject topology = ((TopologyInstance)instance).getTopology();
				if (topology is IGeometrySource && ((IGeometrySource)topology).hasSymmetryAxis()) {
					axis = ((IGeometrySource)topology).getSymmetryAxis();
				}
			}
			if (instance is AxisInstance) {
				axis = ((AxisInstance)instance).getAxis();
			}
			
			// The axis is first taken into world space by the member's transform, then back into
			// design-local space by the inverse design transform. This way the offsets combine
			// with designTransform in updatePreview and getPreviewExtents without applying it
			// twice.
			if (axis != null) {
				IDesignMember member = instance.getMember();
				if (member!=null)  {
					axis = member.getTransform().transform(axis);										
				}

				TransformXYZ designTransform = getDesign().getTransform();											
				axis = designTransform.invert().transform(axis);
			}
			
			// A missing axis yields a zero vector, so every copy in that direction lands on the
			// original and the extents stay unchanged.
			return axis!=null?axis.direction.normalize().scale(scale):new VectorXYZ(0,0,0);
		}
		
	}
}
