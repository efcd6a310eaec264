namespace com.renvonix.engineering.client
{
using System;

	/// <summary>
	/// Create chamfers between two line primitives within an operation
	/// </summary>
	/// <version>$Revision$</version>
	public class Chamfer2DMediator : BlockIntersectionMediator
	{
		/// <summary>
		/// Static variable for the last distance set
		/// </summary>
		private static double defaultDistance;

		/// <summary>
		/// Static variable for the latest default distance adjustment
		/// </summary>
		private static double lastModelAdjustmentFactor;

		/// <summary>
		/// Distance for an chamfer
		/// </summary>
		private double distance;

		/// <summary>
		/// collection of intersection points
		/// </summary>
		private com.fenvovio.jgl.Sequence intersections;

		/// <summary>
		/// first primitive of the chamfer
		/// </summary>
		private IBlockPrimitive firstPrimitive;

		/// <summary>
		/// second primitive of the chamfer
		/// </summary>
		private IBlockPrimitive secondPrimitive;

		/// <summary>
		/// a pair of any primitive and its associated helper point
		/// </summary>
		private com.fenvovio.jgl.HashMap helperPointMap;

		/// <summary>
		/// first primitive's helper point
		/// </summary>
		private com.renvonix.geometry.PointUV firstHelperPoint;

		/// <summary>
		/// second primitive's helper point
		/// </summary>
		private com.renvonix.geometry.PointUV secondHelperPoint;

		/// <summary>
		/// observer of the selection list
		/// </summary>
		private com.renvonix.utils.SelectionObserver selectionObserver;

		/// <summary>
		/// Instantiate a Chamfer2DMediator.
		/// </summary>
		/// <param name="context">
		/// Context within which the mediator works.
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Chamfer2DMediator(BlockDefinitionContext context) : base(context)
		{
			intersections = new com.fenvovio.jgl.Array();
		}

		/// <summary>
		/// true if both the first and second primitives are valid
		/// </summary>
		/// <returns>
		/// true if the chamfer can be committed
		/// </returns>
		public override bool canCommit()
		{
			// Each condition matches a field that the selection observer sets; helper points are
			// only copied in once an intersection has been found, so a non-empty intersection list
			// alone is not enough to commit.
			return !(firstPrimitive == null || secondPrimitive == null || intersections.size() <= 0 || firstHelperPoint == null || secondHelperPoint == null || !isDistanceValid());
		}

		/// <summary>
		/// Commit the current values. Use it to force a commit if values
		/// have been changed but no commitPendingChanges() has been called
		/// (by switching mediator, for example).
		/// </summary>
		public virtual void commitChamfer()
		{
			commitPendingChanges();
		}

		/// <summary>
		/// getChamferPrimitives
		/// </summary>
		/// <returns>
		/// sequence holding the first and second primitives that are set
		/// </returns>
		public virtual com.fenvovio.jgl.Sequence getChamferPrimitives()
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			
			if(firstPrimitive != null)
			{
                sequence.add(firstPrimitive);
			}
			
			if(secondPrimitive != null)
			{
                sequence.add(secondPrimitive);
			}
			return sequence;
		}

		/// <summary>
		/// Getter method for distance
		/// </summary>
		/// <returns>
		/// distance for the chamfer
		/// </returns>
		public virtual double getDistance()
		{
			return distance;
		}

		/// <summary>
		/// Returns true if setDistance would set a valid distance, false otherwise.
		/// </summary>
		/// <returns>
		/// true if distance is valid
		/// </returns>
		public virtual bool isDistanceValid()
		{
			com.renvonix.geometry.LineUV f = (com.renvonix.geometry.LineUV)firstPrimitive.getFigure();
			com.renvonix.geometry.LineUV s = (com.renvonix.geometry.LineUV)secondPrimitive.getFigure();
			
			// Both bounds are strict, so a distance of zero or one equal to either line's full
			// length is rejected. This casts both figures to LineUV and reads both primitives, so
			// it must only run once both primitives are set to line primitives.
			return (distance < f.getLength() && distance < s.getLength() && distance > 0.0);
		} // end - isDistanceValid

		/// <summary>
		/// Setter method for distance
		/// </summary>
		/// <param name="distance">
		/// used for a chamfer
		/// </param>
		public virtual void setDistance(double distance)
		{
			// Negative input is clamped to zero, and so is NaN, because any comparison with NaN is
			// false; the stored value is then rejected by isDistanceValid until a positive value
			// is set.
			this.distance = !(distance >= 0) ? 0 : distance;
			noteChanges();
		}

		/// <summary>
		/// Mediator logic, more specificially logic performed immediately following
		/// whatever actions triggered the commit
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitPendingChanges()
		{
			// The factor is recorded with the default so that onActivate can rescale the stored
			// default if the model unit factor changes before the next activation.
			lastModelAdjustmentFactor = getModelUnitAdjustmentFactor();
			// The default is stored in display units, not model units. For example, with a
			// conversion factor of 10, a distance of 2 and an adjustment factor of 1, the default
			// becomes 20.
			defaultDistance = getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor() * distance / getModelUnitAdjustmentFactor();
			EntityHeaderProperties newProperties = new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null);
            getContext().getSession().addChamfer(firstPrimitive, secondPrimitive, intersections, firstHelperPoint, secondHelperPoint, distance, newProperties);
			// UPDATE is set before SELECT_PRIMITIVE, so the tool ends up back in primitive
			// selection, ready for the next chamfer.
			setCurrentInterestArea(BlockDefinitionMediator.UPDATE);
			setCurrentInterestArea(BlockDefinitionMediator.SELECT_PRIMITIVE);
			// Clearing the selection notifies the observer, which then recomputes the primitives
			// from an empty selection.
			getContext().clearSelection();
			noteChanges();
		}

		/// <summary>
		/// User-hook, performed when this Mediator is activated
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			// This rescales the saved default from the unit factor in force at the last commit to
			// the current one. For example, a default of 20 with a last factor of 1 and a current
			// factor of 2 gives 10.
			defaultDistance = defaultDistance * lastModelAdjustmentFactor / getModelUnitAdjustmentFactor();
			lastModelAdjustmentFactor = getModelUnitAdjustmentFactor();
			base.onActivate();
			helperPointMap = new com.fenvovio.jgl.HashMap();
			// This reverses the conversion in commitPendingChanges, so a committed distance comes
			// back unchanged as long as neither factor has changed since.
			distance = getModelUnitAdjustmentFactor() * defaultDistance / getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor();
			selectionObserver = new ChamferSelectionObserver(this);
			com.renvonix.utils.Selection primitiveSelection = getContext().getPrimitiveSelection();
            primitiveSelection.addObserver(selectionObserver);
			// Reset makes the observer process the selection that already exists, so primitives
			// picked before activation are taken into account.
			selectionObserver.reset(primitiveSelection);
		}

		/// <summary>
		/// User-hook, performed when this Mediator is deactivated
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			base.onDeactivate();
            getContext().getPrimitiveSelection().deleteObserver(selectionObserver);
			// Clearing these makes canCommit false until a new selection fills them again. The
			// intersections list is left as it is.
			firstPrimitive = null;
			secondPrimitive = null;
			firstHelperPoint = null;
			secondHelperPoint = null;
		}

		/// <summary>
		/// build all intersections between the two blocks
		/// </summary>
		/// <param name="source">
		/// first block part of selection
		/// </param>
		/// <param name="target">
		/// second block part of selection
		/// </param>
		private void buildIntersections(IBlockPrimitive source, IBlockPrimitive target)
		{
            intersections.clear();
			
			// Only two distinct figures are intersected, so selecting the same line twice leaves
			// the list empty.
			if (! (source.getFigure()).Equals(target.getFigure()))
			{
				
				setTarget(source, target);
				
				// This searches for intersections of the lines extended, so two lines whose corner
				// lies beyond their ends can still be chamfered.
				com.fenvovio.jgl.Sequence found = findExtendedIntersectionPoints().getIntersections();
				if (found != null)
				{
					// The found sequence replaces the field instead of being copied. If none is
					// found, the list cleared above stays empty.
					intersections = found;
				}
			}
		}

		/// <summary>
		/// validate the two blocks to chamfer
		/// </summary>
		/// <param name="primitive">
		/// block to check
		/// </param>
		/// <returns>
		/// true if the selected primitive is valid, false otherwise
		/// </returns>
		private bool isValidSelection(IBlockPrimitive primitive)
		{
			com.fenvovio.jgl.Sequence p = getContext().getDefinition().getGuidePrimitives();
			
			// This rejects null, driven primitives, guide primitives and any figure that is not a
			// line; isDistanceValid relies on that last rule when it casts to LineUV.
			return !(primitive == null || primitive.isDriven() || p.contains(primitive) || !(primitive.getFigure() is com.renvonix.geometry.LineUV));
		}

		/// <summary>
		/// Update the helper points for the given sequence of primitives.
		/// </summary>
		/// <param name="chamferPrimitives">
		/// sequence of primitives from which to update
		/// </param>
		private void updateHelperPoints(com.fenvovio.jgl.Sequence chamferPrimitives)
		{
			
			// 1. Add helper points for primitives that have none yet.
			com.fenvovio.jgl.ForwardIterator it = chamferPrimitives.start();
			while(!it.atEnd())
			{
				IBlockPrimitive primitive = (IBlockPrimitive)it.nextElement();
				
				// A helper point that is already in the map is kept, so the first point recorded
				// for a primitive survives later selection changes.
				if(primitive != null && helperPointMap.get(primitive) == null)
				{
					com.renvonix.geometry.PointUV helperPoint = getContext().getHelperPoint(primitive);
					
					if(helperPoint != null)
					{
						// only add it if it is a valid one
						helperPointMap.add(primitive, helperPoint);
					}
				}
			}
			
			// 2. Remove all primitives that are not selected
			com.fenvovio.jgl.HashMapIterator checkNotSelectedPoints = helperPointMap.begin();
			while(!checkNotSelectedPoints.atEnd())
			{
				IBlockPrimitive prim = (IBlockPrimitive) checkNotSelectedPoints.key();
				
				if (!chamferPrimitives.contains(prim))
				{
					// This removes entries from the map while iterating over it; the iterator
					// advances after the removal.
					helperPointMap.remove(prim);
				}
				checkNotSelectedPoints.advance();
			}
		}

		/// <summary>
		/// Update the chamfer primitives and helper points with the current
		/// primitive selection.
		/// </summary>
		/// <param name="selectedPrimitives">
		/// The list of selected primitives.
		/// </param>
		private void updatePrimitives(com.fenvovio.jgl.Sequence selectedPrimitives)
		{
			Chamfer2DMediator self = this;
			
			// 1. Assign the first two selected primitives that are valid chamfering choices.
			int size = selectedPrimitives.size();
			
			// With two or fewer items, the slots follow selection order exactly, and any invalid
			// item leaves its slot null rather than being replaced.
			if(size <= 2)
			{
				// quick approach is fine, less then 3 choices available
				firstPrimitive = (size >= 1 ? (IBlockPrimitive) selectedPrimitives.at(0) : null);
				secondPrimitive = (size >= 2 ? (IBlockPrimitive) selectedPrimitives.at(1) : null);
				
				if(!self.isValidSelection(firstPrimitive))
				{
					firstPrimitive = null;
				}
				
				if(!self.isValidSelection(secondPrimitive))
				{
					secondPrimitive = null;
				}
			}
			
			else
			{
				// more then 2 primitives selected, need to iterate for valid selections
				if(getChamferPrimitives().size() < 2)
				{
					com.fenvovio.jgl.ForwardIterator it = selectedPrimitives.start();
					while(!it.atEnd())
					{
						IBlockPrimitive selection = (IBlockPrimitive)it.nextElement();
						if(self.isValidSelection(selection))
						{
							// primitive is valid, if firstPrimitive == null then assign it there
							// if secondPrmitive == null then assign it there
							if((firstPrimitive == null) && !(selection.Equals(secondPrimitive)))
							{
								firstPrimitive = selection;
							}
							
							else if((secondPrimitive == null) && !(selection.Equals(firstPrimitive)))
							{
								secondPrimitive = selection;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Private inner class for listening to selection changes.
		/// This class is used instead of instantiating the
		/// SelectionObserver directly to avoid sync method use.
		/// </summary>
		/// <version>
		/// $Revision$
		/// </version>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ChamferSelectionObserver : com.renvonix.utils.SelectionObserver
		{
			/// <summary>
			/// handle the changes of the selection
			/// </summary>
			/// <param name="selection">
			/// hash map of primitive selections
			/// </param>
			/// <param name="argument">
			/// represents the replacement arguement
			/// </param>
			public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, object argument)
			{
				// The order matters: helper points are pruned against the primitives chosen in
				// this pass, and intersections are built from them.
				mediator.updatePrimitives(mediator.getSelectedPrimitives());
				mediator.updateHelperPoints(mediator.getChamferPrimitives());
				
				// ok, now check the two blocks for positive intersections
				if((mediator.firstPrimitive != null) && (mediator.secondPrimitive != null))
				{
					// ok, now build up intersections valid for the selected blocks
					mediator.buildIntersections(mediator.firstPrimitive, mediator.secondPrimitive);
					
					// if there is an intersection, set the helper points for the first and
					// second primitives exactly
					if(mediator.intersections.size() > 0)
					{
						// Helper points are only copied once an intersection exists. Otherwise the
						// previous values remain, and canCommit still fails on the empty
						// intersection list.
						mediator.firstHelperPoint = (com.renvonix.geometry.PointUV) mediator.helperPointMap.get(mediator.firstPrimitive);
						mediator.secondHelperPoint = (com.renvonix.geometry.PointUV) mediator.helperPointMap.get(mediator.secondPrimitive);
					}
				}

				// success, send along the notification
				mediator.noteChanges(selection);
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private Chamfer2DMediator mediator;
			public ChamferSelectionObserver(Chamfer2DMediator mediator)                   
			{
				this.mediator = mediator;
				
				if (mediator == null) 
				{ 
					// This call fails on a null mediator, so construction with a null mediator
					// does not succeed.
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator); 
				}
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
