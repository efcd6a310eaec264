/*
 * Converts a contour flange operation to and from an entity. exportObject runs the base export,
 * then writes the profile sketch, edge proxy, bend radius, depth and its type, thickness
 * direction, unfold settings and tab data, and flattens the primitive-to-state ID map into two
 * integer aggregates. Import goes through newImportMultiFeatureOperation, which reads the same
 * attribute names, constructs the operation and then restores the map from the two aggregates. The
 * nested aggregate functions turn each boxed Integer into an aggregate entry.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.engineering.server;
using com.fenvovio.jgl;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
namespace com.renvonix.design.rose
{
public sealed class ContourFlangeOperationSponsor : MultiFeatureOperationSponsor
{

    public ContourFlangeOperationSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.design.ops.ContourFlangeOperation)), "ContourFlangeOperation")
    {
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    public sealed override void exportObject(RoseObject entity, object source)
    {
        base.exportObject(entity, source);

        ContourFlangeOperation op = (ContourFlangeOperation)source;

        entity.putObject(getExportObject(op.getSketch()), "profileSketch");
        entity.putObject(getExportObject(op.getEdgeProxy()), "edgeProxy");
        entity.putObject(getExportObject(op.getBendRadius()), "bendRadius");
        entity.putObject(getExportObject(op.getDepth()), "depth");
        entity.putInteger(op.getDepthType(), "depthType");
        // Written under "thicknessReversed", and import reads the same name, so the two names must be
        // kept in agreement for the flag to round-trip.
        entity.putBoolean(op.getReverseThickness(), "thicknessReversed");
        entity.putBoolean(op.getUseUnfoldLength(), "useUnfoldLength");
        entity.putObject(getExportObject(op.getKFactor()), "kFactor");
        entity.putObject(getExportObject(op.getUnfoldLength()), "unfoldLength");

        entity.putBoolean(op.getTabAutomatic(), "tabAutomatic");
        entity.putObject(getExportObject(op.getTabPrimitive()), "tabPrimitive");

        // Keys and values are collected in one pass over the map, so position i in each list
        // belongs to the same entry. For a map {5→12, 7→3} the lists could be [5, 7] and [12, 3],
        // in whatever order the enumeration yields.
        HashMap map = op.getPrimitiveIDStateIDMap();
        Sequence keys = new Array();
        Sequence values = new Array();
        java.util.Enumeration enumeration = map.keys();
        while (enumeration.hasMoreElements())
        {
            object key = enumeration.nextElement();
            keys.add(key);
            object value = map.get(key);
            values.add(value);
        }

        // Both lists are written as Integer aggregates, with each element passed through a
        // function that unboxes it; a key or value that is not an Integer would fail with a cast
        // error.
        RoseAggregate ra = newExportAggregate("Integer", keys, new MyAggregateFunction1(this));
        entity.putAggregate(ra, "primitiveIDKeys");
        RoseAggregate rav = newExportAggregate("Integer", values, new MyAggregateFunction2(this));
        entity.putAggregate(rav, "stateIDObjects");
    }

    /// <summary>
    /// Builds the operation for import from the attributes written by exportObject; every
    /// object-valued attribute is resolved back through getImportObject and cast to the type that
    /// export stored.
    /// </summary>
    public override MultiFeatureOperation newImportMultiFeatureOperation(RoseObject entity)
    {
        DesignSketch sketch = (DesignSketch)getImportObject(entity.getObject("profileSketch"));
        ParameterTable ptable = ((DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();
        OperationTargetProxy proxy = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy"));
        DoubleParameter bendRadius = (DoubleParameter)getImportObject(entity.getObject("bendRadius"));
        // Reads "thicknessReversed", the name export writes this flag under.
        bool thicknessReversed = entity.getBoolean("thicknessReversed");
        bool useUnfoldLength = entity.getBoolean("useUnfoldLength");
        DoubleParameter kFactor = (DoubleParameter)getImportObject(entity.getObject("kFactor"));
        DoubleParameter unfoldLength = (DoubleParameter)getImportObject(entity.getObject("unfoldLength"));
        DoubleParameter depth = (DoubleParameter)getImportObject(entity.getObject("depth"));
        int depthType = entity.getInteger("depthType");
        bool tabAutomatic = entity.getBoolean("tabAutomatic");
        BlockPrimitive tabPrimitive = (BlockPrimitive)getImportObject(entity.getObject("tabPrimitive"));

        // A missing "primitiveIDKeys" aggregate leaves this sequence null, and null is what
        // reaches setPrimitiveIDStateIDMap; otherwise each stored int is boxed back into an
        // Integer in stored order.
        Sequence primitiveIDKeys = null;
        RoseAggregate primitiveIDKeysAggr = entity.getAggregate("primitiveIDKeys");
        if (primitiveIDKeysAggr != null)
        {
            primitiveIDKeys = new Array();
            int primitiveIDKeysCount = primitiveIDKeysAggr.getCount();
            for (int i = 0; i < primitiveIDKeysCount; i++)
            {
                int intKey = primitiveIDKeysAggr.getInteger(i);
                Integer key = new Integer(intKey);
                primitiveIDKeys.add(key);
            }
        }

        // The state IDs get the same treatment, so index i here pairs with index i of
        // primitiveIDKeys, as it did on export.
        Sequence stateIDObjects = null;
        RoseAggregate stateIDObjectsAggr = entity.getAggregate("stateIDObjects");
        if (stateIDObjectsAggr != null)
        {
            stateIDObjects = new Array();
            int stateIDObjectsCount = stateIDObjectsAggr.getCount();
            for (int i = 0; i < stateIDObjectsCount; i++)
            {
                int intKey = stateIDObjectsAggr.getInteger(i);
                Integer key = new Integer(intKey);
                stateIDObjects.add(key);
            }
        }

        // Constructor order differs from read order: thicknessReversed comes third and bendRadius
        // sixth. Several arguments share the DoubleParameter type, so a swap would compile without
        // complaint.
        ContourFlangeOperation op = new ContourFlangeOperation(sketch, proxy, thicknessReversed, depth, depthType, bendRadius, tabAutomatic, tabPrimitive, useUnfoldLength,
            kFactor, unfoldLength);
        // The map is set only after construction, from the two parallel sequences.
        op.setPrimitiveIDStateIDMap(primitiveIDKeys, stateIDObjects);

        return op;
    }

    /// <summary>
    /// Converts each boxed Integer key into a plain integer entry of the target aggregate.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class MyAggregateFunction1 : AggregateFunction
    {
        private ContourFlangeOperationSponsor sponsor;

        public override void executeAggregate(RoseAggregate aggregate, object source)
        {
            aggregate.addInteger(((Integer)source).intValue());
        }

        public MyAggregateFunction1(ContourFlangeOperationSponsor sponsor)
        {
            this.sponsor = sponsor;
        }

    }

    /// <summary>
    /// Applies the same unboxing as MyAggregateFunction1 to the state ID values.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class MyAggregateFunction2 : AggregateFunction
    {
        private ContourFlangeOperationSponsor sponsor;

        public override void executeAggregate(RoseAggregate aggregate, object source)
        {
            aggregate.addInteger(((Integer)source).intValue());
        }

        public MyAggregateFunction2(ContourFlangeOperationSponsor sponsor)
        {
            this.sponsor = sponsor;
        }

    }

}}
