/*
 * Runs an offset operation on the selected block primitives. A selection observer, attached in
 * onActivate and removed in onDeactivate, rebuilds a composite of figure copies from the selected
 * non-text primitives and marks the selection valid when it is non-empty. getOffsetFigure offsets
 * each figure of that composite and keeps the contours in offsets. commitPendingChanges then sends
 * offsets to the session, so getOffsetFigure must run before a commit. The distance is remembered
 * across activations in static fields and rescaled when the unit adjustment factor changes.
 */
#define INCLUDE_ALL

namespace com.renvonix.engineering.client
{
	using com.renvonix.constraint;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using java.util;
	public class BlockOffsetMediator : BlockDefinitionMediator
	{
	    /// <summary>
	    /// Shared by all instances, so the last committed distance carries into the next activation
	    /// of any offset mediator. Both start at 0, so before any commit onActivate yields a
	    /// distance of 0 while the adjustment factor is non-zero.
	    /// </summary>
	    private static double defaultDistance;
	    private static double lastModelAdjustmentFactor;
	    private bool isFlipped = false;
	    private double distance;
	    private int gapType = 2;
	    private bool isSelectionValid;
	    private bool validValues;
	    private BlockDefinitionContext context;
	    private Sequence offsets;
	    private CompositeFigureUV selectedFigures;
	    private SelectionObserver selectionObserver;
	    public BlockOffsetMediator(BlockDefinitionContext context) : base(context)
	    {
	        this.context = null;
	        offsets = null;
	        selectedFigures = null;
	        selectionObserver = new BlockOffsetMediator.OffsetSelectionObserver(this);
	        this.context = context;
	    }

	    /// <summary>
	    /// Needs both the selection flag set by the observer and validValues set by a caller. The
	    /// int is only an intermediate 0 or 1.
	    /// </summary>
	    public override bool canCommit()
	    {
	        int i;
	        if (!isSelectionValid || !getValidValues())
	        {
	            i = 0;
	        }
	        else
	        {
	            i = 1;
	        }
	        return i != 0;
	    }

	    public virtual double getDistance()
	    {
	        return distance;
	    }

	    public virtual bool getIsFlip()
	    {
	        return isFlipped;
	    }

	    /// <summary>
	    /// Returns null unless canCommit holds; when it is false, offsets keeps its earlier value.
	    /// Otherwise offsets is rebuilt from scratch, each figure being offset by the distance,
	    /// negated when flipped (5 becomes -5), using gapType. Contours are appended in order, and
	    /// a figure whose offset returns null adds nothing.
	    /// </summary>
	    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	    public virtual FigureUV getOffsetFigure()
	    {
	        FigureUV figureUV;
	        if (canCommit())
	        {
	            offsets = null;
	            if (selectedFigures != null)
	            {
	                Container container = null;
	                offsets = new Array();
	                IHelperXYZ helper = context.getEngineeringSession().getHelperXYZ();
	                ForwardIterator inputs = selectedFigures.getClosedAndOpenFigures().start();
	                while (!inputs.atEnd())
	                {
	                    FigureUV thisFigure = (FigureUV)inputs.@get();
	                    container = helper.offset(thisFigure, isFlipped ? -distance : distance, gapType);
	                    if (container != null)
	                    {
	                        ForwardIterator contoursInputs = container.start();
	                        while (!contoursInputs.atEnd())
	                        {
	                            offsets.@add(contoursInputs.@get());
	                            contoursInputs.advance();
	                        }
	                    }
	                    inputs.advance();
	                }
	            }
	            if (offsets != null)
	            {
	                figureUV = new CompositeFigureUV(offsets);
	                return figureUV;
	            }
	        }
	        figureUV = null;
	        return figureUV;
	    }

	    /// <summary>
	    /// Drops ITextPrimitive entries and keeps the others in selection order.
	    /// </summary>
	    public virtual Sequence getFilteredSelectedPrimitives()
	    {
	        Sequence wholeSelection = getSelectedPrimitives();
	        Sequence filteredPrimitives = new Array();
	        Enumeration iter = wholeSelection.elements();
	        while (iter.hasMoreElements())
	        {
	            object thisPrimitive = iter.nextElement();
	            if (!(thisPrimitive is ITextPrimitive))
	            {
	                filteredPrimitives.@add(thisPrimitive);
	            }
	        }
	        return filteredPrimitives;
	    }

	    public virtual bool getValidValues()
	    {
	        return validValues;
	    }

	    /// <summary>
	    /// The distance and gap setters call noteChanges every time, while setFlip calls it only
	    /// when the value actually changes. setValidValues and setIsSelectionValid call no
	    /// notification.
	    /// </summary>
	    public virtual void setDistance(double distance)
	    {
	        this.distance = distance;
	        noteChanges();
	    }

	    public virtual void setValidValues(bool validValues)
	    {
	        this.validValues = validValues;
	    }

	    public virtual void setFlip(bool isFlipped)
	    {
	        if (this.isFlipped != isFlipped)
	        {
	            this.isFlipped = isFlipped;
	            noteChanges();
	        }
	    }

	    public virtual void setIsSelectionValid(bool isSelectionValid)
	    {
	        this.isSelectionValid = isSelectionValid;
	    }

	    public virtual void setGapType(int gapType)
	    {
	        this.gapType = gapType;
	        noteChanges();
	    }

	    public virtual int getGapType()
	    {
	        return gapType;
	    }

	    /// <summary>
	    /// Stores the distance in a factor-independent form, defaultDistance = P·distance/adj, and
	    /// records adj. It then sends the offsets from the last getOffsetFigure call and clears the
	    /// flip.
	    /// </summary>
	    [JavaFlags(4)]
	    public override void commitPendingChanges()
	    {
	        lastModelAdjustmentFactor = getModelUnitAdjustmentFactor();
	        defaultDistance = getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor() * distance / getModelUnitAdjustmentFactor();
	        EntityHeaderProperties header = new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
	        IBlockDefinitionSessionReplicated session = getContext().getSession();
	        session.addOffset(offsets, header);
	        isFlipped = false;
	    }

	    /// <summary>
	    /// Rescales defaultDistance by the old adjustment factor over the new one, then converts it
	    /// back, so with P unchanged the committed distance returns unchanged. Example: committing
	    /// 10 with P 1 and adj 2 stores 5. Activating with adj 4 gives 5·2/4 = 2.5, and then
	    /// distance 4·2.5/1 = 10.
	    /// </summary>
	    [JavaFlags(4)]
	    public override void onActivate()
	    {
	        defaultDistance = defaultDistance * lastModelAdjustmentFactor / getModelUnitAdjustmentFactor();
	        lastModelAdjustmentFactor = getModelUnitAdjustmentFactor();
	        base.onActivate();
	        distance = getModelUnitAdjustmentFactor() * defaultDistance / getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor();
	        Selection selection = getContext().getPrimitiveSelection();
	        // The observer is attached, reset and invoked once directly, so the selection state
	        // reflects the current selection before any change event arrives.
	        selection.addObserver(selectionObserver);
	        selectionObserver.reset(selection);
	        selectionObserver.updateSelectionObserver(selection, null);
	    }

	    [JavaFlags(4)]
	    public override void onDeactivate()
	    {
	        getContext().removeCurrentSelectionObserver(selectionObserver);
	        isFlipped = false;
	        if (offsets != null)
	        {
	            offsets = null;
	        }
	        base.onDeactivate();
	    }

	    /// <summary>
	    /// Collects copy() of each primitive's figure in order; each element must be an
	    /// IBlockPrimitive or the cast throws.
	    /// </summary>
	    private Sequence getCats(Sequence parentPrimitives)
	    {
	        Sequence returnSequence = new Array();
	        ForwardIterator inputs = parentPrimitives.start();
	        while (!inputs.atEnd())
	        {
	            IBlockPrimitive thisPrimitive = (IBlockPrimitive)inputs.@get();
	            FigureUV thisFigure = thisPrimitive.getFigure().copy();
	            returnSequence.@add(thisFigure);
	            inputs.advance();
	        }
	        return returnSequence;
	    }

	    [JavaFlags(32)]
	    [InnerAttribute]
	    public class OffsetSelectionObserver : SelectionObserver
	    {
	        [JavaFlags(32770)]
	        private BlockOffsetMediator mediator;
	        public override void updateSelectionObserver(Selection selection, object argument)
	        {
	            // XOR with true negates isEmpty, so the selection is valid exactly when at least
	            // one non-text primitive is selected. Both fields are updated before noteChanges
	            // is called.
	            bool negate = true;
	            Sequence newSelection = mediator.getFilteredSelectedPrimitives();
	            mediator.selectedFigures = new CompositeFigureUV(mediator.getCats(newSelection));
	            mediator.isSelectionValid = newSelection.isEmpty() ^ negate;
	            mediator.noteChanges(selection);
	        }

	        public OffsetSelectionObserver(BlockOffsetMediator mediator)
	        {
	            this.mediator = mediator;
	            if (mediator == null)
	            {
	                ObjectImpl.getClass(mediator);
	            }
	        }
	    }
	}
}
