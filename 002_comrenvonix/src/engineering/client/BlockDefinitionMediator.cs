/*
 * Mediators for editing a block definition. The base class answers selection, session, validity
 * and unit-conversion queries by asking a BlockDefinitionContext on each call.
 * BlockIntersectionMediator adds geometry queries between two chosen primitives. A caller first
 * names the pair with setTarget. The find methods then read both primitives' figures and primary
 * reference figures, swap lines for reference axes and arcs for whole circles or ellipses as each
 * mode allows, and pass the pair to the CalculatorUV singleton. The location and minimum-distance
 * helpers rank points against a primitive's start or end.
 */
#define INCLUDE_ALL

namespace com.renvonix.engineering.client
{
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using java.util;
	/// <summary>
	/// Keeps the context given at construction, and the queries below read it afresh on every call.
	/// Their results therefore follow the context's current selection, definition and unit options
	/// rather than a snapshot.
	/// </summary>
	public abstract class BlockDefinitionMediator : Mediator
	{
	    public static readonly InterestArea SELECT_PRIMITIVE = new InterestArea("SelectPrimitive");
	    public static readonly InterestArea UPDATE = new InterestArea("Update");

	    private PointUV axisRoot = new PointUV(0.0, 0.0);
	    private PointUV axisEnd = new PointUV(0.0, -1.0);
	    private BlockDefinitionContext context;
	    /// <summary>
	    /// A null context reaches the base constructor as null instead of being dereferenced here.
	    /// </summary>
	    public BlockDefinitionMediator(BlockDefinitionContext context) : base(context == null ? null : context.getMediatorContext())
	    {
	        this.context = context;
	    }

	    /// <summary>
	    /// Commit is allowed only when isBlockValid holds, that is, when a definition exists and
	    /// has at least one display primitive.
	    /// </summary>
	    public override bool canCommit()
	    {
	        return isBlockValid();
	    }

	    public virtual void clearSelectedItems()
	    {
	        context.clearSelection();
	    }

	public double displayToModelDistanceUnits(double displayValue)
	    {
	        // Multiplies by the current display unit conversion factor.
	        // modelToDisplayDistanceUnits divides by the same factor, so the two undo each other:
	        // with a factor of 2, a display value of 3 gives 6, and 6 converts back to 3.
	        return displayValue * getContext().getUnitOptions().getCurrentDistanceFactory().getCurrentDisplayUnitConversionFactor();
	    }
	    // get and set methods
	    public virtual BlockDefinitionContext getContext()
	    {
	        return this.context;
	    }

	    public virtual CompositeFigureUV getFigureForSelectedPrimitives()
	    {
	        // Builds a fresh composite on each call from each selected primitive's figure, in
	        // selection order. An empty selection yields an empty composite. Every selected
	        // element is cast to IBlockPrimitive, so any other type throws InvalidCastException.
	        CompositeFigureUV tempFigure = new CompositeFigureUV();
	        ForwardIterator inputs = getContext().getSelectedPrimitives().start();
	        while (!inputs.atEnd())
	        {
	            tempFigure.addFigure(((IBlockPrimitive)inputs.nextElement()).getFigure());
	        }
	        return tempFigure;
	    }

	public double getModelUnitAdjustmentFactor()
	    {
	        // Product of the current model unit conversion factor and the default distance
	        // format's conversion factor. BlockOffsetMediator uses it to rescale the distance it
	        // remembers between activations.
	        return context.getUnitOptions().getCurrentDistanceFactory().getCurrentModelUnitConversionFactor() * context.getDefaultDistanceFormat().getConversionFactor();
	    }

	    public virtual IBlockDefinitionSession getSession()
	    {
	        return context.getSession();
	    }

	    public virtual Sequence getTaggedFieldDefinitions()
	    {

	        return context.getTaggedFieldSelection().getSelectedElements();
	    }

	    public virtual bool isBlockValid()
	    {
	        IBlockDefinition def = context.getDefinition();
	        // A missing definition, or one with zero display primitives, counts as invalid and
	        // blocks commit.
	        return (def != null && def.countDisplayPrimitives() > 0);
	    }

	public double modelToDisplayDistanceUnits(double modelValue)
	    {
	        return modelValue / context.getUnitOptions().getCurrentDistanceFactory().getCurrentDisplayUnitConversionFactor();
	    }

	    public virtual void selectAll(Container objects)
	    {
	        // A non-null empty container clears the selection. A null or non-empty container is
	        // handed to context.selectAll with true.
	        if (objects != null && objects.isEmpty())
	        {
	            context.clearSelection();
	        }
	        else
	        {
	            context.selectAll(objects, true);
	        }
	    }

	    public virtual Sequence getSelectedPrimitives()
	    {
	        return context.getSelectedPrimitives();
	    }
	}
}

namespace com.renvonix.engineering.client
{
    using System;
    using com.renvonix.constraint;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using java.util;

    /// <summary>
    /// Stores the source and target primitives set by setTarget. Each find method dereferences
    /// both, so setTarget must be called first. domainFinder classifies candidate points for the
    /// minimum-distance helpers.
    /// </summary>
    public abstract class BlockIntersectionMediator : BlockDefinitionMediator
    {
        private DomainFinder domainFinder;
        private IBlockPrimitive sourcePrimitive;
        private IBlockPrimitive targetPrimitive;

        [JavaFlags(0)]
        public BlockIntersectionMediator(BlockDefinitionContext context) : base(context)
        {
            domainFinder = new DomainFinder();
        }

        /// <summary>
        /// Intersects the two primitives as if extended. A line is replaced by its reference axis,
        /// and an arc by the full circle or ellipse of its reference figure. Returns null when a
        /// figure or reference that a branch needs is missing.
        /// </summary>
        [JavaFlags(4)]
        public virtual IntersectionHolderUV findExtendedIntersectionPoints()
        {
            IReferenceFigureUV referenceFigure = sourcePrimitive.getPrimaryReferenceFigure();
            IReferenceFigureUV referenceFigure1 = targetPrimitive.getPrimaryReferenceFigure();
            FigureUV theFigure = sourcePrimitive.getFigure();
            FigureUV theFigure1 = targetPrimitive.getFigure();
            IntersectionHolderUV returnIntersectionHolder_;
            // When exactly one side is a line, only that side is replaced by its axis; the other
            // figure, even an arc, is intersected as it stands. A line's primary reference must be
            // an IReferenceAxisUV, or the cast throws.
            if (theFigure is LineUV && !(theFigure1 is LineUV))
            {
                returnIntersectionHolder_ = referenceFigure == null || theFigure1 == null ? null : CalculatorUV.getSingleton().findIntersectionPoints(((IReferenceAxisUV) referenceFigure).getAxis(), theFigure1);
            }
            else if (!(theFigure is LineUV) && theFigure1 is LineUV)
            {
                returnIntersectionHolder_ = referenceFigure1 == null || theFigure == null ? null : CalculatorUV.getSingleton().findIntersectionPoints(theFigure, ((IReferenceAxisUV) referenceFigure1).getAxis());
            }
            else if (theFigure is LineUV && theFigure1 is LineUV && referenceFigure != null && referenceFigure1 != null)
            {
                returnIntersectionHolder_ = CalculatorUV.getSingleton().findIntersectionPoints(((IReferenceAxisUV) referenceFigure).getAxis(), ((IReferenceAxisUV) referenceFigure1).getAxis());
            }
            else
            {
                // An arc becomes a full circle or ellipse only when it has a reference figure;
                // otherwise the arc itself is used.
                if (theFigure is CircularArcUV)
                {
                    if (referenceFigure != null)
                    {
                        theFigure = ((IReferenceCircleUV) referenceFigure).getCircle();
                    }
                }
                else if (theFigure is EllipticalArcUV && referenceFigure != null)
                {
                    theFigure = ((IReferenceEllipseUV) referenceFigure).getEllipse();
                }
                if (theFigure1 is CircularArcUV)
                {
                    if (referenceFigure1 != null)
                    {
                        theFigure1 = ((IReferenceCircleUV) referenceFigure1).getCircle();
                    }
                }
                else if (theFigure1 is EllipticalArcUV && referenceFigure1 != null)
                {
                    theFigure1 = ((IReferenceEllipseUV) referenceFigure1).getEllipse();
                }
                returnIntersectionHolder_ = theFigure == null || theFigure1 == null ? null : CalculatorUV.getSingleton().findIntersectionPoints(theFigure, theFigure1);
            }
            return returnIntersectionHolder_;
        }

        /// <summary>
        /// With isExtension false, the two figures are intersected as they are. With true, only the
        /// source is extended: a line becomes its reference axis and an arc its reference circle or
        /// ellipse. The target is never extended.
        /// </summary>
        [JavaFlags(4)]
        public virtual IntersectionHolderUV findIntersectionPoints(bool isExtension)
        {
            IReferenceFigureUV referenceFigure = sourcePrimitive.getPrimaryReferenceFigure();
            IReferenceFigureUV referenceFigure1 = targetPrimitive.getPrimaryReferenceFigure();
            FigureUV theFigure = sourcePrimitive.getFigure();
            FigureUV theFigure1 = targetPrimitive.getFigure();
            IntersectionHolderUV returnIntersectionHolder_;
            if (isExtension)
            {
                if (theFigure is LineUV)
                {
                    // Returns at once. A line source with no reference figure gives null rather
                    // than falling back to the bare segment.
                    returnIntersectionHolder_ = referenceFigure == null || theFigure1 == null ? null : CalculatorUV.getSingleton().findIntersectionPoints(((IReferenceAxisUV) referenceFigure).getAxis(), theFigure1);
                    return returnIntersectionHolder_;
                }
                else if (theFigure is CircularArcUV)
                {
                    if (referenceFigure != null)
                    {
                        theFigure = ((IReferenceCircleUV) referenceFigure).getCircle();
                    }
                }
                else if (theFigure is EllipticalArcUV && referenceFigure != null)
                {
                    theFigure = ((IReferenceEllipseUV) referenceFigure).getEllipse();
                }
            }
            returnIntersectionHolder_ = theFigure == null || theFigure1 == null ? null : CalculatorUV.getSingleton().findIntersectionPoints(theFigure, theFigure1);
            return returnIntersectionHolder_;
        }

        /// <summary>
        /// Arcs are widened with asCircle or asEllipse on the figure itself, so here they need no
        /// reference figure. Lines still need their reference axis. Returns null if either figure
        /// is null or if any line lacks its reference figure.
        /// </summary>
        [JavaFlags(4)]
        public virtual IntersectionHolderUV findFilletIntersectionPoints()
        {
            IReferenceFigureUV referenceFigure = sourcePrimitive.getPrimaryReferenceFigure();
            IReferenceFigureUV referenceFigure1 = targetPrimitive.getPrimaryReferenceFigure();
            FigureUV theFigure = sourcePrimitive.getFigure();
            FigureUV theFigure1 = targetPrimitive.getFigure();
            AxisUV theLineAxis;
            IntersectionHolderUV returnIntersectionHolder_;
            if (theFigure == null || theFigure1 == null)
            {
                returnIntersectionHolder_ = null;
            }
            else
            {
                if (theFigure is CircularArcUV)
                {
                    theFigure = ((CircularArcUV) theFigure).asCircle();
                }
                else if (theFigure is EllipticalArcUV)
                {
                    theFigure = ((EllipticalArcUV) theFigure).asEllipse();
                }
                if (theFigure1 is CircularArcUV)
                {
                    theFigure1 = ((CircularArcUV) theFigure1).asCircle();
                }
                else if (theFigure1 is EllipticalArcUV)
                {
                    theFigure1 = ((EllipticalArcUV) theFigure1).asEllipse();
                }
                if (theFigure is LineUV)
                {
                    if (referenceFigure != null)
                    {
                        theLineAxis = ((IReferenceAxisUV) referenceFigure).getAxis();
                        if (theFigure1 is LineUV)
                        {
                            returnIntersectionHolder_ = referenceFigure1 == null ? null : CalculatorUV.getSingleton().findIntersectionPoints(theLineAxis, ((IReferenceAxisUV) referenceFigure1).getAxis());
                        }
                        else
                        {
                            returnIntersectionHolder_ = CalculatorUV.getSingleton().findIntersectionPoints(theLineAxis, theFigure1);
                        }
                    }
                    else
                    {
                        returnIntersectionHolder_ = null;
                    }
                }
                else if (theFigure1 is LineUV)
                {
                    returnIntersectionHolder_ = referenceFigure1 == null ? null : CalculatorUV.getSingleton().findIntersectionPoints(theFigure, ((IReferenceAxisUV) referenceFigure1).getAxis());
                }
                else
                {
                    returnIntersectionHolder_ = CalculatorUV.getSingleton().findIntersectionPoints(theFigure, theFigure1);
                }
            }
            return returnIntersectionHolder_;
        }

        /// <summary>
        /// Returns 1 when the point is strictly nearer the line's start than its end, and 2
        /// otherwise, so an equidistant point gives 2. Example: for a line from (0,0) to (10,0) and
        /// the point (3,0), 3 &lt; 7 gives 1.
        /// </summary>
        [JavaFlags(4)]
        public virtual int getLocationIndicator(LineUV line, PointUV point)
        {
            int returnInt_;
            if (point.distance(line.getStart()) < point.distance(line.getEnd()))
            {
                returnInt_ = 1;
            }
            else
            {
                returnInt_ = 2;
            }
            return returnInt_;
        }

        /// <summary>
        /// Compares two absolute angles at the centre: from the start to the point, and from the
        /// point to the end. A smaller start angle gives 1; otherwise 2, so a tie gives 2.
        /// </summary>
        [JavaFlags(4)]
        public virtual int getLocationIndicator(CircularArcUV arc, PointUV point)
        {
            int returnInt_;
            PointUV arcCenter = arc.getCenter();
            PointUV arcStart = arc.getStart();
            PointUV arcEnd = arc.getEnd();
            double startAngleDistance = System.Math.Abs((arcCenter.findAngle(arcStart, point)).getRadians());
            double endAngleDistance = System.Math.Abs((arcCenter.findAngle(point, arcEnd)).getRadians());
            if (startAngleDistance < endAngleDistance)
            {
                returnInt_ = 1;
            }
            else
            {
                returnInt_ = 2;
            }
            return returnInt_;
        }

        /// <summary>
        /// Same angular test as the circular overload, measured about the ellipse's centre.
        /// </summary>
        [JavaFlags(4)]
        public virtual int getLocationIndicator(EllipticalArcUV arc, PointUV point)
        {
            int returnInt_;
            PointUV arcCenter = arc.getCenter();
            PointUV arcStart = arc.getStart();
            PointUV arcEnd = arc.getEnd();
            double startAngleDistance = System.Math.Abs((arcCenter.findAngle(arcStart, point)).getRadians());
            double endAngleDistance = System.Math.Abs((arcCenter.findAngle(point, arcEnd)).getRadians());
            if (startAngleDistance < endAngleDistance)
            {
                returnInt_ = 1;
            }
            else
            {
                returnInt_ = 2;
            }
            return returnInt_;
        }

        /// <summary>
        /// Keeps only candidates whose domain for the line is 2, writes the one nearest the line's
        /// end to which[0], and returns its distance. If none qualifies, returns 1e9 and leaves
        /// which[0] untouched. The strict less-than keeps the first of several equally near points.
        /// </summary>
        [JavaFlags(4)]
        public virtual double minimumDistanceFromEnd(Sequence candidates, LineUV line, PointUV[] which)
        {
            PointUV start = line.getStart();
            PointUV end = line.getEnd();
            double minDistance = 1e+9;
            {
                ForwardIterator iter = candidates.start();
                while (!iter.atEnd())
                {
                    PointUV thisCandidate = (PointUV)iter.nextElement();
                    if (domainFinder.getDomain(line, thisCandidate) == 2)
                    {
                        double thisMinimum = end.distance(thisCandidate);
                        if (thisMinimum < minDistance)
                        {
                            minDistance = thisMinimum;
                            which[0] = thisCandidate;
                        }
                    }
                }
            }
            return minDistance;
        }

        /// <summary>
        /// For an arc, any candidate whose domain is non-zero qualifies, measured to the arc's end.
        /// The 1e9 and which[0] rules match the line overload.
        /// </summary>
        [JavaFlags(4)]
        public virtual double minimumDistanceFromEnd(Sequence candidates, CircularArcUV arc, PointUV[] which)
        {
            PointUV start = arc.getStart();
            PointUV end = arc.getEnd();
            double minDistance = 1e+9;
            {
                ForwardIterator iter = candidates.start();
                while (!iter.atEnd())
                {
                    PointUV thisCandidate = (PointUV)iter.nextElement();
                    if (domainFinder.getDomain(arc, thisCandidate) != 0)
                    {
                        double thisMinimum = end.distance(thisCandidate);
                        if (thisMinimum < minDistance)
                        {
                            minDistance = thisMinimum;
                            which[0] = thisCandidate;
                        }
                    }
                }
            }
            return minDistance;
        }

        /// <summary>
        /// Elliptical counterpart of the circular-arc search, with the same non-zero domain filter
        /// and distance to the end.
        /// </summary>
        [JavaFlags(4)]
        public virtual double minimumDistanceFromEnd(Sequence candidates, EllipticalArcUV arc, PointUV[] which)
        {
            PointUV start = arc.getStart();
            PointUV end = arc.getEnd();
            double minDistance = 1e+9;
            {
                ForwardIterator iter = candidates.start();
                while (!iter.atEnd())
                {
                    PointUV thisCandidate = (PointUV)iter.nextElement();
                    if (domainFinder.getDomain(arc, thisCandidate) != 0)
                    {
                        double thisMinimum = end.distance(thisCandidate);
                        if (thisMinimum < minDistance)
                        {
                            minDistance = thisMinimum;
                            which[0] = thisCandidate;
                        }
                    }
                }
            }
            return minDistance;
        }

        /// <summary>
        /// Measures from the arc's start instead of its end; the filter and the 1e9 and which[0]
        /// rules match minimumDistanceFromEnd.
        /// </summary>
        [JavaFlags(4)]
        public virtual double minimumDistanceFromStart(Sequence candidates, EllipticalArcUV arc, PointUV[] which)
        {
            PointUV start = arc.getStart();
            PointUV end = arc.getEnd();
            double minDistance = 1e+9;
            {
                ForwardIterator iter = candidates.start();
                while (!iter.atEnd())
                {
                    PointUV thisCandidate = (PointUV)iter.nextElement();
                    if (domainFinder.getDomain(arc, thisCandidate) != 0)
                    {
                        double thisMinimum = start.distance(thisCandidate);
                        if (thisMinimum < minDistance)
                        {
                            minDistance = thisMinimum;
                            which[0] = thisCandidate;
                        }
                    }
                }
            }
            return minDistance;
        }

        [JavaFlags(4)]
        public virtual double minimumDistanceFromStart(Sequence candidates, CircularArcUV arc, PointUV[] which)
        {
            PointUV start = arc.getStart();
            PointUV end = arc.getEnd();
            double minDistance = 1e+9;
            {
                ForwardIterator iter = candidates.start();
                while (!iter.atEnd())
                {
                    PointUV thisCandidate = (PointUV)iter.nextElement();
                    if (domainFinder.getDomain(arc, thisCandidate) != 0)
                    {
                        double thisMinimum = start.distance(thisCandidate);
                        if (thisMinimum < minDistance)
                        {
                            minDistance = thisMinimum;
                            which[0] = thisCandidate;
                        }
                    }
                }
            }
            return minDistance;
        }

        /// <summary>
        /// Accepts domain 1 here, where minimumDistanceFromEnd accepts 2, so the two line searches
        /// never consider the same candidate.
        /// </summary>
        [JavaFlags(4)]
        public virtual double minimumDistanceFromStart(Sequence candidates, LineUV line, PointUV[] which)
        {
            PointUV start = line.getStart();
            PointUV end = line.getEnd();
            double minDistance = 1e+9;
            {
                ForwardIterator iter = candidates.start();
                while (!iter.atEnd())
                {
                    PointUV thisCandidate = (PointUV)iter.nextElement();
                    if (domainFinder.getDomain(line, thisCandidate) == 1)
                    {
                        double thisMinimum = start.distance(thisCandidate);
                        if (thisMinimum < minDistance)
                        {
                            minDistance = thisMinimum;
                            which[0] = thisCandidate;
                        }
                    }
                }
            }
            return minDistance;
        }

        /// <summary>
        /// Only stores the pair; nothing is computed until a find method runs.
        /// </summary>
        [JavaFlags(4)]
        public virtual void setTarget(IBlockPrimitive source, IBlockPrimitive target)
        {
            sourcePrimitive = source;
            targetPrimitive = target;
        }
    }
}
