using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;

namespace com.renvonix.geometry
{
public class CompositeFigureUV : ComplexFigureUV
{
    // -----------------------------------------------------------------------
    private com.fenvovio.jgl.Sequence figures;

    // -----------------------------------------------------------------------
    [NonSerialized]
    [JavaFlags(130)]
    private bool isFigureSetReady;

    // -----------------------------------------------------------------------
    [NonSerialized]
    [JavaFlags(130)]
    private com.fenvovio.jgl.Sequence closedFigures;

    // -----------------------------------------------------------------------
    [NonSerialized]
    [JavaFlags(130)]
    private com.fenvovio.jgl.Sequence openFigures;
    // -----------------------------------------------------------------------
    public CompositeFigureUV()
    {
        this.figures = new com.fenvovio.jgl.Array();
        this.isFigureSetReady = false;
        this.closedFigures = new com.fenvovio.jgl.Array();
        this.openFigures = new com.fenvovio.jgl.Array();
    }

    // -----------------------------------------------------------------------
    public CompositeFigureUV(com.fenvovio.jgl.Sequence figures)
    {
        this.figures = new com.fenvovio.jgl.Array();
        this.isFigureSetReady = false;
        this.closedFigures = new com.fenvovio.jgl.Array();
        this.openFigures = new com.fenvovio.jgl.Array();
        this.addFigures(figures);
    }

    // -----------------------------------------------------------------------
    public override double getLength()
    {
        double _r__value;
        {
            double length = 0.0;
            com.fenvovio.jgl.ForwardIterator iter;
            {
                iter = this.figures.start();
                while (!iter.atEnd())
                {
                    length += ((FigureUV)iter.nextElement()).getLength();
                };
            };
            _r__value = length;
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public virtual void addFigure(FigureUV figure)
    {
        this.figures.add((object)figure);
        this.resetCachedData();
        this.isFigureSetReady = false;
    }

    // -----------------------------------------------------------------------
    public virtual void addFigures(ExtentUV targetExtent)
    {
        LineUV[] linesTmp = targetExtent.getSides();
        {
            int sideIndex = 0;
            while (sideIndex < linesTmp.Length)
            {
                {
                    this.figures.add((object)linesTmp[sideIndex]);
                }
                sideIndex++;
            };
        };
        this.resetCachedData();
        this.isFigureSetReady = false;
    }

    // -----------------------------------------------------------------------
    public virtual void addFigures(com.fenvovio.jgl.Sequence figures)
    {
        {
            com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)figures), (com.fenvovio.jgl.Container)this.figures);
        }
        this.resetCachedData();
        this.isFigureSetReady = false;
    }

    // -----------------------------------------------------------------------
    public virtual void clearFigure()
    {
        {
            ((com.fenvovio.jgl.Container)this.figures).clear();
        }
        this.resetCachedData();
        this.isFigureSetReady = false;
    }

    // -----------------------------------------------------------------------
    public virtual bool containsEquivalent(FigureUV figure, bool allowReversed)
    {
        {
            com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
            while (!iter.atEnd())
            {
                FigureUV test = (FigureUV)iter.nextElement();
                if (test.isEquivalent(figure))
                {
                    return true;
                }
                if (allowReversed)
                {
                    FigureUV figureReversed = figure.copy();
                    figureReversed.reverse();
                    if (test.isEquivalent(figureReversed))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    // -----------------------------------------------------------------------
    public override com.fenvovio.jgl.Sequence getHatchLineIntersections(LineUV hatchLine, double tolerance)
    {
        PointCollectionUV pointCollection = new PointCollectionUV();
        com.fenvovio.jgl.Sequence parityPoints = new com.fenvovio.jgl.Array();
        {
            java.util.Enumeration myFiguresEnum = this.figures.elements();
            while (myFiguresEnum.hasMoreElements())
            {
                FigureUV myFigure = (FigureUV)myFiguresEnum.nextElement();
                if (myFigure is CompositeFigureUV)
                {
                    CompositeFigureUV compositeFigure = (CompositeFigureUV)myFigure;
                    com.fenvovio.jgl.Sequence intersections = compositeFigure.getHatchLineIntersections(hatchLine, tolerance);
                    pointCollection.addPoints(intersections);
                }
                else
                {
                    com.fenvovio.jgl.Sequence intersections = new com.fenvovio.jgl.Array();
                    myFigure.getHatchLineMeshIntersections(hatchLine, tolerance, intersections, parityPoints);
                    pointCollection.addPoints(intersections);
                }
            }
        }
        if (!parityPoints.isEmpty())
        {
            com.fenvovio.jgl.Array downPoints = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array upPoints = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array neutralPoints = new com.fenvovio.jgl.Array();
            {
                java.util.Enumeration parityPointsEnum = parityPoints.elements();
                while (parityPointsEnum.hasMoreElements())
                {
                    com.fenvovio.jgl.Pair parityPoint = (com.fenvovio.jgl.Pair)parityPointsEnum.nextElement();
                    java.lang.Integer orientation = (java.lang.Integer)parityPoint.first;
                    switch (orientation.intValue())
                    {
                        case 1:
                            upPoints.add(parityPoint.second);
                            break;
                        case -1:
                            downPoints.add(parityPoint.second);
                            break;
                        default:
                            neutralPoints.add(parityPoint.second);
                            break;
                    }
                }
            };
            com.fenvovio.jgl.Array closedDownPoints = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array closedUpPoints = new com.fenvovio.jgl.Array();
            {
                while (!upPoints.isEmpty())
                {
                    PointUV firstPoint = (PointUV)upPoints.popBack();
                    bool sameOrientation;
                    {
                        sameOrientation = PointCollectionUV.findAndRemove(upPoints, firstPoint, tolerance);
                    }
                    if (sameOrientation)
                    {
                        {
                            continue;
                        }
                    }
                    bool opposingOrientation;
                    {
                        opposingOrientation = PointCollectionUV.findAndRemove(downPoints, firstPoint, tolerance);
                    }
                    if (opposingOrientation)
                    {
                        {
                            pointCollection.addPoint(firstPoint);
                            continue;
                        }
                    }
                    {
                        closedUpPoints.pushBack(firstPoint);
                    }
                }
                while (!downPoints.isEmpty())
                {
                    PointUV firstPoint = (PointUV)downPoints.popBack();
                    bool sameOrientation;
                    {
                        sameOrientation = PointCollectionUV.findAndRemove(downPoints, firstPoint, tolerance);
                    }
                    if (sameOrientation)
                    {
                        {
                            continue;
                        }
                    }
                    {
                        closedDownPoints.pushBack(firstPoint);
                    }
                }
                while (!neutralPoints.isEmpty())
                {
                    com.fenvovio.jgl.Pair neutralPair = (com.fenvovio.jgl.Pair)neutralPoints.popBack();
                    PointUV firstPoint = (PointUV)neutralPair.first;
                    int orientation = 0;
                    bool sameOrientation;
                    {
                        sameOrientation = PointCollectionUV.findAndRemove(closedUpPoints, firstPoint, tolerance);
                    }
                    if (sameOrientation)
                    {
                        orientation = 1;
                    }
                    else
                    {
                        bool opposingOrientation;
                        {
                            opposingOrientation = PointCollectionUV.findAndRemove(closedDownPoints, firstPoint, tolerance);
                        }
                        if (opposingOrientation)
                        {
                            orientation = -1;
                        }
                    }
                    if (orientation != 0)
                    {
                        PointUV secondPoint = (PointUV)neutralPair.second;
                        int secondOrientation = 0;
                        bool secondSameOrientation;
                        {
                            secondSameOrientation = PointCollectionUV.findAndRemove(closedUpPoints, secondPoint, tolerance);
                        }
                        if (secondSameOrientation)
                        {
                            secondOrientation = 1;
                        }
                        else
                        {
                            bool secondOpposingOrientation;
                            {
                                secondOpposingOrientation = PointCollectionUV.findAndRemove(closedDownPoints, secondPoint, tolerance);
                            }
                            if (secondOpposingOrientation)
                            {
                                secondOrientation = -1;
                            }
                        }
                        if (secondOrientation != 0)
                        {
                            if (orientation != secondOrientation)
                            {
                                pointCollection.addPoint(firstPoint);
                            }
                        }
                    }
                }
            };
        }
        return pointCollection.getPoints();
    }

    // -----------------------------------------------------------------------
    public override com.fenvovio.jgl.Sequence getInfiniteLineIntersections(LineUV targetLine, double tolerance)
    {
        PointCollectionUV pointCollection = new PointCollectionUV();
        com.fenvovio.jgl.Sequence parityPoints = new com.fenvovio.jgl.Array();
        {
            java.util.Enumeration myFiguresEnum = this.figures.elements();
            while (myFiguresEnum.hasMoreElements())
            {
                FigureUV myFigure = (FigureUV)myFiguresEnum.nextElement();
                if (myFigure is CompositeFigureUV)
                {
                    CompositeFigureUV compositeFigure = (CompositeFigureUV)myFigure;
                    com.fenvovio.jgl.Sequence intersections = compositeFigure.getInfiniteLineIntersections(targetLine, tolerance);
                    pointCollection.addPoints(intersections);
                }
                else
                {
                    com.fenvovio.jgl.Sequence intersections = new com.fenvovio.jgl.Array();
                    myFigure.getInfiniteLineMeshIntersections(targetLine, tolerance, intersections, parityPoints);
                    pointCollection.addPoints(intersections);
                }
            }
        }
        if (!parityPoints.isEmpty())
        {
            com.fenvovio.jgl.Array downPoints = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array upPoints = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array neutralPoints = new com.fenvovio.jgl.Array();
            {
                java.util.Enumeration parityPointsEnum = parityPoints.elements();
                while (parityPointsEnum.hasMoreElements())
                {
                    com.fenvovio.jgl.Pair parityPoint = (com.fenvovio.jgl.Pair)parityPointsEnum.nextElement();
                    java.lang.Integer orientation = (java.lang.Integer)parityPoint.first;
                    switch (orientation.intValue())
                    {
                        case 1:
                            upPoints.add(parityPoint.second);
                            break;
                        case -1:
                            downPoints.add(parityPoint.second);
                            break;
                        default:
                            neutralPoints.add(parityPoint.second);
                            break;
                    }
                }
            };
            com.fenvovio.jgl.Array closedDownPoints = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array closedUpPoints = new com.fenvovio.jgl.Array();
            {
                while (!upPoints.isEmpty())
                {
                    PointUV firstPoint = (PointUV)upPoints.popBack();
                    bool sameOrientation;
                    {
                        sameOrientation = PointCollectionUV.findAndRemove(upPoints, firstPoint, tolerance);
                    }
                    if (sameOrientation)
                    {
                        {
                            continue;
                        }
                    }
                    bool opposingOrientation;
                    {
                        opposingOrientation = PointCollectionUV.findAndRemove(downPoints, firstPoint, tolerance);
                    }
                    if (opposingOrientation)
                    {
                        {
                            pointCollection.addPoint(firstPoint);
                            continue;
                        }
                    }
                    {
                        closedUpPoints.pushBack(firstPoint);
                    }
                }
                while (!downPoints.isEmpty())
                {
                    PointUV firstPoint = (PointUV)downPoints.popBack();
                    bool sameOrientation;
                    {
                        sameOrientation = PointCollectionUV.findAndRemove(downPoints, firstPoint, tolerance);
                    }
                    if (sameOrientation)
                    {
                        {
                            continue;
                        }
                    }
                    {
                        closedDownPoints.pushBack(firstPoint);
                    }
                }
                while (!neutralPoints.isEmpty())
                {
                    com.fenvovio.jgl.Pair neutralPair = (com.fenvovio.jgl.Pair)neutralPoints.popBack();
                    PointUV firstPoint = (PointUV)neutralPair.first;
                    int orientation = 0;
                    bool sameOrientation;
                    {
                        sameOrientation = PointCollectionUV.findAndRemove(closedUpPoints, firstPoint, tolerance);
                    }
                    if (sameOrientation)
                    {
                        orientation = 1;
                    }
                    else
                    {
                        bool opposingOrientation;
                        {
                            opposingOrientation = PointCollectionUV.findAndRemove(closedDownPoints, firstPoint, tolerance);
                        }
                        if (opposingOrientation)
                        {
                            orientation = -1;
                        }
                    }
                    if (orientation != 0)
                    {
                        PointUV secondPoint = (PointUV)neutralPair.second;
                        int secondOrientation = 0;
                        bool secondSameOrientation;
                        {
                            secondSameOrientation = PointCollectionUV.findAndRemove(closedUpPoints, secondPoint, tolerance);
                        }
                        if (secondSameOrientation)
                        {
                            secondOrientation = 1;
                        }
                        else
                        {
                            bool secondOpposingOrientation;
                            {
                                secondOpposingOrientation = PointCollectionUV.findAndRemove(closedDownPoints, secondPoint, tolerance);
                            }
                            if (secondOpposingOrientation)
                            {
                                secondOrientation = -1;
                            }
                        }
                        if (secondOrientation != 0)
                        {
                            if (orientation != secondOrientation)
                            {
                                pointCollection.addPoint(firstPoint);
                            }
                        }
                    }
                }
            };
        }
        return pointCollection.getPoints();
    }

    // -----------------------------------------------------------------------
    public override com.fenvovio.jgl.Sequence getIntersectionsWithLine(LineUV intersectLine, bool sort)
    {
        com.fenvovio.jgl.Sequence intersections = new com.fenvovio.jgl.Array();
        com.fenvovio.jgl.ForwardIterator figuresIter = this.figures.start();
        {
            while (!figuresIter.atEnd())
            {
                FigureUV figure = (FigureUV)figuresIter.@get();
                com.fenvovio.jgl.Sequence figureIntersections = figure.getIntersectionsWithLine(intersectLine, false);
                {
                    com.fenvovio.jgl.ForwardIterator iter = figureIntersections.start();
                    while (!iter.atEnd())
                    {
                        PointUV point = (PointUV)iter.@get();
                        if (!intersections.contains((object)point))
                        {
                            intersections.add((object)point);
                        }
                        iter.advance();
                    };
                };
                figuresIter.advance();
            };
        };
        if (sort)
        {
            {
                com.fenvovio.jgl.algorithms.Sorting.sort(intersections, new FigureUV.DistanceSortPredicate(intersectLine.getStart()));
            }
        }
        return intersections;
    }

    // -----------------------------------------------------------------------
    /// <summary>
    /// Numbers the closed loops of this figure, starting at nextLoopIdRef[0], which is left at
    /// the next free number; the map takes each java.lang.Integer number to the signatures of its
    /// loop (DesignSketch keeps it so, and the kernel's sweeps read it so).
    /// </summary>
    public virtual com.fenvovio.jgl.HashMap getLoopIdMap(int[] nextLoopIdRef)
    {
        com.fenvovio.jgl.HashMap loopIds = new com.fenvovio.jgl.HashMap();
        com.fenvovio.jgl.Sequence loops = getClosedFigures();
        for (int i = 0; i < loops.size(); i++)
        {
            loopIds.add(new java.lang.Integer(nextLoopIdRef[0]++), ((FigureUV)loops.at(i)).getFigureSignitures());
        }
        return loopIds;
    }

    public virtual FigureUV getAt(int p)
    {
        FigureUV _r__value;
        {
            _r__value = ((FigureUV)this.figures.at(p));
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override bool isClosed()
    {
        bool _r__value;
        {
            com.fenvovio.jgl.Sequence singles = new com.fenvovio.jgl.Array();
            {
                com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
                while (!iter.atEnd())
                {
                    FigureUV figure = (FigureUV)iter.nextElement();
                    if (!figure.isClosed())
                    {
                        if (!this.removePoint(singles, figure.getStart()))
                        {
                            singles.add((object)figure.getStart());
                        }
                        if (!this.removePoint(singles, figure.getEnd()))
                        {
                            singles.add((object)figure.getEnd());
                        }
                    }
                };
            };
            _r__value = singles.size() == 0 && this.figures.size() > 0;
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    /** @throws java.lang.Exception */
    [JavaThrownExceptions("1;java/lang/Exception;")]
    public override bool isClockwise()
    {
        bool _r__value;
        {
            if (!this.isClosed())
            {
                throw new java.lang.Exception("Figure is not closed!");
            }
            int ptCount = this.figures.size() * 2;
            int j = ptCount - 1;
            double tangentialValue = 0;
            com.fenvovio.jgl.Array u = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Array v = new com.fenvovio.jgl.Array();
            {
                com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
                while (!iter.atEnd())
                {
                    FigureUV figure = (FigureUV)iter.nextElement();
                    u.add((object)new java.lang.Double(figure.getStart().u));
                    v.add((object)new java.lang.Double(figure.getStart().v));
                    u.add((object)new java.lang.Double(figure.getEnd().u));
                    v.add((object)new java.lang.Double(figure.getEnd().v));
                };
            };
            {
                for (int i = 0; i < ptCount; ++i)
                {
                    tangentialValue += ((java.lang.Double)u.at(j)).doubleValue() * ((java.lang.Double)v.at(i)).doubleValue() - ((java.lang.Double)u.at(i)).doubleValue() * ((java.lang.Double)v.at(j)).doubleValue();
                    j = i;
                }
            }
            _r__value = tangentialValue < 0;
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public virtual bool isIdentical(FigureUV figure)
    {
        bool _r__value;
        {
            if (!(figure is CompositeFigureUV))
            {
                _r__value = false;
            }
            else
            {
                com.fenvovio.jgl.Sequence figures = this.getFigures();
                com.fenvovio.jgl.Sequence otherFigures = ((CompositeFigureUV)figure).getFigures();
                {
                    if (figures.size() != otherFigures.size())
                    {
                        return false;
                    }
                }
                java.util.Enumeration primitives = figures.elements();
                java.util.Enumeration otherPrimitives = otherFigures.elements();
                {
                    while (primitives.hasMoreElements())
                    {
                        FigureUV primitive = (FigureUV)primitives.nextElement();
                        FigureUV otherPrimitive = (FigureUV)otherPrimitives.nextElement();
                        if (!primitive.isEquivalent(otherPrimitive))
                        {
                            return false;
                        }
                    };
                };
                _r__value = true;
            }
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override bool isIntersectingExtents(ExtentUV extents)
    {
        bool _r__value;
        com.fenvovio.jgl.Sequence figures = new com.fenvovio.jgl.Array();
        {
            this.getRecursiveFigures(figures);
        }
        RectangleUV packingSquare = new RectangleUV(extents);
        {
            com.fenvovio.jgl.ForwardIterator iter = figures.start();
            while (!iter.atEnd())
            {
                FigureUV figure = (FigureUV)iter.nextElement();
                if (!figure.getIntersections(packingSquare).isEmpty())
                {
                    return true;
                }
            }
        }
        _r__value = false;
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override void applyTransform(TransformUV transform)
    {
        {
            java.util.Enumeration iter = this.figures.elements();
            while (iter.hasMoreElements())
            {
                ((FigureUV)iter.nextElement()).applyTransform(transform);
            }
        }
        this.resetCachedData();
    }

    // -----------------------------------------------------------------------
    public override FigureUV copy()
    {
        FigureUV _r__value;
        CompositeFigureUV myClone = new CompositeFigureUV();
        {
            int figureCount = this.countFigures();
            int i = 0;
            FigureUV figure;
            FigureUV clone;
            while (i < figureCount)
            {
                figure = this.getFigure(i);
                clone = figure.copy();
                if (figure is SimpleFigureUV)
                {
                    string figureSignature = ((SimpleFigureUV)figure).getSignature();
                    clone.setSignature(figureSignature);
                }
                myClone.addFigure(clone);
                i++;
            };
        };
        _r__value = myClone;
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public virtual int countFigures()
    {
        int _r__value;
        {
            _r__value = this.figures.size();
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public virtual int countFiguresRecursive()
    {
        int _r__value;
        {
            int count = 0;
            {
                {
                    com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
                    while (iter.hasMoreElements())
                    {
                        FigureUV figure = (FigureUV)iter.@get();
                        if (figure is CompositeFigureUV)
                        {
                            count += ((CompositeFigureUV)figure).countFiguresRecursive();
                        }
                        else
                        {
                            count += 1;
                        }
                        iter.advance();
                    };
                }
            }
            _r__value = count;
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override PointUV getCentroid()
    {
        PointUV _r__value;
        {
            if (this.getFigures().size() == 1 && !(this.getFigures().front() is CompositeFigureUV) && ((FigureUV)this.getFigures().front()).isClosed())
            {
                _r__value = ((FigureUV)this.getFigures().front()).getCentroid();
            }
            else
            {
                _r__value = this.figures.size() != 0 ? this.getExtents().getCenter() : PointUV.ORIGIN_UV;
            }
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override com.fenvovio.jgl.Sequence getClosedFigures()
    {
        {
            this.analyzeFigureSet();
        }
        return this.closedFigures;
    }

    // -----------------------------------------------------------------------
    public override com.fenvovio.jgl.HashSet getFigureSignitures()
    {
        com.fenvovio.jgl.HashSet _r__value;
        {
            com.fenvovio.jgl.HashSet allFiguresSet = new com.fenvovio.jgl.HashSet();
            com.fenvovio.jgl.Sequence allFigures = new com.fenvovio.jgl.Array();
            {
                this.getRecursiveFigures(allFigures);
            }
            {
                com.fenvovio.jgl.ForwardIterator figureIter = allFigures.start();
                while (figureIter.hasMoreElements())
                {
                    FigureUV figure = (FigureUV)figureIter.@get();
                    allFiguresSet.add(figure.getSignature());
                    figureIter.advance();
                }
            }
            _r__value = allFiguresSet;
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public virtual com.fenvovio.jgl.Sequence getClosedAndOpenFigures()
    {
        com.fenvovio.jgl.Sequence _r__value;
        {
            this.analyzeFigureSet();
        }
        {
            com.fenvovio.jgl.Sequence agregateFigures = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)this.closedFigures), (com.fenvovio.jgl.Container)agregateFigures);
            com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)this.openFigures), (com.fenvovio.jgl.Container)agregateFigures);
            _r__value = agregateFigures;
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override PointUV getEnd()
    {
        return !this.figures.isEmpty() ? ((FigureUV)this.figures.back()).getEnd() : null;
    }

    // -----------------------------------------------------------------------
    public virtual FigureUV getFigure(int index)
    {
        FigureUV _r__value;
        {
            _r__value = ((FigureUV)this.figures.at(index));
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public virtual com.fenvovio.jgl.Sequence getFigures()
    {
        com.fenvovio.jgl.Sequence _r__value;
        {
            _r__value = ((com.fenvovio.jgl.Sequence)this.figures.MemberwiseClone());
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override com.fenvovio.jgl.Sequence getOpenFigures()
    {
        {
            this.analyzeFigureSet();
        }
        return this.openFigures;
    }

    // -----------------------------------------------------------------------
    public virtual void getRecursiveFigures(com.fenvovio.jgl.Sequence constituentFigures)
    {
        {
            com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
            while (!iter.atEnd())
            {
                FigureUV figure = (FigureUV)iter.nextElement();
                if (figure is CompositeFigureUV)
                {
                    {
                        ((CompositeFigureUV)figure).getRecursiveFigures(constituentFigures);
                    }
                }
                else
                {
                    {
                        constituentFigures.add((object)figure);
                    }
                }
            }
        }
    }

    // -----------------------------------------------------------------------
    public override PointUV getReferencePoint()
    {
        PointUV _r__value;
        {
            com.fenvovio.jgl.ForwardIterator figureIterator = this.figures.start();
            if (figureIterator.hasMoreElements())
            {
                _r__value = ((FigureUV)figureIterator.nextElement()).getReferencePoint();
            }
            else
            {
                _r__value = null;
            }
        };
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override PointUV getStart()
    {
        return !this.figures.isEmpty() ? ((FigureUV)this.figures.front()).getStart() : null;
    }

    // -----------------------------------------------------------------------
    public override com.fenvovio.jgl.Sequence getSelfIntersections()
    {
        com.fenvovio.jgl.Sequence _r__value;
        com.fenvovio.jgl.Sequence intersections = new com.fenvovio.jgl.Array();
        {
            com.fenvovio.jgl.Sequence myFigures = this.getFigures();
            {
                for (int myFigureIndex = 0; myFigureIndex < myFigures.size(); myFigureIndex++)
                {
                    FigureUV myFigure = (FigureUV)myFigures.at(myFigureIndex);
                    com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)myFigure.getSelfIntersections()), (com.fenvovio.jgl.Container)intersections);
                    {
                        for (int childFigureIndex = myFigureIndex + 1; childFigureIndex < myFigures.size(); childFigureIndex++)
                        {
                            FigureUV childFigure = (FigureUV)myFigures.at(childFigureIndex);
                            com.fenvovio.jgl.Sequence childFigureIntersections = myFigure.getIntersections(childFigure);
                            if (myFigure.isOpen() && childFigure.isOpen())
                            {
                                {
                                    com.fenvovio.jgl.ForwardIterator intPointIter = childFigureIntersections.start();
                                    while (intPointIter.hasMoreElements())
                                    {
                                        PointUV intPoint = (PointUV)intPointIter.nextElement();
                                        if ((myFigure.getStart().Equals(intPoint) || myFigure.getEnd().Equals(intPoint)) && (childFigure.getStart().Equals(intPoint) || childFigure.getEnd().Equals(intPoint)))
                                        {
                                            continue;
                                        }
                                        intersections.add((object)intPoint);
                                    }
                                }
                            }
                            else
                            {
                                com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)childFigureIntersections), (com.fenvovio.jgl.Container)intersections);
                            }
                        }
                    }
                }
            }
        };
        _r__value = intersections;
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override bool hasPolyvalentPoints()
    {
        bool _r__value;
        com.fenvovio.jgl.Sequence outerFigures = new com.fenvovio.jgl.Array();
        com.fenvovio.jgl.Sequence innerFigures = new com.fenvovio.jgl.Array();
        {
            com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)this.figures), (com.fenvovio.jgl.Container)outerFigures);
            com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)this.figures), (com.fenvovio.jgl.Container)innerFigures);
        }
        {
            com.fenvovio.jgl.ForwardIterator outerFiguresIter = outerFigures.start();
            while (!outerFiguresIter.atEnd())
            {
                FigureUV outerFigure = (FigureUV)outerFiguresIter.nextElement();
                bool matchFound = false;
                com.fenvovio.jgl.ForwardIterator innerFiguresIter = innerFigures.start();
                while (!innerFiguresIter.atEnd())
                {
                    FigureUV innerFigure = (FigureUV)innerFiguresIter.nextElement();
                    if (!innerFigure.Equals((object)outerFigure) && !outerFigure.getExtents().isEmpty() && !innerFigure.getExtents().isEmpty())
                    {
                        if (outerFigure.getStart().Equals(innerFigure.getStart()) || outerFigure.getStart().Equals(innerFigure.getEnd()))
                        {
                            if (!matchFound)
                            {
                                matchFound = true;
                                continue;
                            }
                            return true;
                        }
                    }
                }
            }
        }
        _r__value = false;
        return _r__value;
    }

    // -----------------------------------------------------------------------
    public override bool isDegenerate()
    {
        bool isDegenerate = false;
        return isDegenerate;
    }

    // -----------------------------------------------------------------------
    public override void processPrimitives(IFigureFunctionUV function)
    {
        com.fenvovio.jgl.algorithms.Applying.forEach(((com.fenvovio.jgl.Container)this.figures), new CompositeFigureUV.PrimitiveProcessor(this, function));
    }

    // -----------------------------------------------------------------------
    public override void reverse()
    {
        {
            {
                com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
                while (!iter.atEnd())
                {
                    FigureUV figure = (FigureUV)iter.nextElement();
                    {
                        figure.reverse();
                    }
                }
            }
            {
                com.fenvovio.jgl.algorithms.Reversing.reverse(((com.fenvovio.jgl.Container)this.figures));
            }
            this.resetCachedData();
            this.isFigureSetReady = false;
        }
    }

    // -----------------------------------------------------------------------
    public override void setSegmentCount(int segmentCount)
    {
        {
            com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
            while (!iter.atEnd())
            {
                ((FigureUV)iter.nextElement()).setSegmentCount(segmentCount);
            };
        };
    }

    // -----------------------------------------------------------------------
    [JavaFlags(4)]
    public override CompositeFigureUV addClipResult(FigureUV clippingFigure, CompositeFigureUV result, bool isClippingFigureClosed, ExtentUV clippingFigureExtents) /**
	 * Performs composite clipping test recursively through its children.
	 */
    {
        CompositeFigureUV _r__value;
        {
            com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
            while (!iter.atEnd())
            {
                result = ((FigureUV)iter.nextElement()).addClipResult(clippingFigure, result, isClippingFigureClosed, clippingFigureExtents);
            };
        };
        _r__value = result;
        return _r__value;
    }

    // -----------------------------------------------------------------------
    [JavaFlags(4)]
    public override void generateMeshData()
    {
        int verticesCount = 0;
        int faceDataCount = 0;
        {
            java.util.Enumeration figuresEnum = this.figures.elements();
            while (figuresEnum.hasMoreElements())
            {
                FigureUV figure = (FigureUV)figuresEnum.nextElement();
                verticesCount += figure.getVertexCount();
                faceDataCount += figure.getFaceDataSize() - 1;
            }
        }
        ++faceDataCount;
        float[] vertices = new float[verticesCount * 3];
        int[] faceData = new int[faceDataCount];
        int vertexOffset = 0;
        int vertexDataOffset = 0;
        int faceDataOffset = 0;
        {
            java.util.Enumeration figuresEnum = this.figures.elements();
            while (figuresEnum.hasMoreElements())
            {
                FigureUV figure = (FigureUV)figuresEnum.nextElement();
                com.fenvovio.jgl.adapters.FloatArray figureVertices = figure.getVertexData();
                com.fenvovio.jgl.adapters.IntArray figureData = figure.getFaceData();
                for (int faceDataIndex = 0; faceDataIndex < figureData.size(); faceDataIndex++)
                {
                    faceData[faceDataOffset + faceDataIndex] = figureData.intAt(faceDataIndex) + vertexOffset;
                }
                {
                    int faceSizeIndex = 0;
                    int faceSize;
                    while ((faceSize = figureData.intAt(faceSizeIndex)) > 0)
                    {
                        faceData[faceDataOffset] = faceSize;
                        faceDataOffset += faceSize + 1;
                        faceSizeIndex += faceSize + 1;
                    };
                }
                int vertexDataSize = figureVertices.size();
                for (int vertexDataIndex = 0; vertexDataIndex < vertexDataSize; vertexDataIndex++)
                {
                    vertices[vertexDataOffset + vertexDataIndex] = figureVertices.floatAt(vertexDataIndex);
                }
                vertexOffset += vertexDataSize / 3;
                faceData[faceDataCount - 1] = 0;
                vertexDataOffset += vertexDataSize;
            }
        };
        this.setMeshData(vertices, faceData);
    }

    // -----------------------------------------------------------------------
    private void analyzeFigureSet()
    {
        {
            if (!this.isFigureSetReady)
            {
                this.isFigureSetReady = true;
                this.closedFigures = new com.fenvovio.jgl.Array();
                this.openFigures = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.ForwardIterator figureIterator = this.figures.start();
                {
                    while (!figureIterator.atEnd())
                    {
                        FigureUV figure = (FigureUV)figureIterator.nextElement();
                        com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)figure.getClosedFigures()), (com.fenvovio.jgl.Container)this.closedFigures);
                        com.fenvovio.jgl.algorithms.Copying.copy(((com.fenvovio.jgl.Container)figure.getOpenFigures()), (com.fenvovio.jgl.Container)this.openFigures);
                    };
                };
                this.analyzeOpenFigureSet();
            }
        }
    }

    // -----------------------------------------------------------------------
    private void analyzeOpenFigureSet()
    {
        com.fenvovio.jgl.Sequence closedList = new com.fenvovio.jgl.Array();
        com.fenvovio.jgl.Sequence openList = new com.fenvovio.jgl.Array();
        com.fenvovio.jgl.DList figureQueue = new com.fenvovio.jgl.DList();
        FigureUV detectedFigure;
        FigureUV firstOpenFigure;
        PointUV startPoint = PointUV.ORIGIN_UV;
        PointUV endPoint = PointUV.ORIGIN_UV;
        bool startNewChain = true;
        bool searchBackward = true;
        bool searchForward = true;
        CompositeFigureUV chain;
        while (!this.openFigures.isEmpty())
        {
            if (startNewChain)
            {
                firstOpenFigure = (FigureUV)this.openFigures.popFront();
                figureQueue.clear();
                figureQueue.add(firstOpenFigure);
                startNewChain = false;
                startPoint = firstOpenFigure.getStart();
                endPoint = firstOpenFigure.getEnd();
                searchBackward = true;
                searchForward = true;
            }
            if (searchBackward)
            {
                detectedFigure = (FigureUV)com.fenvovio.jgl.algorithms.Finding.detect((com.fenvovio.jgl.Container)this.openFigures, new CompositeFigureUV.ContinuityUnaryPredicate(this, startPoint));
                if (detectedFigure != null)
                {
                    figureQueue.insert(0, detectedFigure);
                    this.openFigures.remove(detectedFigure);
                    if (startPoint.Equals(detectedFigure.getStart()))
                    {
                        detectedFigure.reverse();
                    }
                    startPoint = detectedFigure.getStart();
                    if (startPoint.Equals(endPoint))
                    {
                        searchBackward = false;
                        searchForward = false;
                    }
                }
                else
                {
                    searchBackward = false;
                }
            }
            if (searchForward)
            {
                detectedFigure = (FigureUV)com.fenvovio.jgl.algorithms.Finding.detect((com.fenvovio.jgl.Container)this.openFigures, new CompositeFigureUV.ContinuityUnaryPredicate(this, endPoint));
                if (detectedFigure != null)
                {
                    figureQueue.add(detectedFigure);
                    this.openFigures.remove(detectedFigure);
                    if (endPoint.Equals(detectedFigure.getEnd()))
                    {
                        detectedFigure.reverse();
                    }
                    endPoint = detectedFigure.getEnd();
                    if (startPoint.Equals(endPoint))
                    {
                        searchBackward = false;
                        searchForward = false;
                    }
                }
                else
                {
                    searchForward = false;
                }
            }
            if (this.openFigures.isEmpty() || !searchForward && !searchBackward)
            {
                if (figureQueue.size() > 1)
                {
                    chain = new CompositeFigureUV();
                    chain.addFigures((com.fenvovio.jgl.Sequence)figureQueue.MemberwiseClone());
                    if (endPoint.Equals(startPoint))
                    {
                        closedList.add(chain);
                    }
                    else
                    {
                        openList.add(chain);
                    }
                }
                else
                {
                    openList.add(figureQueue.at(0));
                }
                startNewChain = true;
            }
        }
        {
            this.openFigures = openList;
        }
        {
            java.util.Enumeration closedEnum = closedList.elements();
            while (closedEnum.hasMoreElements())
            {
                this.closedFigures.add(closedEnum.nextElement());
            }
        }
    }

    // -----------------------------------------------------------------------
    // <summary>
    // Checks to see if point is shared by two figures
    // </summary>
    private bool isPointDivalent(PointUV point)
    {
        bool firstPointStored = false;
        {
            if (this.figures.size() > 1)
            {
                {
                    com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
                    while (!iter.atEnd())
                    {
                        FigureUV figure = (FigureUV)iter.nextElement();
                        {
                            if (figure.getStart().Equals(point) || figure.getEnd().Equals(point))
                            {
                                if (!firstPointStored)
                                {
                                    firstPointStored = true;
                                    continue;
                                }
                                return true;
                            }
                        }
                    };
                };
            }
        }
        return false;
    }

    // -----------------------------------------------------------------------
    public override void modifyFigure(PointUV referencePoint)
    {
        {
            com.fenvovio.jgl.ForwardIterator iter = this.figures.start();
            while (!iter.atEnd())
            {
                ((FigureUV)iter.nextElement()).modifyFigure(referencePoint);
            };
        };
    }

    // -----------------------------------------------------------------------
    private bool removePoint(com.fenvovio.jgl.Sequence points, PointUV pointToRemove)
    {
        return points.remove((object)pointToRemove) > 0;
    }

    // -----------------------------------------------------------------------
    public virtual void debugDump(string prefix)
    {
        {
            if (prefix == null)
            {
                prefix = "";
            }
            java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append(ApplicationContext.getShortClassNameAndHash(this)).ToString());
            prefix = new java.lang.StringBuffer().append(prefix).append("   ").ToString();
            {
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("===========================").ToString());
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("figures.size ()      = ").append(this.figures.size()).ToString());
                this.debugDumpFigures(new java.lang.StringBuffer().append(prefix).append("   ").ToString());
                {
                    this.getClosedFigures();
                    this.getOpenFigures();
                }
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("===========================").ToString());
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("closedFigures.size() = ").append(this.closedFigures.size()).ToString());
                this.debugDumpClosedFigures(new java.lang.StringBuffer().append(prefix).append("   ").ToString());
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("===========================").ToString());
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("openFigures.size()   = ").append(this.openFigures.size()).ToString());
                this.debugDumpOpenFigures(new java.lang.StringBuffer().append(prefix).append("   ").ToString());
            }
        };
    }

    // -----------------------------------------------------------------------
    private void debugDumpFigures(string prefix)
    {
        {
            java.util.Enumeration figuresEnum = this.figures.elements();
            int figureNum = 0;
            while (figuresEnum.hasMoreElements())
            {
                FigureUV figure = (FigureUV)figuresEnum.nextElement();
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("figure[").append(figureNum).append("] = ").append(ApplicationContext.getShortClassName(figure)).append("start = ").append(figure.getStart().toString(10, 3)).append("   end = ").append(figure.getEnd().toString(10, 3)).ToString());
                if (figure is CompositeFigureUV)
                {
                    {
                        ((CompositeFigureUV)figure).debugDumpFigures(new java.lang.StringBuffer().append(prefix).append("   ").ToString());
                    }
                }
                figureNum += 1;
            }
        }
    }

    // -----------------------------------------------------------------------
    private void debugDumpClosedFigures(string prefix)
    {
        {
            this.getClosedFigures();
            java.util.Enumeration figuresEnum = this.closedFigures.elements();
            int figureNum = 0;
            while (figuresEnum.hasMoreElements())
            {
                FigureUV figure = (FigureUV)figuresEnum.nextElement();
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("closedFigure[").append(figureNum).append("] ").append(ApplicationContext.getShortClassNameAndHash(figure)).ToString());
                if (figure is CompositeFigureUV)
                {
                    {
                        CompositeFigureUV compositeFigure = (CompositeFigureUV)figure;
                        compositeFigure.debugDumpFigures(new java.lang.StringBuffer().append(prefix).append("   ").ToString());
                    }
                }
                figureNum += 1;
            }
        }
    }

    // -----------------------------------------------------------------------
    private void debugDumpOpenFigures(string prefix)
    {
        {
            this.getOpenFigures();
            java.util.Enumeration figuresEnum = this.openFigures.elements();
            int figureNum = 0;
            while (figuresEnum.hasMoreElements())
            {
                FigureUV figure = (FigureUV)figuresEnum.nextElement();
                java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("openFigure[").append(figureNum).append("] ").append(ApplicationContext.getShortClassNameAndHash(figure)).ToString());
                if (figure is CompositeFigureUV)
                {
                    {
                        CompositeFigureUV compositeFigure = (CompositeFigureUV)figure;
                        compositeFigure.debugDumpFigures(new java.lang.StringBuffer().append(prefix).append("   ").ToString());
                    }
                }
                figureNum += 1;
            }
        }
    }

    // -----------------------------------------------------------------------
    [InnerAttribute]
    [JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
    [JavaFlags(49)]
    public sealed class GreaterFigureExtent : com.fenvovio.jgl.BinaryPredicate
    {
        [JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private CompositeFigureUV outer;
        // ------------------------------------------------------
        public bool execute(object first, object second)
        {
            ExtentUV firstExtents = ((FigureUV)first).getExtents();
            ExtentUV secondExtents = ((FigureUV)second).getExtents();
            return firstExtents.getArea() > secondExtents.getArea();
        }

        public GreaterFigureExtent(CompositeFigureUV outer)
        {
            this.outer = outer;
            if (outer == null)
            {
                ObjectImpl.getClass(outer);
            }
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }

    // -----------------------------------------------------------------------
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
    [InnerAttribute]
    [JavaFlags(34)]
    private class ContinuityUnaryPredicate : com.fenvovio.jgl.UnaryPredicate
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private CompositeFigureUV outer;
        // -----------------------------------
        public ContinuityUnaryPredicate(CompositeFigureUV outer, PointUV sharedPoint)
        {
            this.outer = outer;
            if (outer == null)
            {
                ObjectImpl.getClass(outer);
            }
            this.sharedPoint = sharedPoint;
        }

        // -----------------------------------
        public virtual bool execute(object @object)
        {
            FigureUV figure = (FigureUV)@object;
            return sharedPoint.Equals(figure.getStart()) || sharedPoint.Equals(figure.getEnd());
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        // -----------------------------------
        private PointUV sharedPoint;
    }

    // -----------------------------------------------------------------------
    [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
    [InnerAttribute]
    [JavaFlags(32)]
    public class PrimitiveProcessor : com.fenvovio.jgl.UnaryFunction
    {
        [JavaFlags(32770)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private CompositeFigureUV outer;
        // -----------------------------------
        [JavaFlags(16)]
        public readonly IFigureFunctionUV function;

        // -----------------------------------
        public virtual object execute(object @object)
        {
            if (@object is FigureUV)
            {
                ((FigureUV)@object).processPrimitives(function);
            }
            return @object;
        }

        // -----------------------------------
        public PrimitiveProcessor(CompositeFigureUV outer, IFigureFunctionUV function)
        {
            this.outer = outer;
            if (outer == null)
            {
                ObjectImpl.getClass(outer);
            }
            this.function = function;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
}
