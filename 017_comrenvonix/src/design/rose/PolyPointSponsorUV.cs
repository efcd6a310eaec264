/*
 * Base class for UV poly-point sponsors. Export turns each owned point holder into a 2D cartesian
 * point inside a "points" list, and addPointsToPolyPoint, called by subclass import code, rebuilds
 * one OwnedPointHolderUV for each list entry. It also records which holder a reference depends on
 * by that holder's position in the sequence, and on import reattaches the holder at the same
 * position, so both sides rely on holders keeping their order.
 */
using System;
using com.ms.vjsharp.cor;
using java.util;
using System.Runtime.Remoting.Messaging;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose {
    [JavaInterfaces("1;com/renvonix/design/rose/IReferenceDependent;")]
    public abstract class PolyPointSponsorUV : ConversionSponsor, IReferenceDependent {
        [JavaFlags(0)]
        public PolyPointSponsorUV(STEPConverter converter, java.lang.Class sponsorClass, String entityName)
            : base(converter, sponsorClass, entityName)
        {
        }
        public virtual void exportDependentIndex(com.renvonix.geometry.OwnedValue holder, RoseObject referenceDependent) {
            com.renvonix.geometry.PolyPointUV polyPoint = (com.renvonix.geometry.PolyPointUV)holder.getOwner();
            Sequence points = polyPoint.getPointHolders();
            // The stored position is the holder's index among its owner's point holders: for
            // holders [a, b, c] and holder b, 1 is written.
            int index = points.indexOf(holder);
            referenceDependent.putInteger(index, "dependentIndex");
        }
        public virtual void addDependenceToReference(Object dependent, RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV @ref) {
            com.renvonix.geometry.PolyPointUV polyPoint = (com.renvonix.geometry.PolyPointUV)dependent;
            int index = referenceDependent.getInteger("dependentIndex");
            com.renvonix.constraint.server.ReferencePointUV ref_Renamed = (com.renvonix.constraint.server.ReferencePointUV)(object)@ref;
            // A negative stored index adds no dependent point. A non-negative one picks the holder
            // at that position, which matches the exported holder because the list is rebuilt in
            // export order.
            if (index >= 0) {
                ref_Renamed.addDependentPoint((com.renvonix.geometry.OwnedPointHolderUV)polyPoint.getPointHolders().at(index));
            }
        }
        [JavaFlags(4)]
        virtual public void addPointsToList(com.renvonix.geometry.PolyPointUV polyPoint, RoseAggregate listOfCartesianPoints) {
            Sequence points = polyPoint.getPointHolders();
            ForwardIterator iteratorPoint = points.start();
            while (!iteratorPoint.atEnd()) {
                com.renvonix.geometry.OwnedPointHolderUV owner = (com.renvonix.geometry.OwnedPointHolderUV)iteratorPoint.nextElement();
                RoseObject tempObj = com.renvonix.rose.RoseUtility.newCartesianPoint2D(getConverter().getRoseDesign(), owner.getPoint());
                listOfCartesianPoints.addObject(tempObj);
            }
        }
        [JavaFlags(4)]
        virtual public void addPointsToPolyPoint(com.renvonix.geometry.PolyPointUV polyPoints, RoseAggregate cartesianPoints) {
            int size = cartesianPoints.getCount();
            // The holder sequence is built anew and replaces the old one in a single
            // setPointHolders call; an empty aggregate yields an empty sequence.
            Sequence points = new com.fenvovio.jgl.Array();
            for (int i = 0; (i < size); i++) {
                // Each holder is created with the poly-point as its owner before its point is set.
                com.renvonix.geometry.OwnedPointHolderUV point = new com.renvonix.geometry.OwnedPointHolderUV(polyPoints);
                point.setPoint(com.renvonix.rose.RoseUtility.makePointUV(cartesianPoints.getObject(i)));
                points.pushBack(point);
            }
            polyPoints.setPointHolders(points);
        }
        [JavaFlags(4)]
        override public void exportObject(RoseObject entity, object source) {
            com.renvonix.geometry.PolyPointUV polyPoint = (com.renvonix.geometry.PolyPointUV)source;
            RoseAggregate aggregateOfCartesianPoints = getConverter().getRoseDesign().newListAggregation("cartesian_point");
            addPointsToList(polyPoint, aggregateOfCartesianPoints);
            entity.putAggregate(aggregateOfCartesianPoints, "points");
        }
    }
}
