/*
 * Groups a set of UV sketch figures into chains of end-to-end connected figures and returns them
 * as closed loops or open paths. The constructor loads the figures into a private Pool. The first
 * call to either public getter runs processChainedFigures, which keeps taking the front figure
 * from the pool and growing a chain from it with getChainedFigures until the pool is empty; each
 * linked figure is removed from the pool as it joins a chain. Each chain is filed as an
 * OpenedChain or as a closed one, and SignletonChain instances go with the closed ones. The
 * getters then flatten chains into sequences of figures, reversing tails that were linked at their
 * end point.
 */
namespace com.renvonix.geometry
{
    using com.fenvovio.jgl;

    public sealed class SketchFiguresVisitorUV
    {
        /// <summary>
        /// Set to 0, 1 and 2 in the constructor, the same values the chaining code compares as
        /// literals: 0 means no contact, 1 contact at a start point, 2 contact at an end point.
        /// </summary>
        private readonly int CONNECTION_TYPE_DISJOINT;
        private readonly int CONNECTION_TYPE_START;
        private readonly int CONNECTION_TYPE_END;
        /// <summary>
        /// Filled lazily by processChainedFigures and left null when no chain of this kind was
        /// built, which the getters turn into an empty result.
        /// </summary>
        private Sequence closedChains;
        private Sequence figures;
        private Sequence openedChains;
        /// <summary>
        /// Figures not yet assigned to any chain; getNext and remove shrink it, so chaining can
        /// only consume it once per instance.
        /// </summary>
        private Pool pool;
        
        public SketchFiguresVisitorUV(Sequence figures)
        {
            this.closedChains = null;
            this.figures = new Array();
            this.openedChains = null;
            this.pool = null;
            this.CONNECTION_TYPE_DISJOINT = 0;
            this.CONNECTION_TYPE_START = 1;
            this.CONNECTION_TYPE_END = 2;

            this.figures = figures;
            // No chaining happens here; the pool is only walked on the first getter call.
            this.pool = new Pool(this, figures);
        }

        /// <summary>
        /// The result holds one entry per closed chain: a sequence of figures for a real loop, or a
        /// bare figure for a singleton, which is a circle, an ellipse or a last figure left alone
        /// in the pool.
        /// </summary>
        public Sequence getParameterizedClosedFigures(bool isBackwards)
        {
            return this.getClosedFigures();
        }

        public Sequence getParameterizedOpenedFigures(bool isBackwards)
        {
            return this.getOpenedFigures();
        }
        
        /// <summary>
        /// Takes the front figure from the pool and makes a single forward pass over the remaining
        /// figures, appending each figure that touches the current free end and moving that end to
        /// the new figure's far end. With pool order A, C, B where the links run A-B-C, C is
        /// skipped because it does not touch A, B is linked, and the pass ends without revisiting
        /// C, which is left for a later chain.
        /// </summary>
        private Chain getChainedFigures()
        {
            FigureUV current = this.getPool().getNext();
            ChainElement previous = null;
            ChainElement chainElement = new ChainElement(this, current);
            // Circles and ellipses never connect (getConnectionCode returns 0 for them), and
            // nothing is left to link with once the pool is empty, so either case yields a
            // one-figure chain.
            if (current is CircleUV || current is EllipseUV || this.getPool().size() == 0)
            {
                return new SignletonChain(this, chainElement);
            }

            Sequence elements = new Array();
            // Iterates the sequence returned by getFigures while removals go to the pool, so
            // taking a figure out does not disturb this loop.
            Sequence figures = this.getPool().getFigures();
            PointUV startPoint = chainElement.getStart();
            PointUV endPoint = chainElement.getEnd();
            PointUV adjacentPoint = null;
            elements.add(chainElement);
            bool isBackwards = false;
            bool top = true;
            int connectionType = 0;
            for (ForwardIterator iterator = figures.start(); !iterator.atEnd(); iterator.advance())
            {
                FigureUV next = (FigureUV)iterator.get();
                // Until the first touching figure is found, the figure-level test decides which
                // end of the starting figure the chain grows from.
                if (top)
                {
                    connectionType = this.getConnectionCode(current, next);
                    if (connectionType == 0)
                    {
                        continue;
                    }

                    top = false;
                    // Code 2 means only the starting figure's end touches, so growth continues
                    // from its end and links are stored as tails; code 1 grows from its start and
                    // stores links as heads.
                    if (connectionType == 2)
                    {
                        adjacentPoint = endPoint;
                        isBackwards = true;
                    }
                    else
                    {
                        adjacentPoint = startPoint;
                    }
                }

                // Point-level test against the current free end, applied also to the figure that
                // just ended the top phase, so its own orientation decides the next step.
                connectionType = this.getConnectionCode(adjacentPoint, next);
                if (connectionType != 0)
                {
                    if (isBackwards)
                    {
                        ((ChainElement)elements.back()).addTail(next, connectionType);
                    }
                    else
                    {
                        ((ChainElement)elements.back()).addHead(next, connectionType);
                    }
                    // The far end of next becomes the new free end: matched at next's end (2)
                    // continues from its start, matched at its start (1) continues from its end.
                    if (connectionType == 2)
                    {
                        isBackwards = false;
                    }
                    else
                    {
                        isBackwards = true;
                    }
                    previous = new ChainElement(this, next);
                    // Removed so later passes of processChainedFigures do not start a new chain
                    // with an already linked figure.
                    this.getPool().remove(next);
                    elements.add(previous);
                    if (isBackwards)
                    {
                        adjacentPoint = next.getEnd();
                    }
                    else
                    {
                        adjacentPoint = next.getStart();
                    }
                }
            }

            FigureUV frontFigureChain = ((ChainElement)elements.front()).getFigure();
            FigureUV backFigureChain = ((ChainElement)elements.back()).getFigure();
            // The chain counts as closed only if the first figure's end point touches the last
            // figure; on success the last element's tail is set to the first figure with code 2.
            connectionType = this.getConnectionCode(frontFigureChain.getEnd(), backFigureChain);
            if (connectionType != 0)
            {
                ((ChainElement)elements.front()).addHead(backFigureChain, connectionType);
                ((ChainElement)elements.back()).addTail(frontFigureChain, 2);
                return new ClosedChain(this, elements);
            }

            return new OpenedChain(this, elements);
        }
        
        /// <summary>
        /// Drains the pool into groups, each holding a figure taken with getNext plus every
        /// remaining figure that touches it directly; neighbours of neighbours are not followed.
        /// Because it empties the shared pool, chaining afterwards would find no figures.
        /// </summary>
        private Sequence preGroupLinkedFigures()
        {
            Sequence figureGroups = new Array();
            while (this.getPool().size() > 0)
            {
                FigureUV currentFigure = this.getPool().getNext();
                Sequence figureGroup = new Array();
                Sequence linkedFigures = new Array();
                figureGroup.add(currentFigure);
                for (ForwardIterator iterator = this.getPool().getFigures().start(); !iterator.atEnd(); iterator.advance())
                {
                    FigureUV next = (FigureUV)iterator.get();
                    int connectionType = this.getConnectionCode(currentFigure, next);
                    if (connectionType != 0)
                    {
                        figureGroup.add(next);
                        linkedFigures.add(next);
                    }
                }

                for (ForwardIterator iterator = linkedFigures.start(); !iterator.atEnd(); iterator.advance())
                {
                    object linkedFigure = iterator.get();
                    this.getPool().remove(linkedFigure);
                }
                figureGroups.add(figureGroup);
            }

            return (Sequence)figureGroups.MemberwiseClone();
        }
        
        /// <summary>
        /// Building chains fills both lists at once, so calling either getter first is enough for
        /// both.
        /// </summary>
        private Sequence getClosedChains()
        {
            if (closedChains == null)
            {
                this.processChainedFigures();
            }
            return closedChains;
        }
        
        /// <summary>
        /// Figures of each element are collected as the first element's figure followed by every
        /// element's tail, in chain order.
        /// </summary>
        private Sequence getClosedFigures()
        {
            Sequence outputFigures = new Array();
            Sequence closedChains = this.getClosedChains();
            if (closedChains == null)
            {
                return outputFigures;
            }

            for (ForwardIterator iterator = closedChains.start(); !iterator.atEnd(); iterator.advance())
            {
                Sequence chainedFigures = new Array();
                Chain chain = (Chain)iterator.get();
                // A singleton is output as the figure itself rather than a one-item sequence.
                if (chain is SignletonChain)
                {
                    outputFigures.add(chain.getElement(0).getFigure());
                }
                else
                {
                    for (int i = 0; i < chain.size(); i++)
                    {
                        ChainElement e = chain.getElement(i);
                        if (e != null)
                        {
                            if (i == 0)
                            {
                                chainedFigures.add(e.getFigure());
                            }

                            FigureUV tail = e.getTail();
                            // A tail linked at its end point is reversed in place, so the figure
                            // object passed in by the caller is changed.
                            if (e.getTailCode() == 2)
                            {
                                tail.reverse();
                            }
                            chainedFigures.add(tail);
                        }
                    }

                    outputFigures.add(chainedFigures);
                }
            }

            return (Sequence)outputFigures.MemberwiseClone();
        }
        
        /// <summary>
        /// Contact test between a point and a figure with a distance tolerance of 1E-06; the start
        /// is checked first, so a figure whose start and end coincide always reports 1.
        /// </summary>
        private int getConnectionCode(PointUV point, FigureUV next)
        {
            int connectionCode;

            if (next is CircleUV || next is EllipseUV)
            {
                connectionCode = 0;
            }
            else if (point.distance(next.getStart()) < 9.9999999999999995E-07)
            {
                connectionCode = 1;
            }
            else if (point.distance(next.getEnd()) < 9.9999999999999995E-07)
            {
                connectionCode = 2;
            }
            else
            {
                connectionCode = 0;
            }

            return connectionCode;
        }
        
        /// <summary>
        /// Reports 1 when the first figure's start touches either end of next and 2 when only its
        /// end does; which end of next was touched is not returned. Example: first runs (0,0)-(1,0)
        /// and next runs (1,0)-(2,0): the start misses and the end hits, giving 2.
        /// </summary>
        private int getConnectionCode(FigureUV first, FigureUV next)
        {
            PointUV firstStart = first.getStart();
            PointUV firstEnd = first.getEnd();
            int startConnectionCode = this.getConnectionCode(firstStart, next);
            int endConnectionCode = this.getConnectionCode(firstEnd, next);

            int connectionCode;
            if (startConnectionCode == 0 && endConnectionCode == 0)
            {
                connectionCode = 0;
            }
            else if (startConnectionCode != 0)
            {
                connectionCode = 1;
            }
            else
            {
                connectionCode = 2;
            }

            return connectionCode;
        }
        
        private Sequence getOpenedChains()
        {
            if (openedChains == null)
            {
                this.processChainedFigures();
            }
            return openedChains;
        }
        
        /// <summary>
        /// Unlike the closed output, every opened chain is emitted as a sequence, including
        /// one-element chains.
        /// </summary>
        private Sequence getOpenedFigures()
        {
            Sequence outputFigures = new Array();
            Sequence openedChains = this.getOpenedChains();
            if (openedChains == null)
            {
                return outputFigures;
            }

            for (ForwardIterator iterator = openedChains.start(); !iterator.atEnd(); iterator.advance())
            {
                Sequence chainedFigures = new Array();
                Chain chain = (Chain)iterator.get();
                for (int i = 0; i < chain.size(); i++)
                {
                    ChainElement element = chain.getElement(i);
                    if (element != null)
                    {
                        if (i == 0)
                        {
                            chainedFigures.add(element.getFigure());
                        }

                        FigureUV tail = element.getTail();
                        if (element.getTailCode() == 2)
                        {
                            tail.reverse();
                        }
                        chainedFigures.add(tail);
                    }
                }

                outputFigures.add(chainedFigures);
            }

            return (Sequence)outputFigures.MemberwiseClone();
        }
        
        private Pool getPool()
        {
            return pool;
        }
        
        /// <summary>
        /// Loops until the pool is empty; each getChainedFigures call removes at least the figure
        /// it starts from, so the loop terminates.
        /// </summary>
        private void processChainedFigures()
        {
            while (this.getPool().size() > 0)
            {
                Chain chainedFigures = this.getChainedFigures();
                if (chainedFigures is OpenedChain)
                {
                    if (openedChains == null)
                    {
                        openedChains = new Array();
                    }
                    openedChains.add(chainedFigures);
                }
                else
                {
                    if (closedChains == null)
                    {
                        closedChains = new Array();
                    }
                    closedChains.add(chainedFigures);
                }
            }
        }

        public new object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        
        /// <summary>
        /// Owns the working list built from the caller's sequence, handed out in front-to-back
        /// order.
        /// </summary>
        private class Pool
        {
            private Sequence figures;
            private SketchFiguresVisitorUV owner;

            public Pool(SketchFiguresVisitorUV owner, Sequence figures)
            {
                this.owner = owner;
                if (owner == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
                this.figures = new Array();
                this.figures = (Sequence)figures.MemberwiseClone();
            }
            
            public virtual Pool copy()
            {
                return new Pool(owner, getFigures());
            }
            
            /// <summary>
            /// Removes and returns the front figure.
            /// </summary>
            public virtual FigureUV getNext()
            {
                object firstFigure = figures.front();
                if (firstFigure != null)
                {
                    figures.remove(firstFigure);
                }
                return (FigureUV)firstFigure;
            }
            
            /// <summary>
            /// Returns a MemberwiseClone of the list, so callers iterating it are not affected by
            /// later remove calls.
            /// </summary>
            public virtual Sequence getFigures()
            {
                return (Sequence)figures.MemberwiseClone();
            }

            public virtual void remove(object figure)
            {
                figures.remove(figure);
            }
            
            public virtual int size()
            {
                return figures.size();
            }

            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Ordered ChainElement list; index 0 is the figure the chain started from.
        /// </summary>
        private class Chain
        {
            public Sequence elements;
            private SketchFiguresVisitorUV owner;

            public Chain(SketchFiguresVisitorUV owner, ChainElement element)
            {
                this.owner = owner;
                if (owner == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
                this.elements = new Array();
                elements.add(element);
            }
            
            public Chain(SketchFiguresVisitorUV owner, Sequence elements)
            {
                this.owner = owner;
                if (owner == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
                this.elements = new Array();
                this.elements = (Sequence)elements.MemberwiseClone();
            }

            /// <summary>
            /// A negative index gives null instead of an exception.
            /// </summary>
            public virtual ChainElement getElement(int i)
            {
                ChainElement currElement;
                if (i < 0 || i > elements.size())
                {
                    currElement = null;
                }
                else
                {
                    currElement = (ChainElement)elements.at(i);
                }

                return currElement;
            }
            
            public virtual int size()
            {
                return elements.size();
            }

            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        private class OpenedChain :
            Chain
        {
            private SketchFiguresVisitorUV owner;

            public OpenedChain(SketchFiguresVisitorUV owner, Sequence elements)
                : base(owner, elements)
            {
                this.owner = owner;
                if (owner == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
            }
        }

        private class ClosedChain :
            Chain
        {
            private SketchFiguresVisitorUV owner;

            public ClosedChain(SketchFiguresVisitorUV owner, Sequence elements)
                : base(owner, elements)
            {
                this.owner = owner;
                if (owner == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
            }
        }

        /// <summary>
        /// Single-element chain for circles, ellipses or a last unmatched figure.
        /// </summary>
        private class SignletonChain :
            Chain
        {
            private SketchFiguresVisitorUV owner;

            public SignletonChain(SketchFiguresVisitorUV owner, ChainElement element)
                : base(owner, element)
            {
                this.owner = owner;
                if (owner == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
            }
            
            public virtual FigureUV getFigure()
            {
                return ((ChainElement)elements.front()).getFigure();
            }
        }

        /// <summary>
        /// Wraps one figure and records the neighbouring figure linked at either side with the
        /// 0/1/2 code from getConnectionCode.
        /// </summary>
        private class ChainElement
        {
            private FigureUV element;
            private FigureUV head;
            private FigureUV tail;
            /// <summary>
            /// A tail code of 2 tells the output getters to reverse the tail before emitting it.
            /// </summary>
            private int headCode;
            private int tailCode;
            private SketchFiguresVisitorUV owner;

            public ChainElement(SketchFiguresVisitorUV owner, FigureUV figure)
            {
                this.owner = owner;
                if (owner == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
                element = figure;
            }
            
            public virtual void addHead(FigureUV head, int headCode)
            {
                this.head = head;
                this.headCode = headCode;
            }
            
            public virtual void addTail(FigureUV tail, int tailCode)
            {
                this.tail = tail;
                this.tailCode = tailCode;
            }
            
            public virtual FigureUV getTail()
            {
                return tail;
            }
            
            public virtual int getTailCode()
            {
                return tailCode;
            }
            
            public virtual PointUV getEnd()
            {
                return element.getEnd();
            }
            
            public virtual FigureUV getFigure()
            {
                return element;
            }
            
            public virtual FigureUV getHead()
            {
                return head;
            }
            
            public virtual int getHeadCode()
            {
                return headCode;
            }

            public virtual PointUV getStart()
            {
                return element.getStart();
            }

            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
