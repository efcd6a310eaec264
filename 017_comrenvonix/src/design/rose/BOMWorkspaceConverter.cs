using System;
using com.renvonix.Commands;
using com.renvonix.constraint;
using com.renvonix.core;
using com.renvonix.core.BooleanOperations;
using com.renvonix.core.Infrastructure.Primitives;
using com.renvonix.cutils;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.engineering.typebuilders.ex;
using com.renvonix.exceptions;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.geometry.curves;
using com.renvonix.math;
using com.renvonix.parametrics.server;
using com.renvonix.parametrics.style;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.stream.skf;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.bridge;
using com.renvonix.bridge.server.engineering;
using com.renvonix.bridge.engineering;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Registers no sponsors, so it has no conversion sponsors of its own for entities.
    /// </summary>
    public class BOMWorkspaceConverter : CommonWorkspaceConverter
    {
        // Constructor
        public BOMWorkspaceConverter() : 
                base(null)
        {
        }

        // Schema information
        public override String getSchema()
        {
            String tempSchema = "Renvonix_schema";
            return tempSchema;
        }

        public override String getRootObject()
        {
            // The root object name is a fixed placeholder; no sponsor here handles an entity of
            // that name.
            String tempSchema = "dummy";
            return tempSchema;
        }
    }
}
