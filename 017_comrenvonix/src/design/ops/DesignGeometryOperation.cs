/*
 * Abstract base for operations that define reference geometry. execute is sealed: it prints the
 * state's name and then calls updateGeometry, so subclasses customise behaviour only through
 * updateGeometry, setGeometryName and getGeometry. getTargetProxies adds every proxy of the
 * geometry producer when the geometry is associated geometry, and debugDump prints that proxy
 * list.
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

using com.renvonix.utils;
using com.renvonix.executive;

using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.ops
{
    [JavaInterfaces("1;com/renvonix/design/IDesignGeometryOperation;")]
    public abstract class DesignGeometryOperation : DesignOperation, IDesignGeometryOperation
    {

        /// <summary> <p>Class constructor for superclasses that do not know their
        /// owning Design.</p> </summary>
        public DesignGeometryOperation(DesignWorkspace workspace)
            : base(workspace)
        {
        }

        /// <summary>
        /// Prints only when the proxy list is non-empty, and it does not call the base class's
        /// debugDump.
        /// </summary>
        public override void debugDump()
        {
            Sequence proxies = this.getTargetProxies();
            if ((proxies != null) && (proxies.size() > 0))
            {
                java.lang.System.@out.println(" : Proxies used by DesignGeometryOperation = " +
                    proxies.size());
                InputIterator iter = proxies.start();
                while (!(iter.atEnd()))
                {
                    java.lang.System.@out.println("OperationTargetProxy = " + iter.nextElement());
                }
            }
        }

        public abstract void updateGeometry();

        public abstract void setGeometryName(string name);
        
        public abstract IDesignReferenceGeometry getGeometry();

        /// <summary> <p>Execute the operation.</p> </summary>
        [JavaFlags(17)]
        public sealed override void execute()
        {
            // Writes a line to standard output on every execution, before the geometry is updated.
            java.lang.System.@out.println(getState().getName() + ".execute()");
            this.updateGeometry();
        }

        /// <summary> <p>This method returns the OperationTargetProxy for any fields that
        /// are geometry producers for geometry fields.</p> </summary>
        public override Sequence getTargetProxies()
        {
            // Because getGeometry is called here, subclasses must be able to return their geometry
            // whenever proxies are requested. Geometry that is not associated geometry adds
            // nothing to the base list.
            Sequence targetProxies = base.getTargetProxies();
            IDesignReferenceGeometry geom = 
                this.getGeometry();
            if (geom is IDesignAssociatedGeometry)
            {
                // Every producer proxy is appended without checking whether the base list already
                // holds it.
                Sequence proxies = 
                    ((IDesignAssociatedGeometry)geom).getGeometryProducer().getAllProxies();
                InputIterator iter = proxies.start();
                while (!(iter.atEnd()))
                {
                    targetProxies.add(iter.nextElement());
                }
            }
            return targetProxies;
        }
    }
} /* class */
