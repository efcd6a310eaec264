/*
 * Maps a loft operation onto a Rose entity and back, on top of the boolean-operation handling in
 * the base sponsor. Export lets the base write the common data first. It then fills five
 * aggregates through nested aggregate functions, one per element kind, and ends with four flags
 * and the guide curve type. Import turns the stage and guide aggregates back into objects and
 * reads the three per-stage lists, using zero-filled lists when a list is absent. It then builds
 * the operation in the workspace that the DesignWorkspace sponsor reports. Attribute names written
 * on export must match the names read on import exactly.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
namespace com.renvonix.design.rose
{
    
    
    public class LoftOperationSponsor : BooleanOperationSponsor
    {
        /// <summary>
        /// Binds this sponsor to the LoftOperation class and the entity name "LoftOperation"
        /// through the base constructor.
        /// </summary>
        [JavaFlags(0)]
        public LoftOperationSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(LoftOperation)), "LoftOperation")
        {
        }
        
        /// <summary>
        /// Writes the base boolean-operation data first, then the loft-specific attributes. Stages
        /// and guide curves use the same LoftOperationProxy union type but go through different
        /// functions, because guides also accept 3D sketches. Take-off values and angles are
        /// written as doubles and tangency controls as integers. An element of the wrong type
        /// raises a RoseException from its function.
        /// </summary>
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            // The cast expects only LoftOperation sources; any other object fails here with an
            // invalid cast.
            LoftOperation loftOp = ((LoftOperation)(source));
            RoseAggregate agg;
            // Each stage becomes one union element, in the order getLoftStages returns them.
            agg = this.newExportAggregate("LoftOperationProxy", 
                    loftOp.getLoftStages(), 
                    new LoftOperationSponsor.LoftStageAggregateFunction(this));
            entity.putAggregate(agg, "targetProxies");
            agg = this.newExportAggregate("LoftOperationProxy", 
                    loftOp.getLoftableGuideCurves(), 
                    new LoftOperationSponsor.GuideCurveAggregateFunction(this));
            entity.putAggregate(agg, "guideProxies");
            RoseAggregate takeOffValAggr;
            takeOffValAggr = this.newExportAggregate("double", loftOp.getTakeOffValues(), 
                    new LoftOperationSponsor.TakeOffValueAggregateFunction(this));
            entity.putAggregate(takeOffValAggr, "takeOffValues");
            RoseAggregate takeOffAngleAggr;
            takeOffAngleAggr = this.newExportAggregate("double", loftOp.getTakeOffAngles(), 
                    new LoftOperationSponsor.TakeOffAngleAggregateFunction(this));
            entity.putAggregate(takeOffAngleAggr, "takeOffAngles");
            RoseAggregate tangentControlAggr;
            tangentControlAggr = this.newExportAggregate("Integer", loftOp.getTangencyControls(), 
                    new LoftOperationSponsor.TangencyControlAggregateFunction(this));
            entity.putAggregate(tangentControlAggr, "tangentControls");
            // The four flags and the guide curve type are plain scalar attributes, read back by
            // the same names in newImportBooleanOperation.
            entity.putBoolean(loftOp.useSimplified(), "useSimplified");
            entity.putBoolean(loftOp.minimizeTwist(), "minimizeTwist");
            entity.putBoolean(loftOp.closedBody(), "closedBody");
            entity.putBoolean(loftOp.isMinimizeCurvature(), "isMinimizeCurvature");
            entity.putInteger(loftOp.getGuideCurveType(), "guideCurveType");
        }
        
        /// <summary>
        /// Passes the boolean operator from the caller unchanged to the new LoftOperation. Targets
        /// and guides are imported first, because the stage count n0 sets the size of any missing
        /// per-stage list.
        /// </summary>
        [JavaFlags(4)]
        public override BooleanOperation newImportBooleanOperation(
                RoseObject entity, 
                BooleanOperator @operator)
        {
            // Stage targets keep their order in the aggregate; nothing here reorders them or
            // removes duplicates.
            RoseAggregate aggregate = entity.getAggregate("targetProxies");
            int n0 = aggregate.getCount();
            Sequence targets = new Array();
            int counter0;
            for (counter0 = 0; counter0 < n0; counter0++)
            {
                // Each element is a union; reading it through its own current attribute name gives
                // the entity it wraps, the one the export side stored with putUnionObject.
                RoseObject proxyEntity = aggregate.getObject(counter0).
                        getObject(aggregate.getObject(counter0).getAttribute());
                object target = this.getImportObject(proxyEntity);
                // A null import result is only logged here. It then fails both type checks below
                // and raises the same RoseException, with the localized null-class text in place
                // of a class name.
                if (target == null)
                {
                    java.lang.System.@out.println("target is null");
                }
                // Only sketches and operation target proxies are accepted as stages. These are the
                // two union members that LoftStageAggregateFunction writes.
                if (target is DesignSketch 
                        || target is OperationTargetProxy)
                {
                    targets.add(target);
                }
                else
                {
                    // The message joins this sponsor's class name, the localized unknown-select
                    // text and the class name of the rejected object.
                    throw new RoseException(new StringBuffer().
                            append(ObjectImpl.getClass(this).getName()).
                            append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).
                            append((target != null) ? ObjectImpl.getClass(target).getName() : 
                                    LString.getLocalizedString("SERVER_NULL_CLASS")).ToString(), false);
                }
            }
            // Guides follow the same pattern as stages but also accept 3D sketches, as
            // GuideCurveAggregateFunction writes them.
            aggregate = entity.getAggregate("guideProxies");
            int n1 = aggregate.getCount();
            Sequence targetGuides = new Array();
            int counter1;
            for (counter1 = 0; counter1 < n1; counter1++)
            {
                RoseObject proxyEntity = aggregate.getObject(counter1).
                        getObject(aggregate.getObject(counter1).getAttribute());
                object target = this.getImportObject(proxyEntity);
                if (target == null)
                {
                    java.lang.System.@out.println("targetGuides is null");
                }
                if (target is DesignSketch 
                        || target is OperationTargetProxy
                        || target is DesignSketchXYZ)
                {
                    targetGuides.add(target);
                }
                else
                {
                    throw new RoseException(new StringBuffer().
                            append(ObjectImpl.getClass(this).getName()).
                            append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).
                            append((target != null) ? ObjectImpl.getClass(target).getName() : 
                                    LString.getLocalizedString("SERVER_NULL_CLASS")).ToString(), false);
                }
            }
            // When the entity has no takeOffAngles aggregate, the list holds n0 copies of 0.0, one
            // per stage; three stages give [0.0, 0.0, 0.0]. When the aggregate is present, its own
            // count is used instead of n0.
            Sequence angleAggr = null;
            RoseAggregate takeOffAngAggr = entity.getAggregate("takeOffAngles");
            if (takeOffAngAggr == null)
            {
                angleAggr = new Array(n0, new Double(0.0));
            }
            else
            {
                int n2 = takeOffAngAggr.getCount();
                angleAggr = new Array();
                int counter2;
                for (counter2 = 0; counter2 < n2; counter2++)
                {
                    double angle = takeOffAngAggr.getDouble(counter2);
                    angleAggr.add(new Double(angle));
                }
            }
            Sequence valueAggr = null;
            // Take-off values follow the same rule as angles: an absent aggregate gives n0 zeros,
            // and a present one is copied as stored.
            RoseAggregate takeOffValuesAggr = entity.getAggregate("takeOffValues");
            if (takeOffValuesAggr == null)
            {
                valueAggr = new Array(n0, new Double(0.0));
            }
            else
            {
                int n3 = takeOffValuesAggr.getCount();
                valueAggr = new Array();
                int counter3;
                for (counter3 = 0; counter3 < n3; counter3++)
                {
                    double value = takeOffValuesAggr.getDouble(counter3);
                    valueAggr.add(new Double(value));
                }
            }
            Sequence tangencyAggr = null;
            // Tangency controls default to n0 Integer zeros when absent; otherwise each stored
            // integer is copied in turn.
            RoseAggregate tangentAggr = entity.getAggregate("tangentControls");
            if (tangentAggr == null)
            {
                tangencyAggr = new Array(n0, new Integer(0));
            }
            else
            {
                int n4 = tangentAggr.getCount();
                tangencyAggr = new Array();
                int counter4;
                for (counter4 = 0; counter4 < n4; counter4++)
                {
                    int tc = tangentAggr.getInteger(counter4);
                    tangencyAggr.add(new Integer(tc));
                }
            }
            // Unlike the three lists above, the flags and the guide curve type are read with no
            // fallback.
            bool simplified = entity.getBoolean("useSimplified");
            bool minimizeTwist = entity.getBoolean("minimizeTwist");
            bool closedBody = entity.getBoolean("closedBody");
            bool isMinimizeCurive = entity.getBoolean("isMinimizeCurvature");
            int type = entity.getInteger("guideCurveType");
            // The cast expects the sponsor registered as "DesignWorkspace" to be a
            // DesignWorkspaceSponsor. The loft is built in whichever workspace that sponsor
            // reports as its current import workspace.
            DesignWorkspaceSponsor ds = ((DesignWorkspaceSponsor)(this.getConversionSponsor(
                    "DesignWorkspace")));
            DesignWorkspace space = ds.getCurrentImportWorkspace();
            // The constructor takes tangency, angles and values in that order, which differs from
            // the order they were read above. Keep the argument positions when editing.
            BooleanOperation currOp = new LoftOperation(space, targets, 
                    targetGuides, tangencyAggr, angleAggr, valueAggr, 
                    simplified, minimizeTwist, closedBody, isMinimizeCurive, 
                    type, @operator);
            return currOp;
        }
        /// <summary>
        /// Per-element callback for the stage aggregate. It wraps each stage in a new
        /// LoftOperationProxy union whose member name records whether the stage is a sketch or a
        /// target proxy.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class LoftStageAggregateFunction : AggregateFunction
        {
            /// <summary>
            /// The outer sponsor, used to create unions and to look up the exported entity for each
            /// source.
            /// </summary>
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(
                    System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperationSponsor sponsor;
            [JavaFlags(4)]
            public override void executeAggregate(RoseAggregate aggregate, object source)
            {
                RoseObject union = this.sponsor.newExportUnion("LoftOperationProxy");
                if (source is DesignSketch)
                {
                    // The union is added to the aggregate only after its member is set, so a
                    // rejected source adds nothing.
                    union.putUnionObject(this.sponsor.getExportObject(source), "_DesignSketch");
                    aggregate.addObject(union);
                }
                else
                {
                    if (source is OperationTargetProxy)
                    {
                        union.putUnionObject(this.sponsor.getExportObject(source), "_OperationTargetProxy");
                        aggregate.addObject(union);
                    }
                    else
                    {
                        throw new RoseException(new StringBuffer().
                                append(ObjectImpl.getClass(this).getName()).
                                append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).
                                append((source != null) ? ObjectImpl.getClass(source).getName() : 
                                        LString.getLocalizedString("SERVER_NULL_CLASS")).ToString(), false);
                    }
                }
            }
            /// <summary>
            /// The sponsor must not be null, because executeAggregate dereferences it for every
            /// element.
            /// </summary>
            public LoftStageAggregateFunction(LoftOperationSponsor sponsor)
            {
                this.sponsor = sponsor;
                if (sponsor == null)
                {
                    ObjectImpl.getClass(sponsor);
                }
            }
        }
        
        /// <summary>
        /// Works like the stage function, with a third case that stores 3D sketches under the name
        /// _DesignSketchXYZ.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class GuideCurveAggregateFunction : AggregateFunction
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(
                    System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperationSponsor sponsor;
            [JavaFlags(4)]
            public override void executeAggregate(RoseAggregate aggregate, object source)
            {
                RoseObject union = this.sponsor.newExportUnion("LoftOperationProxy");
                if (source is DesignSketch)
                {
                    union.putUnionObject(this.sponsor.getExportObject(source), "_DesignSketch");
                    aggregate.addObject(union);
                }
                else
                {
                    if (source is OperationTargetProxy)
                    {
                        union.putUnionObject(this.sponsor.getExportObject(source), "_OperationTargetProxy");
                        aggregate.addObject(union);
                    }
                    else
                    {
                        if (source is DesignSketchXYZ)
                        {
                            union.putObject(this.sponsor.getExportObject(source), "_DesignSketchXYZ");
                            aggregate.addObject(union);
                        }
                        else
                        {
                            throw new RoseException(new StringBuffer().
                                    append(ObjectImpl.getClass(this).getName()).
                                    append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).
                                    append((source != null) ? ObjectImpl.getClass(source).getName() : 
                                            LString.getLocalizedString("SERVER_NULL_CLASS")).ToString(), false);
                        }
                    }
                }
            }
            public GuideCurveAggregateFunction(LoftOperationSponsor sponsor)
            {
                this.sponsor = sponsor;
                if (sponsor == null)
                {
                    ObjectImpl.getClass(sponsor);
                }
            }
        }
        
        /// <summary>
        /// Writes each take-off value as a raw double. Only java.lang.Double boxes are accepted, so
        /// a Float or a null element raises a RoseException.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class TakeOffValueAggregateFunction : AggregateFunction
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(
                    System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperationSponsor sponsor;
            [JavaFlags(4)]
            public override void executeAggregate(RoseAggregate aggregate, object source)
            {
                if (source is Double)
                {
                    aggregate.addDouble(((Double)source).doubleValue());
                }
                else
                {
                    throw new RoseException(new StringBuffer().
                            append(ObjectImpl.getClass(this).getName()).
                            append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).
                            append((source != null) ? ObjectImpl.getClass(source).getName() : 
                                    LString.getLocalizedString("SERVER_NULL_CLASS")).ToString(), false);
                }
            }
            public TakeOffValueAggregateFunction(LoftOperationSponsor sponsor)
            {
                this.sponsor = sponsor;
                if (sponsor == null)
                {
                    ObjectImpl.getClass(sponsor);
                }
            }
        }
        
        /// <summary>
        /// Applies the same rule as the take-off value function, to the angle list.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class TakeOffAngleAggregateFunction : AggregateFunction
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(
                    System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperationSponsor sponsor;
            [JavaFlags(4)]
            public override void executeAggregate(RoseAggregate aggregate, object source)
            {
                if (source is Double)
                {
                    aggregate.addDouble(((Double)source).doubleValue());
                }
                else
                {
                    throw new RoseException(new StringBuffer().
                            append(ObjectImpl.getClass(this).getName()).
                            append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).
                            append((source != null) ? ObjectImpl.getClass(source).getName() : 
                                    LString.getLocalizedString("SERVER_NULL_CLASS")).ToString(), false);
                }
            }
            public TakeOffAngleAggregateFunction(LoftOperationSponsor sponsor)
            {
                this.sponsor = sponsor;
                if (sponsor == null)
                {
                    ObjectImpl.getClass(sponsor);
                }
            }
        }
        
        /// <summary>
        /// Writes each tangency control as an integer. Elements must be java.lang.Integer boxes,
        /// the same type as the zeros import uses as defaults.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class TangencyControlAggregateFunction : AggregateFunction
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(
                    System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperationSponsor sponsor;
            [JavaFlags(4)]
            public override void executeAggregate(RoseAggregate aggregate, object source)
            {
                if (source is Integer)
                {
                    aggregate.addInteger(((Integer)source).intValue());
                }
                else
                {
                    throw new RoseException(new StringBuffer().
                            append(ObjectImpl.getClass(this).getName()).
                            append(LString.getLocalizedString("SERVER__UNKNOWN_SELECT")).
                            append((source != null) ? ObjectImpl.getClass(source).getName() : 
                                    LString.getLocalizedString("SERVER_NULL_CLASS")).ToString(), false);
                }
            }
            public TangencyControlAggregateFunction(LoftOperationSponsor sponsor)
            {
                this.sponsor = sponsor;
                if (sponsor == null)
                {
                    ObjectImpl.getClass(sponsor);
                }
            }
        }
    }
}
