/*
 * Wraps one DesignSketchXYZ as a topology operation that owns it, presenting it as the operation's
 * only SketchXYZ. getTargetProxies merges every proxy the sketch reports into the base list,
 * skipping any proxy already present. The two getters return the same field, one typed as the
 * interface and one as the concrete class.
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

using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.design.sketchXYZ;
using com.renvonix.design.server.sketchXYZ;

namespace com.renvonix.design.ops
{
    [JavaInterfaces("1;com/renvonix/design/IDefineSketchXYZOperation;")]
    public class DefineSketchXYZOperation : TopologyOperation, IDefineSketchXYZOperation
    {

        /// <summary> <p>Property field for the associated "SketchXYZ".  This is 
        /// the object of the actual definition.</p> </summary>
        private DesignSketchXYZ sketchXYZ;

        /// <summary>
        /// The sketch must be non-null, because its workspace is read for the base constructor
        /// before the field is set.
        /// </summary>
        public DefineSketchXYZOperation(DesignSketchXYZ sketchXYZ) :
            base(sketchXYZ.getWorkspace())
        {
            this.sketchXYZ = sketchXYZ;
        }

        /// <summary> <p>Returns the Sketch3d that this operation defines.</p></summary>
        public virtual com.renvonix.design.sketchXYZ.IDesignSketchXYZ getDefinedSketchXYZ()
        {
            com.renvonix.design.sketchXYZ.IDesignSketchXYZ def =
                sketchXYZ;
            return def;
        }

        /// <summary> <p>Returns the Proxies.</p> </summary>
        public override Sequence getTargetProxies()
        {
            Sequence proxiesSequence = base.getTargetProxies();
            Sequence g_proxies = this.sketchXYZ.getAllProxies();
            InputIterator iter = g_proxies.start();
            // The contains check keeps the merged list free of repeats. For example, if the base
            // list holds P and the sketch reports P and Q, the result is P followed by Q.
            while (iter.hasMoreElements())
            {
                if (!proxiesSequence.contains(iter.get()))
                {
                    proxiesSequence.add(iter.get());
                }
                iter.advance();
            }
            return proxiesSequence;
        }

        /// <summary> <p>Returns the DesignSketchXYZs that this operation is owning and
        /// using.</p> </summary>
        public override Sequence getSketchXYZs()
        {
            // A fresh one-element Array is built on each call, so callers cannot alter the
            // operation through it.
            return new Array(1, this.sketchXYZ);
        }

        public virtual DesignSketchXYZ getDefinedSketchLocal()
        {
            // The cast is to the field's own type, so this returns the same object as
            // getDefinedSketchXYZ.
            DesignSketchXYZ def = (DesignSketchXYZ)
                this.sketchXYZ;
            return def;
        }
    }
} /* class */
