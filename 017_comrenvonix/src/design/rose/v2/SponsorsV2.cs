/*
 * Converts two-dimensional (UV) geometry and reference-figure objects to and from STEP entities,
 * with one ConversionSponsor subclass for each entity name passed to the base constructor. Each
 * exportObject writes the source's parts as named attributes on a RoseObject and hands nested
 * objects to getExportObject, so their own sponsors convert them. Each importObject reads the same
 * attribute names back, converts nested entities with getImportObject and casts them to the types
 * the setters need. PolyPointSponsorUVV2 holds the "points" aggregate logic that polylines and
 * splines share. ReferenceFigureSponsorUVV2 writes and reads the "isFixed" and "constraintContext"
 * attributes that reference points, axes and circles build on. Within one sponsor, export and
 * import must use matching attribute names and value kinds for an object to round-trip.
 */
using System;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using Class = java.lang.Class;

namespace com.renvonix.design.rose.v2 {
    /// <summary>
    /// Maps NodeUV to the "NodeUV" entity, whose only content is its point holder, stored under
    /// "nodeHolder".
    /// </summary>
    public sealed class NodeSponsorUVV2 : ConversionSponsor  {

        public NodeSponsorUVV2(STEPConverter converter) : base(converter, Class.FromType(typeof(NodeUV)), "NodeUV")  {
        }
        //====================================================================

        public override void exportObject(RoseObject entity, Object source)  {                      
            // The source must be a NodeUV; any other type makes this cast throw
            // InvalidCastException.
            NodeUV nodeUV = (NodeUV) source; 
            entity.putObject(getExportObject(nodeUV.getNodeHolder()), "nodeHolder");
        }
        //========================================================================
        public override Object importObject(RoseObject entity)  {
            NodeUV nodeUV = new NodeUV();
            // The imported holder is cast to the concrete OwnedPointHolderUV, so the "nodeHolder"
            // entity has to convert to that class.
            nodeUV.setNodeHolder((OwnedPointHolderUV) getImportObject(entity.getObject("nodeHolder")));
            return nodeUV;
        }
    }
    /// <summary>
    /// Maps OwnedAngleHolderUV to an entity that holds only its AngleUV, under "angle".
    /// </summary>
    public sealed class OwnedAngleHolderSponsorUVV2 : ConversionSponsor  {

        public OwnedAngleHolderSponsorUVV2(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(OwnedAngleHolderUV)), "OwnedAngleHolderUV")  {
        }
        //====================================================================

        public override void exportObject(RoseObject entity, Object source)  {                      
            OwnedAngleHolderUV angleHolderUV = (OwnedAngleHolderUV) source; 
            entity.putObject(getExportObject(angleHolderUV.getAngle()), "angle");
        }
        //========================================================================
        public override Object importObject(RoseObject entity)  {
            OwnedAngleHolderUV angleHolderUV = new OwnedAngleHolderUV();
            angleHolderUV.setAngle((AngleUV) getImportObject(entity.getObject("angle")));
            return angleHolderUV;
        }
    }
    public sealed class OwnedAxisHolderSponsorUVV2 : ConversionSponsor  {

        public OwnedAxisHolderSponsorUVV2(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(OwnedAxisHolderUV)), "OwnedAxisHolderUV")  {
        }
        //====================================================================

        public override void exportObject(RoseObject entity, Object source)  {                      
            // Besides the axis, the perpendicular flag is stored as a plain boolean attribute, and
            // import restores both so the holder round-trips.
            OwnedAxisHolderUV axisHolderUV = (OwnedAxisHolderUV) source; 
            entity.putObject(getExportObject(axisHolderUV.getAxis()), "axis");
            entity.putBoolean(axisHolderUV.isPerpendicular(), "isPerpendicular");
        }
        //========================================================================
        public override Object importObject(RoseObject entity)  {
            OwnedAxisHolderUV axisHolderUV = new OwnedAxisHolderUV();
            axisHolderUV.setAxis((AxisUV) getImportObject(entity.getObject("axis")));
            axisHolderUV.setPerpendicular(entity.getBoolean("isPerpendicular"));
            return axisHolderUV;
        }
    }
    /// <summary>
    /// Registered for the IDoubleValueHolder interface, but both directions work with
    /// OwnedDoubleValueHolder, and the value is stored directly as a double rather than as a nested
    /// entity.
    /// </summary>
    public sealed class OwnedDoubleValueHolderSponsorV2 : ConversionSponsor  {

        public OwnedDoubleValueHolderSponsorV2(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(IDoubleValueHolder)), "OwnedDoubleValueHolder")  {
        }

        //====================================================================

        public override void exportObject(RoseObject entity, Object source)  {                      
            // This cast requires the source to be an OwnedDoubleValueHolder.
            OwnedDoubleValueHolder holderUV = (OwnedDoubleValueHolder) source; 
            entity.putDouble(holderUV.getValue(), "doubleValue");
        }
        //========================================================================
        public override Object importObject(RoseObject entity)  {
            OwnedDoubleValueHolder holderUV = new OwnedDoubleValueHolder();
            holderUV.setValue(entity.getDouble("doubleValue"));
            return holderUV;
        }
    }
    /// <summary>
    /// Registered for IPointHolderUV and written as "OwnedPointHolderUV"; import always creates an
    /// OwnedPointHolderUV, whichever holder was exported.
    /// </summary>
    public sealed class PointHolderSponsorUVV2 : ConversionSponsor  {
        public PointHolderSponsorUVV2(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(IPointHolderUV)), "OwnedPointHolderUV")  {
        }
        //====================================================================

        public override void exportObject(RoseObject entity, Object source)  {                        
            OwnedPointHolderUV pointHolderUV = (OwnedPointHolderUV) source; 
            entity.putObject(getExportObject(pointHolderUV.getPoint()), "point");
        }
        //========================================================================
        public override Object importObject(RoseObject entity)  {
            OwnedPointHolderUV pointHolderUV = new OwnedPointHolderUV();
            pointHolderUV.setPoint((PointUV) getImportObject(entity.getObject("point")));
            return pointHolderUV;
        }
    }
    /// <summary>
    /// Polylines reuse the "points" export of PolyPointSponsorUVV2 and supply only their own
    /// import.
    /// </summary>
    public class PolyLineSponsorUVV2 : PolyPointSponsorUVV2  {

        public PolyLineSponsorUVV2(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(PolyLineUV)), "PolyLineUV")  {
        }
        //====================================================================
        public sealed override Object importObject(RoseObject entity)  {
            com.renvonix.geometry.PolyLineUV polyLineUV = new PolyLineUV();
            // The holders come back in stored order, so the polyline's vertex order matches the
            // exported one.
            polyLineUV.setPointHolders(getImportedPointHolders(entity));
            return polyLineUV;
        }
    }
    /// <summary>
    /// Base for sponsors of shapes defined by an ordered list of point holders; subclasses pass
    /// their own class and entity name and inherit the "points" aggregate handling.
    /// </summary>
    public abstract class PolyPointSponsorUVV2 : ConversionSponsor  {

        public PolyPointSponsorUVV2(STEPConverter converter, Class sponsorClass, String entityName) : 
            base(converter, sponsorClass, entityName)  {
        }
        //====================================================================

        //====================================================================
        public override void exportObject(RoseObject entity, Object source)  {
            PolyPointUV polyPointUV = (PolyPointUV) source; 
            // Each point holder becomes one element of an aggregate typed "OwnedPointHolderUV", in
            // the order getPointHolders returns them.
            entity.putAggregate(
                newExportAggregate("OwnedPointHolderUV", polyPointUV.getPointHolders())
                ,"points");
        }
        //====================================================================
        public Sequence getImportedPointHolders(RoseObject entity)  {
            // Rebuilds the holders in aggregate order, so index 0 of "points" becomes the first
            // element; an aggregate with a count of 0 yields an empty Sequence.
            RoseAggregate agg = entity.getAggregate("points");
            int count = agg.getCount();
            Sequence seq = new Array();
            for (int i = 0; i < count; i++)  {
                // Each element is converted by its own sponsor and must implement IPointHolderUV
                // for this cast.
                seq.add((IPointHolderUV) getImportObject(agg.getObject(i)));
            }
            return seq;
        }
    }
    /// <summary>
    /// Stores a rectangle as four separately converted holders: start point, angle, height and
    /// width.
    /// </summary>
    public sealed class RectangleSponsorUVV2 : ConversionSponsor  {
        public RectangleSponsorUVV2(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(RectangleUV)), "RectangleUV")  {
        }
        //====================================================================
        public sealed override void exportObject(RoseObject entity, Object source)  {
            RectangleUV rectangleUV = (RectangleUV) source; 
            entity.putObject(getExportObject(rectangleUV.getStartHolder()), "startHolder");
            entity.putObject(getExportObject(rectangleUV.getAngleHolder()), "angleHolder");
            entity.putObject(getExportObject(rectangleUV.getHeightHolder()), "heightHolder");
            entity.putObject(getExportObject(rectangleUV.getWidthHolder()), "widthHolder");
        }
        //========================================================================
        public sealed override Object importObject(RoseObject entity)  {
            RectangleUV rectangleUV = new RectangleUV();
            // Import casts each holder to its concrete owned class, matching the sponsors in this
            // file that produce OwnedPointHolderUV, OwnedAngleHolderUV and OwnedDoubleValueHolder.
            rectangleUV.setStartHolder((OwnedPointHolderUV) getImportObject(entity.getObject("startHolder")));  
            rectangleUV.setAngleHolder((OwnedAngleHolderUV) getImportObject(entity.getObject("angleHolder")));  
            rectangleUV.setHeightHolder((OwnedDoubleValueHolder) getImportObject(entity.getObject("heightHolder")));
           rectangleUV.setWidthHolder((OwnedDoubleValueHolder) getImportObject(entity.getObject("widthHolder")));  
            return rectangleUV;
        }
    }
    /// <summary>
    /// Converts reference axes; an axis is stored as an origin point, a direction vector and the
    /// axis holders that depend on it.
    /// </summary>
    public sealed class ReferenceAxisSponsorUVV2 : ReferenceFigureSponsorUVV2  {

        public ReferenceAxisSponsorUVV2(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(IReferenceAxisUV)), "ReferenceAxisUV")  {
        }
        //====================================================================
        public override void doForceAssociation(RoseObject entity, Object target)  {
            ReferenceAxisSponsorUVV2 theSelf = this;    
            // Rather than creating a new figure, this fills an existing DCMReferenceAxisUV passed
            // as target: it replaces the axis, adds the stored dependents and pre-applies the
            // fixed flag, the same final step importObject takes for newly built figures.
            DCMReferenceAxisUV refAxis = (DCMReferenceAxisUV) target;
            refAxis.setAxis(getAxis(entity));
            theSelf.addDependentAxes(entity, refAxis);
            
            refAxis.getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
        }
        //====================================================================
        public override void exportObject(RoseObject entity, Object source)  {
            // The base writes "isFixed" and "constraintContext", which importReferenceFigure and
            // the base importObject read back.
            base.exportObject(entity, source);
            IReferenceAxisUV refAxisUV = (IReferenceAxisUV) source; 
            entity.putObject(getExportObject(refAxisUV.getOrigin()), "origin");
            entity.putObject(getExportObject(refAxisUV.getDirection()), "direction");
            // Dependents go into an "OwnedAxisHolderUV" aggregate, which addDependentAxes reads on
            // import.
            entity.putAggregate(
                newExportAggregate("OwnedAxisHolderUV", refAxisUV.getDependentAxes())
                ,"dependents");
        }
        //====================================================================
        public override ReferenceFigureUV importReferenceFigure(RoseObject entity) {
            ReferenceAxisSponsorUVV2 theSelf = this;
            // The constraint context is imported first because the DCMReferenceAxisUV constructor
            // needs the adapter along with the axis.
            DimensionSystemAdapterUV adapter = (DimensionSystemAdapterUV) theSelf.getImportObject(
                entity.getObject("constraintContext"));
            DCMReferenceAxisUV refAxis = new DCMReferenceAxisUV(adapter, theSelf.getAxis(entity));
            theSelf.addDependentAxes(entity, refAxis);  
            return refAxis;
        }
        //========================================================================
        private void addDependentAxes(RoseObject entity, DCMReferenceAxisUV refAxis)  {
            // Shared by import and forced association so both attach the same dependents; each
            // element must convert to an IAxisHolderUV and is added in aggregate order.
            RoseAggregate agg = entity.getAggregate("dependents");
            for (int i = 0; i < agg.getCount(); i++)  {
                IAxisHolderUV axisHolderUV = (IAxisHolderUV) getImportObject(agg.getObject(i));
                refAxis.addDependentAxis(axisHolderUV);
            }
        }
        //========================================================================
        private AxisUV getAxis(RoseObject entity)  {
            PointUV origin     = (PointUV) this.getImportObject(entity.getObject("origin"));
           VectorUV direction = (VectorUV) this.getImportObject(entity.getObject("direction"));
            // The axis is rebuilt from its two parts, because export stores origin and direction
            // rather than the AxisUV itself.
            return new AxisUV(origin, direction);
        }
    }
    /// <summary>
    /// Converts reference circles by storing the circle and its dependent double values, with the
    /// dependents typed "OwnedDoubleValueHolder".
    /// </summary>
    public sealed class ReferenceCircleSponsorUVV2 : ReferenceFigureSponsorUVV2  {

        public ReferenceCircleSponsorUVV2(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(IReferenceCircleUV)), "ReferenceCircleUV")  {
        }

        //====================================================================
        public override void exportObject(RoseObject entity, Object source)  {
            base.exportObject(entity, source);
            IReferenceCircleUV circleUV = (IReferenceCircleUV) source; 
            entity.putObject(getExportObject(circleUV.getCircle()), "circle");
            entity.putAggregate(
                newExportAggregate("OwnedDoubleValueHolder", circleUV.getDependentValues()),
                "dependents");
        }
        //========================================================================
        public override ReferenceFigureUV importReferenceFigure(RoseObject entity) {
            CircleUV circleUV = (CircleUV) getImportObject(entity.getObject("circle"));
            DimensionSystemAdapterUV adapter = (DimensionSystemAdapterUV) getImportObject(
                entity.getObject("constraintContext"));
            // The circle and the adapter are both needed to construct the DCM figure; dependents
            // are then attached in aggregate order.
            DCMReferenceCircleUV refCircleUV = new DCMReferenceCircleUV(adapter, circleUV);
            RoseAggregate agg = entity.getAggregate("dependents");
            for (int i = 0; i < agg.getCount(); i++)  {
                IDoubleValueHolder holderUV = 
                    (IDoubleValueHolder) getImportObject(agg.getObject(i));
                refCircleUV.addDependentValue(holderUV);
            }
            return refCircleUV;
        }
    }
    /// <summary>
    /// Base for reference-figure sponsors: it owns the shared "isFixed" and "constraintContext"
    /// attributes and seals importObject, so every subclass import runs importReferenceFigure and
    /// then pre-applies the fixed flag.
    /// </summary>
    public abstract class ReferenceFigureSponsorUVV2 : ConversionSponsor  {

        /// <summary>
        /// Builds the figure with its geometry and dependents; the caller applies "isFixed"
        /// afterwards, so implementations need not do it.
        /// </summary>
        public abstract ReferenceFigureUV importReferenceFigure(RoseObject entity);
        //=============================================================================
        public ReferenceFigureSponsorUVV2(STEPConverter converter, 
            Class sponsorClass, String entityName) : 
                base(converter, sponsorClass, entityName)  {
        }
        //====================================================================
        public override void exportObject(RoseObject entity, Object source)  {
            ReferenceFigureUV refFigureUV = (ReferenceFigureUV) source; 
            entity.putBoolean(refFigureUV.isFixed(), "isFixed");
            entity.putObject(getExportObject(refFigureUV.getConstraintContext()), "constraintContext");
        }
        //========================================================================
        public sealed override Object importObject(RoseObject entity) {
            // The result is cast to IApplicationGeometryHolderUV below, so each implementation
            // must return an object of that type.
            ReferenceFigureUV refFigureUV = importReferenceFigure(entity);

            // the new guys require pre-application to set createdFixed.
            // they are not doing an afterCreate because they do not support
            // addComponent() for anything. so preApply does the job.
            ((IApplicationGeometryHolderUV) refFigureUV).getGeometry().preApplyFixed(entity.getBoolean("isFixed")); 
            return refFigureUV;
        }
    }
    /// <summary>
    /// Converts reference points by storing the point and its dependent point holders.
    /// </summary>
    public sealed class ReferencePointSponsorUVV2 : ReferenceFigureSponsorUVV2  {

        public ReferencePointSponsorUVV2(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(IReferencePointUV)), "ReferencePointUV")  {
        }
        //====================================================================
        public override void doForceAssociation(RoseObject entity, Object target)  {
            ReferencePointSponsorUVV2 theSelf = this;

            // Forced association updates an existing DCMReferencePointUV in place, in this order:
            // point, dependents, then the fixed flag.
            DCMReferencePointUV refPoint = (DCMReferencePointUV) target;
            PointUV point = (PointUV) theSelf.getImportObject(entity.getObject("point"));
            refPoint.setPoint(point);
            theSelf.addDependentPoints(entity, refPoint);
            
            refPoint.getGeometry().preApplyFixed(entity.getBoolean("isFixed"));
        }
        //====================================================================
        public override void exportObject(RoseObject entity, Object source)  {
            base.exportObject(entity, source);
            // The source must be a ReferencePointUV for this cast to succeed.
            ReferencePointUV refPointUV = (ReferencePointUV) source; 
            entity.putObject(getExportObject(refPointUV.getPoint()), "point");
            // Dependents are written as "OwnedPointHolderUV" entities, the same entity name
            // PointHolderSponsorUVV2 uses.
            entity.putAggregate(
                newExportAggregate("OwnedPointHolderUV", refPointUV.getDependentPoints()),
                "dependents");
        }
        //====================================================================
        public override ReferenceFigureUV importReferenceFigure(RoseObject entity) {
            ReferencePointSponsorUVV2 theSelf = this;

            PointUV point = (PointUV) theSelf.getImportObject(entity.getObject("point"));
            DimensionSystemAdapterUV adapter = (DimensionSystemAdapterUV) theSelf.getImportObject(
                entity.getObject("constraintContext"));
            // The adapter from "constraintContext" and the point are both passed to the
            // constructor; dependents are added after it.
            DCMReferencePointUV refPoint = new DCMReferencePointUV(adapter, point);
            theSelf.addDependentPoints(entity, refPoint);
            return refPoint;
        }
        //========================================================================
        private void addDependentPoints(RoseObject entity, DCMReferencePointUV refPoint)  {
            // Each dependent must convert to an IPointHolderUV and is added in aggregate order.
            RoseAggregate agg = entity.getAggregate("dependents");
            for (int i = 0; i < agg.getCount(); i++)  {
                IPointHolderUV holderUV = 
                    (IPointHolderUV) getImportObject(agg.getObject(i));
                refPoint.addDependentPoint(holderUV);
            }
        }
    }
    /// <summary>
    /// Splines store the point holders inherited from PolyPointSponsorUVV2 plus a separate
    /// aggregate of mesh points.
    /// </summary>
    public class SplineSponsorUVV2 : PolyPointSponsorUVV2 {
        public SplineSponsorUVV2(STEPConverter converter) : 
            base(converter, Class.FromType(typeof(SplineUV)), "SplineUV")  {
        }
        //========================================================================
        public override void exportObject(RoseObject entity, Object source)  {
            // The base call writes "points" first; "meshPoints" is then added as a
            // "cartesian_point" aggregate alongside it.
            base.exportObject(entity, source);
            SplineUV splineUV = (SplineUV) source; 
           entity.putAggregate(
               newExportAggregate("cartesian_point", splineUV.getMeshPoints()), 
               "meshPoints");
        }

        //========================================================================
        public sealed override Object importObject(RoseObject entity)  {
            // The spline is constructed from its point holders, and the mesh points are then
            // collected by getImportAggregate into a fresh Sequence and set on it.
            SplineUV splineUV = new SplineUV(getImportedPointHolders(entity));
            Sequence seq = new Array(); 
            getImportAggregate(entity.getAggregate("meshPoints"),  seq);
            splineUV.setMeshPoints(seq);
            return splineUV;
        }    }
}
