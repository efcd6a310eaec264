using com.renvonix.acis;
using com.renvonix.design.SM;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology.server;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// Provides a way to chamfer multiple edges
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/SM/ICornerChamferOperation;")]
	public sealed class SMChamferDDOperation : MultipleEdgeOperation, ICornerChamferOperation
	{
		/// <summary>
		/// Always set; rightSetback and angle are each null unless their constructor was used, and
		/// at most one of them is set.
		/// </summary>
		private DoubleParameter leftSetback;
		private DoubleParameter rightSetback;
		private AngleParameter angle;
      
		/// <summary>
		/// Initializes a corner chamfer operation
		/// </summary>
		/// <param name="workspace">DesignWorkspace</param>
		/// <param name="topologyObjects">TopologyObjects (edges)</param>
		/// <param name="leftSetback">Left setback</param>
		/// <param name="rightSetback">Right setback</param>
		public SMChamferDDOperation(DesignWorkspace workspace, Sequence topologyObjects, DoubleParameter leftSetback, DoubleParameter rightSetback)
			: base(workspace, topologyObjects)
		{
			// Two-distance form: angle stays null.
			this.leftSetback = leftSetback;
			this.rightSetback = rightSetback;
			this.angle = null;

			leftSetback.setOwner(this);
			rightSetback.setOwner(this);
		}
		/// <summary>
		/// Initializes a corner chamfer operation
		/// </summary>
		/// <param name="workspace">DesignWorkspace</param>
		/// <param name="topologyObjects">TopologyObjects (edges)</param>
		/// <param name="leftSetback">Left setback</param>
		/// <param name="angle">Angle</param>
		public SMChamferDDOperation(DesignWorkspace workspace, Sequence topologyObjects, DoubleParameter leftSetback, AngleParameter angle)
			: base(workspace, topologyObjects)
		{
			// Distance-and-angle form: rightSetback stays null.
			this.leftSetback = leftSetback;
			this.rightSetback = null;
			this.angle = angle;

			leftSetback.setOwner(this);
			angle.setOwner(this);
		}
		/// <summary>
		/// Initializes a corner chamfer operation
		/// </summary>
		/// <param name="workspace">DesignWorkspace</param>
		/// <param name="topologyObjects">TopologyObjects (edges)</param>
		/// <param name="setback">Setback</param>
		public SMChamferDDOperation(DesignWorkspace workspace, Sequence topologyObjects, DoubleParameter setback)
			: base(workspace, topologyObjects)
		{
			// Single-distance form: both rightSetback and angle stay null, and executing uses the
			// setback on both sides.
			this.leftSetback = setback;
			this.rightSetback = null;
			this.angle = null;

			leftSetback.setOwner(this);
		}
		/// <summary>
		/// Provides the model a list of parameters utlized by the solid operation. The parameters provided are different than
		/// the parameters maintained on the model because the parameters maintained on the model reflect the parameters from
		/// the user interface.  The parameters need to be preprocessed (no zero values, etc.) to properly generate a primitive.
		/// </summary>
		/// <returns>Sequence    List of parameters</returns>
		public override Sequence getParameters()
		{
			// leftSetback is always present; the optional parameters are added only when set, so
			// the list holds two entries for the single-distance form and three otherwise.
			Sequence seq = base.getParameters();
			seq.add(this.leftSetback);

			if (this.rightSetback != null)
				seq.add(this.rightSetback);
			if (this.angle != null)
				seq.add(this.angle);

			return seq;
		}
		/// <summary>
		/// Gets the left setback
		/// </summary>
		/// <returns>Left setback</returns>
		public IDoubleParameter getLeftSetback()
		{
			IDoubleParameter val = this.leftSetback;

			return val;
		}
		/// <summary>
		/// Gets the right setback
		/// </summary>
		/// <returns>Right setback</returns>
		public IDoubleParameter getRightSetback()
		{
			IDoubleParameter val = this.rightSetback;

			return val;
		}
		/// <summary>
		/// Gets the angle
		/// </summary>
		/// <returns>Angle</returns>
		public IAngleParameter getAngle()
		{
			IAngleParameter val = this.angle;

			return val;
		}
		/// <summary>
		/// Provides a copy of an operation transformed into a part. Used for pattern operations.
		/// </summary>
		/// <param name="transform">Transform to be applied</param>
		/// <returns>A transformed operation</returns>
		public override TopologyOperation copyTransform(TransformXYZ transform)
		{
			TopologyOperation op;

			// The branch on which parameters are null picks the constructor with the same form, so
			// a patterned copy keeps the chamfer type. Parameters are copied so the new operation
			// owns its own values.
			if (this.angle == null)
			{
				if (this.rightSetback == null)
					op = new SMChamferDDOperation(this.getWorkspace(), TopologyOperation.copyTransformTargets(transform,
						this.getTargetProxies()), this.leftSetback.copy());
				else
					op = new SMChamferDDOperation(this.getWorkspace(), TopologyOperation.copyTransformTargets(transform,
						this.getTargetProxies()), this.leftSetback.copy(), this.rightSetback.copy());
			}
			else
				op = new SMChamferDDOperation(this.getWorkspace(), TopologyOperation.copyTransformTargets(transform,
					this.getTargetProxies()), this.leftSetback.copy(), this.angle.copy());

			return op;
		}
		/// <summary>
		/// Provides the model a mirrored set of operation targets
		/// </summary>
		/// <param name="plane">Mirror plane</param>
		/// <returns>Mirrored operation</returns>
		public override TopologyOperation mirror(PlaneXYZ plane)
		{
			TopologyOperation op;

			// Same three-way choice as copyTransform, but with targets reflected through the
			// plane.
			if (this.angle == null)
			{
				if (this.rightSetback == null)
					op = new SMChamferDDOperation(this.getWorkspace(), TopologyOperation.mirrorTargets(plane,
						this.getTargetProxies()), this.leftSetback.copy());
				else
					op = new SMChamferDDOperation(this.getWorkspace(), TopologyOperation.mirrorTargets(plane,
						this.getTargetProxies()), this.leftSetback.copy(), this.rightSetback.copy());
			}
			else
				op = new SMChamferDDOperation(this.getWorkspace(), TopologyOperation.mirrorTargets(plane,
					this.getTargetProxies()), this.leftSetback.copy(), this.angle.copy());

			return op;
		}
		/// <summary>
		/// The ability to execute an operation within a part given a transaction and a state.
		/// </summary>
		/// <param name="state">The collection is a set of geometrical changes to a part.</param>
		/// <param name="transaction">The transaction allows for transfer of data between at least two parts in the correctly
		/// proper order.</param>
		/// <exception cref="TopologyException">Provides information about an error according to parts and
		/// topology containers.</exception>
		/// <exception cref="ACISException">Provides information about an error according to parts and
		/// topology containers.</exception>
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		[JavaFlags(4)]
		public override void executePart(DesignPartState state, TopologyTransaction transaction)
		{
			// Edges are gathered into a container of the current transaction before the chamfer is
			// applied.
			TopologyContainer edges = transaction.getContext().newContainer();
			edges.addAll(this.getEdges(false, true));

			if (this.angle == null)
			{
				// Single-distance form: the same value is passed as both distances, giving an
				// equal chamfer, e.g. 2 mm becomes 2 mm by 2 mm.
				if (this.rightSetback == null)
					edges.chamferEdges(transaction, this.leftSetback.getDoubleValue(), this.leftSetback.getDoubleValue(), false);
				else
					edges.chamferEdges(transaction, this.leftSetback.getDoubleValue(), this.rightSetback.getDoubleValue(), false);
			}
			else
				edges.chamferEdges(transaction, this.leftSetback.getDoubleValue(), this.angle.getAngle().getRadians(), true);
		}
	}
}
