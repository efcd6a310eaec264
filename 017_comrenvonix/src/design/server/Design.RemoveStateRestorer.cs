/*
 * Undo record built by Design.removeState; restore rebuilds the design as it was before that
 * removal. It reinserts the state at its old index and puts the current index back, notifying the
 * active configuration and the configuration context when that index moved. It then runs the
 * operation's own restorer. Sketch, plane and surface states get their GUID table entries back,
 * and sketches and associated planes are constrained again. Finally all parameters are
 * re-evaluated and the state is invalidated.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix;
using com.renvonix.drawing;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.database;
using com.renvonix.design.ops;
using com.renvonix.net;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.StepPDM;
using com.renvonix.design.server.sketchXYZ;
namespace com.renvonix.design.server
{
	public abstract partial class Design
	{
		public class RemoveStateRestorer : com.renvonix.utils.Restorer
		{
			private Design design;
			public readonly int removedIndex;
			public readonly int priorCurrentIndex;
			public readonly com.renvonix.utils.Guid geometryGuid;
			public readonly com.renvonix.utils.Restorer operationRestorer;
			public readonly DesignState state;

			public override void restore()
			{
				design.insertState(removedIndex, state);
				// insertState does not move currentIndex, so the saved prior value is written back
				// directly, and the configuration is only told when it differs from what removal
				// left.
				if (design.currentIndex != priorCurrentIndex)
				{
					design.currentIndex = priorCurrentIndex;
					DesignState target = design.findIndexedState(design.currentIndex);
					DesignConfiguration configuration = design.configurations.getActiveConfiguration();
					if (target != null && configuration != null)
					{
						configuration.setCurrentState(target);
					}
					design.configurations.onSetCurrentState();
				}
				operationRestorer.restore();
				if (state.definesSketch())
				{
					// A null geometryGuid means the object had no table entry when it was removed,
					// so the one-argument overload decides afresh whether it needs one; a saved
					// GUID is reused so the object gets back the same GUID.
					if (geometryGuid == null)
					{
						design.addToGuidTable(state.getDefinedSketchLocal());
					}
					else
					{
						design.addToGuidTable(state.getDefinedSketchLocal(), geometryGuid);
					}
					state.getDefinedSketchLocal().selfConstrain();
				}
				else if (state.getOperationLocal() is DesignPlaneOperation)
				{
					DesignPlane plane = (DesignPlane)(((DesignPlaneOperation)(state.getOperationLocal())).getPlane());
					if (geometryGuid == null)
					{
						design.addToGuidTable(plane);
					}
					else
					{
						design.addToGuidTable(plane, geometryGuid);
					}
					if (plane is DesignAssociatedPlane)
					{
						((DesignAssociatedPlane)(plane)).selfConstrain();
					}
				}
				else if (state.getOperationLocal() is InsertSurfaceOperation)
				{
					DesignSurface surface = (DesignSurface)(((InsertSurfaceOperation)(state.getOperationLocal())).getSurface());
					if (geometryGuid == null)
					{
						design.addToGuidTable(surface);
					}
					else
					{
						design.addToGuidTable(surface, geometryGuid);
					}
				}
				// Evaluation runs only after the operation and its geometry are back in place.
				design.getParameterTable().evaluateAll(true);
				state.invalidate();
			}

			public RemoveStateRestorer(Design design, int removedIndex, DesignState state, int priorCurrentIndex, com.renvonix.utils.Restorer operationRestorer, com.renvonix.utils.Guid geometryGuid)
			{
				this.design = design;
				this.removedIndex = removedIndex;
				this.state = state;
				this.priorCurrentIndex = priorCurrentIndex;
				this.operationRestorer = operationRestorer;
				this.geometryGuid = geometryGuid;
			}
		}
	}
}
