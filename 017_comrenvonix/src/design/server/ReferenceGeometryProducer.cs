/*
 * Abstract base for objects that derive reference geometry from design targets. Subclasses supply
 * calculateGeometry, the attribute name and the parameters. The base resolves operation-target
 * proxies into axes, faces, edges, planes and points against a workspace that setWorkspace must
 * set beforehand. It also gives default null or empty answers for angle, offset, extents, line and
 * proxy list. Beyond that it holds a natural-extents flag, cloning through MemberwiseClone, and
 * static checks that a sketch's operation state is still part of its design.
 */
using System;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;
using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.parametrics;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;

using com.renvonix.design.server.sketchXYZ;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	[Serializable]
	[JavaInterfaces( "1;System/ICloneable;")]
	public abstract class ReferenceGeometryProducer : System.ICloneable
	{
		private IDesignWorkspace workspace;
		/// <summary>
		/// Starts true in the constructor; only setHasNaturalExtents changes it.
		/// </summary>
		private bool naturalExtents;
		
		public ReferenceGeometryProducer()
		{
			this.naturalExtents = true;
		}
		
		public abstract string getAttributeName();
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		public abstract IGeometryXYZ calculateGeometry();
		
		public virtual IGeometryXYZ calculateValidGeometry()
		{
			{
				// Only a TopologyException is turned into null; any other exception still reaches
				// the caller.
				try
				{
					return this.calculateGeometry();
				}
				catch (TopologyException te)
				{
					TopologyException t = te;
					TopologyException jPROverloadLift0 = te;
					return null;
				}
			}
		}
		public abstract Sequence getParameters();
		public virtual object MemberwiseClone()
		{
			try
			{
				// A CloneNotSupportedException from this step is reported to the application's
				// problem reporter and the method returns null. Otherwise the result is a shallow
				// field copy made by System.Object.MemberwiseClone.
				ObjectImpl.clone(this);
				return (ReferenceGeometryProducer) base.MemberwiseClone();
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				java.lang.CloneNotSupportedException jPROverloadLift1 = e;
				ApplicationContext.getSingleton().getProblemReporter().report(e);
			}
			return null;
		}

		/// <summary>System.ICloneable's copy is the same as MemberwiseClone's.</summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}
		
		public virtual Sequence getAllProxies()
		{
			return new Array();
		}
		
		public virtual IAngleParameter getAngle()
		{
			return null;
		}
		
		public virtual IDoubleParameter getOffset()
		{
			return null;
		}
		
		public virtual ExtentUV getExtents()
		{
			return null;
		}
		public virtual bool hasNaturalExtents()
		{
			return naturalExtents;
		}
		public virtual void setHasNaturalExtents(bool hasNaturalExtents)
		{
			this.naturalExtents = hasNaturalExtents;
		}
		public static bool designSketchExists(DesignSketch designSketch)
		{
            // Walks from sketch to operation to state and returns false at the first null.
            // Otherwise it is true only when the state's design still contains that state. The
            // state must be a DesignPartState, or the cast throws.
            bool ret;

            if (designSketch == null)
            {
                ret = false;
            }
            else
            {
                ITopologyOperation op = designSketch.getOperation();

                if (op == null)
                {
                    ret = false;
                }
                else
                {
                    IDesignState state = op.getState();

                    if (state == null)
                    {
                        ret = false;
                    }
                    else
                    {
                        Design design = ((DesignPartState)state).getDesign();

                        ret = design.containsState(state);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same walk as designSketchExists, for a DesignSketchXYZ.
        /// </summary>
        public static bool designSketchXYZExists(DesignSketchXYZ designSketch)
        {
            bool ret;

            if (designSketch == null)
            {
                ret = false;
            }
            else
            {
                ITopologyOperation op = designSketch.getOperation();

                if (op == null)
                {
                    ret = false;
                }
                else
                {
                    IDesignState state = op.getState();

                    if (state == null)
                    {
                        ret = false;
                    }
                    else
                    {
                        Design design = ((DesignPartState)state).getDesign();

                        ret = design.containsState(state);
                    }
                }
            }

            return ret;
        }

        public virtual LineXYZ getLine()
		{
			return null;
		}
		
		public virtual bool isAffectedBySlave(DesignSlave inputSlave)
		{
			// Relies on getAllProxies, so a subclass is affected only through the proxies it
			// lists; the base list is empty, which gives false. Every element is cast to
			// OperationTargetProxy.
			Sequence proxySequence = this.getAllProxies();
			ForwardIterator iter = proxySequence.start();
			while (!iter.atEnd())
			{
				OperationTargetProxy proxy = (OperationTargetProxy) iter.nextElement();
				
				if (proxy.getProxiedTarget() == inputSlave)
				{
					return true;
				}
			}
			return false;
		}
		
		public virtual void setWorkspace(IDesignWorkspace workspace)
		{
			this.workspace = workspace;
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		public virtual IRemoteAxisProducerXYZ getAxisProducer(OperationTargetProxy proxy)
		{
			// Until setWorkspace is called, the workspace is null and is passed as null to this
			// lookup and to the ones below.
			return proxy.findAxisTarget(this.workspace);
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		public virtual IFace getFaceProducer(OperationTargetProxy proxy)
		{
			// The face and edge lookups cast the resolved target, so a proxy that points at
			// another kind of topology throws an InvalidCastException.
			return (IFace) proxy.findTopologyTarget(this.workspace);
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		public virtual IEdge getEdgeProducer(OperationTargetProxy proxy)
		{
			return (IEdge) proxy.findTopologyTarget(this.workspace);
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		public virtual IRemotePlaneProducerXYZ getPlaneProducer(OperationTargetProxy proxy)
		{
			return proxy.findPlanarTarget(this.workspace);
		}
		
		[JavaThrownExceptions(
			 "1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		public virtual IRemotePointProducerXYZ getPointProducer(OperationTargetProxy proxy)
		{
			return proxy.findPointTarget(this.workspace);
		}
		
		[JavaFlags(4)]
		public virtual IDesignWorkspace getWorkspace()
		{
			return this.workspace;
		}
	}
}
