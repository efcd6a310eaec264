/*
 * Converts circular component-pattern operations between STEP entities and
 * CircularComponentPatternOperation objects. On import, every parameter attribute goes through
 * getImportObject. The first pattern seed becomes the seed. If the entity holds no
 * configuration-id/dimension-value pairs, a default pair is built. The new operation is registered
 * as a transform listener of the seed, and the cached axis is applied last. Export writes the same
 * attribute names after base.exportObject and hands the configuration pairs to the base class at
 * the end, so the names on both sides must stay in step for a round trip to work.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
namespace com.renvonix.design.rose {

    /// <summary>
    /// Sponsor for the circular kind of component pattern. The base constructor receives the
    /// operation class and the STEP entity name. This class adds the circular axis, angle, count,
    /// layer and direction attributes in both directions of conversion.
    /// </summary>
    public class CircularComponentPatternOperationSponsor : ComponentPatternOperationSponsor {
        public CircularComponentPatternOperationSponsor(STEPConverter converter) 
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.CircularComponentPatternOperation)), 
            "CircularComponentPatternOperation") {
        }
    
        /// <summary>
        /// Rebuilds the operation from a STEP entity. Each parameter attribute holds a reference
        /// that getImportObject resolves to an imported object, which is then cast to the type the
        /// constructor expects. The two reversal flags are read as plain booleans.
        /// </summary>
        [JavaFlags(0x4)]
        public override ComponentPatternOperation newImportComponentPatternOperation(RoseObject entity, com.renvonix.design.server.DesignWorkspace currentWorkspace, Sequence patternSeeds, Sequence componentPatternElements) {
            
            OperationTargetProxy circularAxisProxy = (OperationTargetProxy)getImportObject(entity.getObject("circularAxisProxy"));
            AngleParameter circularAngleParameter = (AngleParameter)getImportObject(entity.getObject("circularAngleParameter"));
            IntegerParameter circularNumberParameter =(IntegerParameter)getImportObject(entity.getObject("circularNumberParameter"));
            IntegerParameter layerNumberParameter = (IntegerParameter)getImportObject(entity.getObject("layerNumberParameter"));
            DoubleParameter layerSpacingParameter = (DoubleParameter)getImportObject(entity.getObject("layerSpacingParameter"));
            AngleParameter layerTwistParameter = (AngleParameter)getImportObject(entity.getObject("layerTwistParameter"));
            AxisXYZ cachedAxis = (AxisXYZ)getImportObject(entity.getObject("cachedAxis"));
            
            
            bool angleDirectionReversed = entity.getBoolean("angleDirectionReversed");
            bool layerDirectionReversed = entity.getBoolean("layerDirectionReversed");
        

            IPatternable seed=null;
            // Only the front element of patternSeeds is used. A null or empty sequence leaves the
            // seed null, and then the listener registration below is skipped.
            if (patternSeeds == null || patternSeeds.isEmpty()) {
                seed = null;
            }
            else {
                seed = (IPatternable) patternSeeds.front();
            }

            
            // Reads the configuration-id/dimension-values pairs tagged with the circular pattern
            // type. A null result is replaced by the default pair built below.
            Sequence configIdDimValsPairs = this.importConfigIdDimValsPairs(entity, ComponentPatternOperation.CIRCULARPATTERNTYPE);

            //The below part is to fix bug 106695, 
            //the original reason of this bug is that old versions do not save data which this new method needs
            //here we find if the configIdDimValsPairs is null
            //if it is null, we assume that this pattern do not have dimension pattern injection and then we create such an sequence 
            //with default values in order to make the frame work stable
            if (configIdDimValsPairs == null) {
                // The fallback is one pair keyed by Integer 0 whose value list holds the circular
                // count and then the layer count. For 6 instances in 2 layers this gives Pair(0,
                // [6, 2]).
                configIdDimValsPairs = new com.fenvovio.jgl.Array();
                java.lang.Integer zeroId = new java.lang.Integer(0);
                Sequence zeroDimValues = new com.fenvovio.jgl.Array();
                //for Circular Patterns, we need circularNumber and LayerNumber to be recorded
                //the below 2 lines use circularNumberInteger and layerNumberInteger's getInteger methods from IntegerParameter interface;
                
                zeroDimValues.add(circularNumberParameter.getInteger());
                zeroDimValues.add(layerNumberParameter.getInteger());
                configIdDimValsPairs.add(new Pair(zeroId, zeroDimValues));
            }

            // Arguments are positional, so their order must match the
            // CircularComponentPatternOperation constructor, including the angle flag before the
            // layer flag.
            CircularComponentPatternOperation result = 
                new CircularComponentPatternOperation(currentWorkspace, seed, 
                circularAxisProxy, circularAngleParameter, circularNumberParameter,
                layerNumberParameter, layerSpacingParameter, layerTwistParameter, 
                angleDirectionReversed, layerDirectionReversed, 
                componentPatternElements, configIdDimValsPairs);
            // The operation itself becomes the listener, so it can only be registered after
            // construction, and only when a seed exists.
            if (seed != null)
                seed.registerTransformListener(result);
            
            // The cached axis is not a constructor argument. It is applied after construction,
            // right before the operation is returned.
            result.setAxis(cachedAxis);
            return result;
        }

        /// <summary>
        /// Writes the operation under the attribute names that newImportComponentPatternOperation
        /// reads. base.exportObject runs first, and exportConfigIdDimValsPairs runs last.
        /// </summary>
        [JavaFlags(0x4)]
        public override void exportObject(RoseObject entity, object source) {
            base.exportObject(entity, source);
            CircularComponentPatternOperation op = (CircularComponentPatternOperation) source;
            entity.putObject(getExportObject(op.getAxisProxy()), "circularAxisProxy");

            // The circular angle is written only when it is non-null, so an exported entity may
            // lack circularAngleParameter. All other attributes are written unconditionally.
            Object circularAngle = op.getCircularAngle();
            if (circularAngle != null)
            {
                entity.putObject(getExportObject(circularAngle), "circularAngleParameter");
            }

            entity.putObject(getExportObject(op.getCircularNumber()), "circularNumberParameter");
            entity.putObject(getExportObject(op.getLayerNumber()), "layerNumberParameter");
            entity.putObject(getExportObject(op.getLayerSpacing()), "layerSpacingParameter");
            entity.putObject(getExportObject(op.getLayerTwist()), "layerTwistParameter");
            entity.putObject(getExportObject(op.getAxis()), "cachedAxis");
            entity.putBoolean(op.getAngleDirectionReversed(), "angleDirectionReversed");
            entity.putBoolean(op.getLayerDirectionReversed(), "layerDirectionReversed");
          
            base.exportConfigIdDimValsPairs(entity, op);
        }
    }
}
