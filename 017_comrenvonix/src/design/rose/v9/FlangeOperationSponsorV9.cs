/*
 * Rebuilds a flange operation from a stored entity. newImportBooleanOperation imports the sketch,
 * edge proxy, and bend and relief parameters. When leg length or relief type is missing, it
 * creates default parameters in the owning design's table. Every result is flagged through
 * setisPreV91Flange, and export does nothing.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.design.rose;

namespace com.renvonix.design.rose.v9
{
    /// @roseuidp 40539BC40231
    public class FlangeOperationSponsorV9 : BooleanSketchOperationSponsor
    {
        /// @roseuidp 3EC8A9080360 3EC8A99D00E9
        public FlangeOperationSponsorV9( STEPConverter converter )
            : base(converter,java.lang.Class.FromType(typeof(FlangeOperation)), "FlangeOperation")
        {
        }

        /// @roseuidp 3EC8AED3019C 3EC8B2F00076
        public sealed override void exportObject( RoseObject entity, Object source )
        {
        }

        /// @roseuidp 3EC8AADE0088 3EC8AB550101
        public override BooleanOperation newImportBooleanOperation( RoseObject entity, BooleanOperator @operator )
        {
            // The owning table is the parameter table of the design in the current import
            // workspace, so default parameters created below land in the same table as the
            // imported ones.
            DesignSketch sketch = importDesignSketch(entity);
            com.renvonix.parametrics.server.ParameterTable owningTable =
                ((DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace")).getCurrentImportWorkspace().getOwnedDesignLocal().getParameterTable();

            OperationTargetProxy edgeProxy = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy"));
            int legLengthType = entity.getInteger("legLengthType");
            DoubleParameter legLength = (DoubleParameter)getImportObject(entity.getObject("legLength"));
            // Handling of 'legLength' parameter code path was added around 2.2.0 - not sure what version it comes from
            // Importing from JDesignPart causes legLength parameter to be null, setting it to a 1 just for safety.
            if ( legLength == null )
            {
                Console.WriteLine("Got null for Flange leglength parameter. Setting leg length to 1. ");
                // A new double parameter with value 1.0 and a generated name is created, so the
                // operation never receives a null leg length.
                legLength = owningTable.newDoubleParameter(newDoubleName(), null, new java.lang.Double(1.0), false);
            }
            DoubleParameter bendRadius = (DoubleParameter)getImportObject(entity.getObject("bendRadius"));
            AngleParameter bendAngle = (AngleParameter)getImportObject(entity.getObject("bendAngle"));
            int bendAlignmentType = entity.getInteger("bendAlignmentType");
            bool reversed = entity.getBoolean("reversed");
            bool isBendOnly = entity.getBoolean("isBendOnly");
            bool matchTaper = entity.getBoolean("matchTaper");
            bool useUnfoldLength = entity.getBoolean("useUnfoldLength");

            DoubleParameter kFactor = (DoubleParameter)getImportObject(entity.getObject("kFactor"));
            // When present, the k-factor is retyped to type 3 before the operation is built. A
            // missing k-factor stays null and is passed on as null.
            if ( kFactor != null )
            {
                kFactor.setType(3);
            }

            DoubleParameter unfoldLength = (DoubleParameter)getImportObject(entity.getObject("unfoldLength"));
            IntegerParameter bendReliefType = (IntegerParameter)getImportObject(entity.getObject("bendReliefTypeParameter"));
            // A missing relief type becomes a new integer parameter with value 0 and a generated
            // name. Relief depth and width have no such fallback and may reach the constructor as
            // null.
            if ( bendReliefType == null )
            {
                bendReliefType = owningTable.newIntegerParameter( newIntegerName(), null,
                    new java.lang.Integer(0), false );
            }
            DoubleParameter bendReliefDepth = (DoubleParameter)getImportObject(entity.getObject("bendReliefDepth"));
            DoubleParameter bendReliefWidth = (DoubleParameter)getImportObject(entity.getObject("bendReliefWidth"));
            bool trimSideBends = entity.getBoolean("trimSideBends");

            // Arguments follow the constructor's order exactly. The ints and bools come straight
            // from the entity, and the parameter objects come from the imports or defaults above.
            com.renvonix.design.ops.FlangeOperation flangeOperation = new com.renvonix.design.ops.FlangeOperation(sketch, edgeProxy, legLengthType,
                                                        legLength, bendRadius, bendAngle, bendAlignmentType, reversed,
                                                        isBendOnly, matchTaper, useUnfoldLength, kFactor, unfoldLength,
                                                        bendReliefType, bendReliefDepth, bendReliefWidth, trimSideBends);
            // Every flange built by this sponsor gets this flag set to true, whatever the stored
            // data contains.
            flangeOperation.setisPreV91Flange(true);
            return flangeOperation;
        }
    }
}
