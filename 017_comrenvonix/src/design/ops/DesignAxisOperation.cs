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
    /// <summary>
    /// Operation that defines a reference axis and, for associated axes, keeps the producer the
    /// axis was built from.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/design/IDesignAxisOperation;")]
    public class DesignAxisOperation : DesignGeometryOperation
        , IDesignAxisOperation
    {
        /// <summary> <p>Property field for "axis".  Maintained so the operation can be
        /// asked about which (DesignAxis) it is defining.</p> </summary>
        private DesignAxis axis;

        /// <summary> <p>Property field for "axisProducer".  Maintained so that associated
        /// axes can be given their producer again when updated.</p> </summary>
        private IGeometryProducer axisProducer;

        public DesignAxisOperation(DesignAxis axis)
            : base(axis.getWorkspace())
        {
            this.axis = axis;
            // The axis is told which operation owns it, so every axis passed in becomes tied to
            // this operation.
            axis.setOwningDesignOperation(this);
            if (axis is DesignAssociatedAxis)
            {
                // The producer is captured at construction so that updateGeometry can put it back
                // before each update.
                this.axisProducer =
                    ((DesignAssociatedAxis)axis).getGeometryProducer();
            }
        }

        public override void debugDump()
        {
            java.lang.System.@out.println("DesignAxisOperation");
            // Diagnostic output only; it prints class names, not geometry values.
            java.lang.System.@out.println("            axis.getClass() = " + ObjectImpl.getClass(this.axis).getName());
            if (axis is DesignAssociatedAxis)
            {
                IGeometryProducer geomProd =
                    ((DesignAssociatedAxis)axis).getGeometryProducer();
                java.lang.System.@out.println("            axis.getGeometryProducer() = " +
                    ObjectImpl.getClass(geomProd).getName());
            }

            base.debugDump();
        }

        /// <summary> <p>Returns the DesignAxis operation owns.</p> </summary>
        public virtual IDesignAxis getAxis()
        {
            return axis;
        }

        /// <summary> <p>Updates the geometry cache.</p> </summary>
        public override void updateGeometry()
        {
            // The saved producer is restored first, so updateAxis computes from it rather than
            // from whatever producer the axis holds now.
            if (axis is DesignAssociatedAxis &&
                 this.axisProducer != null)
            {
                ((DesignAssociatedAxis)axis).setAxisProducer(this.axisProducer);
            }
            this.axis.updateAxis();
        }

        /// <summary> <p>Sets the name of the axis.</p> </summary>
        public override void setGeometryName(string name)
        {
            this.axis.setNameInternal(name);
        }

        public override IDesignReferenceGeometry getGeometry()
        {
            // Same object as getAxis(), returned through the reference-geometry interface.
            IDesignReferenceGeometry result = this.
                getAxis();
            return result;
        }

        public override Sequence getParameters()
        {
            return this.axis.getParameters();
        }
    }
} /* class */
