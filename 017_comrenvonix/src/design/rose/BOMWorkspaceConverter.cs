/*
 * Declares a workspace converter that registers no conversion sponsors, passes null to its base,
 * names the Renvonix schema and reports a fixed placeholder root object.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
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
            return "Renvonix_schema";
        }

        /// <summary>
        /// Returns the fixed name "dummy" as the root rather than the name of any registered entity
        /// type.
        /// </summary>
        public override String getRootObject()
        {
            return "dummy";
        }
    }
}
