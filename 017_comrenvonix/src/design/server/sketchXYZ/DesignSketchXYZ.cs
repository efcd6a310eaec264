/*
 * Wraps a 3D sketch as a named design component, tying it to the topology operation that owns it
 * and an integer sketch ID. Figures come first from the active configuration of the operation's
 * design, then from the sketch itself, and an empty composite figure stands in when both are null.
 * A name change is passed on to the state of the operation that defines the sketch, and updating
 * dependencies drops the configuration's stored figure for this sketch.
 */
using System;
using java;
using com.renvonix.design.ops;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.server.sketchXYZ
{
	[JavaInterfaces("1;com/renvonix/design/sketchXYZ/IDesignSketchXYZ;")]
	public class DesignSketchXYZ : NamedDesignComponent, IDesignSketchXYZ
	{
		private TopologyOperation topologyOperation;
		private SketchXYZ sketchXYZ;
		private int sketchID;
		public DesignSketchXYZ(DesignWorkspace workspace, SketchXYZ sketchXYZ, int sketchID) : base(workspace)
		{
			this.sketchXYZ = sketchXYZ;
			this.sketchID = sketchID;
		}
		
		public virtual void debugDump()
		{
			this.sketchXYZ.debugDump();
		}

		/// <summary>
		/// Only a sketch owned directly by a define-sketch operation can be deleted; with no
		/// operation set the result is false.
		/// </summary>
		public virtual bool canDelete()
		{
			return topologyOperation is IDefineSketchXYZOperation; 
		}

		public virtual Sequence getAllProxies()
		{
			return this.sketchXYZ.getAllProxies();
		}

		public virtual ISketchXYZ getSketchXYZ()
		{
			return this.sketchXYZ;
		}

		public virtual FigureXYZ getFigureXYZ()
		{
			DesignSketchXYZ me = this;
			FigureXYZ local = null;
			local = me.getFigureFromConfiguration();
			if (local == null)
			{
				local = this.sketchXYZ.getFigure();
			}
			local = local == null? new CompositeFigureXYZ() : local;
			return local;
		}

		/// <summary>
		/// Reads the active configuration of the design owning the operation's state, which is cast
		/// to DesignPartState; with no active configuration the result is null.
		/// </summary>
		private FigureXYZ getFigureFromConfiguration()
		{
			FigureXYZ local = null;
			IDesignState currentState = getOperation().getState();
			IDesignConfiguration configuration = ((DesignPartState)currentState).getDesign().getActiveConfiguration();
			if (configuration != null)
			{
				local = ((DesignConfiguration)configuration).getFigureForSketchXYZ(this);
			}
			return local;
		}

		/// <summary>
		/// Bypasses the configuration and asks the sketch directly, passing the update flag and
		/// this sketch's ID.
		/// </summary>
		public virtual FigureXYZ getFigureXYZ(bool updateSignature)
		{
			FigureXYZ local = this.sketchXYZ.getFigure(updateSignature, getSketchID());
			local = local == null? new CompositeFigureXYZ() : local;
			return local;
		}

		public virtual ITopologyOperation getOperation()
		{
			return topologyOperation;
		}

		public virtual int getSketchID()
		{
			return sketchID;
		}
		
		/// <summary>
		/// When the owning operation is not itself a define-sketch operation, scans every uncloned
		/// state of the design for the one whose defined 3D sketch is this object, by reference,
		/// and returns that state's operation; null if none is found or no operation is set.
		/// </summary>
		public virtual IDefineSketchXYZOperation getDefineSketchOperation()
		{
			ITopologyOperation operation = getOperation();
			if (operation is IDefineSketchXYZOperation)
			{
				return (IDefineSketchXYZOperation) operation;
			}
			if (operation != null)
			{
				IDesignState state = operation.getState();
				if (state is DesignPartState)
				{
					Sequence allStates = ((DesignPartState)state).getDesign().getAllUnclonedStates();
					ForwardIterator allStatesIterator = allStates.start();
					while (allStatesIterator.hasMoreElements())
					{
						DesignPartState tempState = (DesignPartState) allStatesIterator.nextElement();
						if (tempState.getDefinedSketchXYZLocal() == this)
						{
							return (IDefineSketchXYZOperation) tempState.getOperationLocal();
						}
					}
				}
			}
			return null;
		}

		public virtual void applyScale(com.renvonix.parametrics.server.ParameterTransaction transaction, ScaleFactor scaleFactor)
		{
			sketchXYZ.applyScale(transaction, scaleFactor);
		}

        public override void setName(string name)
        {
            string lastName = getName();
            base.setName(name);
            // The base name is always set, but an unchanged name stops here so the defining state
            // is renamed only on a real change; a null previous name always passes the new name
            // on.
            if (lastName != null && lastName.Equals(name))
                return;
            IDefineSketchXYZOperation op = getDefineSketchOperation();
            if (op != null)
            {
                IDesignState state = op.getState();
                if (state != null)
                {
                    ((com.renvonix.utils.INameHolder)state).setName(name);
                }
            }
        }

		public virtual void setOperation(TopologyOperation topologyOperation)
		{
			this.topologyOperation = topologyOperation;
		}

		public virtual void setSketch(SketchXYZ sketchXYZ)
		{
			this.sketchXYZ = sketchXYZ;
		}
		
		public virtual void updateDimensions()
		{
			this.sketchXYZ.updateDimensions();
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void updateDependencies(ITopologyOperation operation)
		{
			TopologyOperation castOp = (TopologyOperation)operation;
			this.sketchXYZ.updateDependencies(castOp);
			IDesignState currentState = getOperation().getState();
			IDesignConfiguration configuration = ((DesignPartState)currentState).getDesign().getActiveConfiguration();
			if (configuration != null)
			{
				((DesignConfiguration)configuration).clearFigureForSketchXYZ(this);
			}
		}
	}
}
