/*
 * Wraps one DesignSketch as a topology operation that owns it, presenting it as the operation's
 * only sketch and reporting what the sketch depends on. getTargetProxies extends the base list
 * with the sketch's plane proxy and then each primitive proxy. updateSlave decides whether a
 * changed DesignSlave concerns this sketch. It first compares the plane proxy's target by guid,
 * then looks for the slave by identity among the sources of the definition's display and guide
 * primitives. Removal from the design is delegated to the sketch, whose Restorer is passed back
 * unchanged.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.Runtime.CompilerServices;
using java;
using Object = System.Object;
using Exception = System.Exception;
using AppDomain = System.AppDomain;
using Activator = System.Activator;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters.Binary;

using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

using com.renvonix.utils;
using com.renvonix.executive;

using com.renvonix.design.server;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.engineering.server;

namespace com.renvonix.design.ops
{
    [JavaInterfaces("1;com/renvonix/design/IDefineSketchOperation;")]
    public class DefineSketchOperation : TopologyOperation, IDefineSketchOperation
    {

        /// <summary> <p>Property field for "sketch".  The owned Sketch.</p> </summary>
        private DesignSketch sketch;

        /// <summary>
        /// The sketch must be non-null, because its workspace is read for the base constructor
        /// before the field is assigned.
        /// </summary>
        public DefineSketchOperation(DesignSketch sketch)
            : base(sketch.getWorkspace())
        {
            this.sketch = sketch;
        }

        public override Sequence getSketches()
        {
            // Builds a fresh one-element Array on each call, so a caller that edits the returned
            // sequence does not change the operation.
            return new Array(1, this.sketch);
        }

        /// <summary> <p>Returns the Sketch that this operation defines.</p></summary>
        public virtual IDesignSketch getDefinedSketch()
        {
            return sketch;
        }

        /// <summary> <p>Returns the Sketch that this operation defines.</p></summary>
        public virtual DesignSketch getDefinedSketchLocal()
        {
            return sketch;
        }

        public override Sequence getTargetProxies()
        {
            // The plane proxy and the primitive proxies are appended after whatever the base class
            // supplies, with no check for duplicates.
            Sequence proxies = base.getTargetProxies();
            proxies.add(sketch.getPlaneProxy());
            Sequence primitiveProxies = sketch.getPrimitiveProxies();
            InputIterator iter = primitiveProxies.start();
            while (!iter.atEnd())
            {
                proxies.add(iter.nextElement());
            }
            return proxies;
        }

        /// <summary> <p>Sketches return <code>true</code> for <code>includeSketch()</code>
        /// if they are the sketch.</p> </summary> 
        public override bool includesSketch(DesignSketch sketch)
        {
            // Compares references, so a different DesignSketch object with the same content does
            // not count.
            return (this.sketch == sketch);
        }

        /// <summary> <p>Removes the sketch from the Design in which it lives.</p></summary> 
        public override Restorer removeFromDesign()
        {
            return sketch.removeFromDesign();
        }

        /// <summary> <p>DefineSketchOperations return true if the DesignSlave is associated
        /// with their base plane or with one of their sketch primitives.</p> </summary>
        public override bool updateSlave(DesignSlave slave)
        {
            bool result;
            if (sketch.getPlaneProxy().getProxiedTarget() is DesignSlave &&
                 ((DesignSlave)(sketch.getPlaneProxy().getProxiedTarget())).getGuid().Equals(slave.getGuid()) &&
                 slave.hasChanged())
            {
                result = true;
            }
            else if ((slave.hasChanged() && slave.getTarget() != null))
            {
                // Reached only when the plane test failed but the slave has changed and has a
                // target. The display primitives are scanned first and then the guide primitives,
                // comparing each OperationTargetProxy's proxied target with the slave by
                // reference. The !result guard stops both loops at the first match.
                result = false;
                BlockDefinition bDef = this.sketch.getDefinition();
                InputIterator en = bDef.getDisplayPrimitives().start();
                while (!result && !en.atEnd())
                {
                    BlockPrimitive bp = (BlockPrimitive)en.nextElement();
                    Object src = bp.getSource();
                    if (src is OperationTargetProxy &&
                        ((OperationTargetProxy)src).getProxiedTarget() == slave)
                    {
                        result = true;
                    }
                }
                // This loop is skipped entirely when a display primitive has already matched.
                InputIterator g_en = bDef.getGuidePrimitives().start();
                while (!result && !g_en.atEnd())
                {
                    BlockPrimitive bp = (BlockPrimitive)g_en.nextElement();
                    Object src = bp.getSource();
                    if (src is OperationTargetProxy &&
                        ((OperationTargetProxy)src).getProxiedTarget() == slave)
                    {
                        result = true;
                    }
                }
            }
            else
            {
                // A slave that has not changed, or that has no target, never triggers an update,
                // however it is associated.
                result = false;
            }
            return result;
        }
    }
} /* class */
