/*
 * Maps sweep sketch operations to and from their entities on top of BooleanSketchOperationSponsor.
 * Export writes the base sketch operation data, then the first path object as a select union, the
 * draft angle, the offsets, the rigid flag, the gap type and the end condition. Import reads the
 * same attribute names back into a SweepSketchOperation, and it supplies an entire-path end
 * condition when none is stored.
 */
using System;

using com.renvonix.topology.server;
using com.renvonix.topology;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics.rose;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.rose;

namespace com.renvonix.design.rose.v7
{
    public sealed class SweepSketchOperationSponsorV7_2 :
        BooleanSketchOperationSponsor
    {
        public SweepSketchOperationSponsorV7_2(STEPConverter converter) :
            base(converter, java.lang.Class.FromType(typeof(SweepSketchOperation)),"SweepSketchOperation")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            // The base sponsor writes the common sketch-operation attributes before the
            // sweep-specific ones are added.
            base.exportObject(entity,source);
            SweepSketchOperation operation = (SweepSketchOperation)source;

            RoseObject union = newExportUnion("SweepSketchOperationType");
            com.fenvovio.jgl.Sequence sourceTypes = operation.getPathObjects();
            // Only the front of the path list is written. Import likewise rebuilds a one-element
            // path list.
            Object firstObjectInList = sourceTypes.front();

            if (firstObjectInList is DesignSketch)
            {
                // The union tag records which kind of path was exported, either a sketch or a
                // PathXYZ. Any other kind throws.
                union.putUnionObject(getExportObject(firstObjectInList), "_DesignSketch");
            }
            else if (firstObjectInList is PathXYZ)
            {
                union.putUnionObject(getExportObject(firstObjectInList), "_PathXYZ");
            }
            else
            {
                throw new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((firstObjectInList == null) ? LString.getLocalizedString("SERVER_NULL_CLASS") : firstObjectInList.GetType().FullName), false);
            }

            // These attribute names must match the ones read in newImportBooleanOperation.
            entity.putObject(union, "path");
            entity.putObject(getExportObject(operation.getDraftAngle()), "draftAngle");
            entity.putObject(getExportObject(operation.getOutsideOffset()), "outsideOffset");
            entity.putObject(getExportObject(operation.getInsideOffset()), "insideOffset");
            entity.putBoolean(operation.isRigid(), "isRigid");
            entity.putInteger(operation.getGapType(), "gapType");
            entity.putObject(getExportObject(operation.getTerminationCondition()), "sweepEndCondition");
        }

        public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator op)
        {
            // this method used both for profile and base sketch
            DesignSketch designSketch = importDesignSketch(entity);

            // import list of path guides
            Object firstObjectInList = null;
            // When the entity has no path, firstObjectInList stays null and skips the type check.
            RoseObject source1Aggregate = entity.getObject("path");
            if (source1Aggregate != null)
            {
                RoseObject roseObject = source1Aggregate.getObject(source1Aggregate.getAttribute());
                firstObjectInList = getImportObject(roseObject);
                // A path that imported as anything other than a sketch or a PathXYZ stops the
                // import with a RoseException.
                if (!(firstObjectInList is DesignSketch || firstObjectInList is PathXYZ))
                    throw new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((firstObjectInList == null) ? LString.getLocalizedString("SERVER_NULL_CLASS") : firstObjectInList.GetType().FullName), false);
            }
            // double values for sweep input
            bool rigid = entity.getBoolean("isRigid");
            AngleParameter angle = (AngleParameter)
                getImportObject(entity.getObject("draftAngle"));
            DoubleParameter outsideOffset = (DoubleParameter)
                getImportObject(entity.getObject("outsideOffset"));
            DoubleParameter insideOffset = (DoubleParameter)
                getImportObject(entity.getObject("insideOffset"));
            int gapType = entity.getInteger("gapType");

            // load end condition; due to legacy behavior the end condition may be null.
            SweepTerminationCondition condition = (SweepTerminationCondition) getImportObject(entity.getObject("sweepEndCondition"));
            // A missing end condition is replaced with a SweepEntirePathCondition created in the
            // current import workspace.
            if (condition == null) 
            { // set to default value
            DesignWorkspaceSponsor workspaceSponsor =
                (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            DesignWorkspace designWorkspace = workspaceSponsor.getCurrentImportWorkspace();
            condition = new SweepEntirePathCondition(designWorkspace);
            }

            // create the sweep op
            BooleanOperation bop = new SweepSketchOperation(designSketch, // profile
				    new com.fenvovio.jgl.Array(1, firstObjectInList), //  (DesignSketch or PathXYZ)
				    angle, //drafting angle
				    outsideOffset, // to grow from sketch brim
				    insideOffset, // to shrink from sketch brim
				    rigid,
				    gapType,
				    op,
                                    condition);
            // The operation was built with a single-element path array holding firstObjectInList,
            // plus the imported draft angle, offsets, rigid flag, gap type, boolean operator and
            // end condition.
            return bop;
        }
    }
}
