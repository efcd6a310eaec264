/*
 * Builds sheet-metal punch cuts. Each punch is a boolean sketch operation fixed to subtraction.
 * Its tool body is the sketch's closed figures, extruded through the part's sheet thickness.
 * newClosedFigureToolBody first turns the figures into a planar body, then sweeps that body along
 * the sketch plane normal scaled by the thickness, reversing the direction when isReversed is set.
 * copyTransform and mirror build new punches from a transformed or mirrored copy of the local
 * sketch and carry the direction flag along. A nested exception reports a sketch that is invalid
 * for the operation.
 */
namespace com.renvonix.design.ops
{
	using System;
	using System.ComponentModel;
	using InvalidGeometryForOperationException = com.renvonix.design.ops.BooleanSketchOperation.InvalidGeometryForOperationException;
	using DesignPart = com.renvonix.design.server.DesignPart;
	using DesignSketch = com.renvonix.design.server.DesignSketch;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using InnerAttribute = com.ms.vjsharp.cor.InnerAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using SolidBody = com.renvonix.topology.server.SolidBody;



	using SolidBodyFactory = com.renvonix.topology.server.SolidBodyFactory;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using AngleUV = com.renvonix.geometry.AngleUV;
	using BooleanOperator = com.renvonix.topology.BooleanOperator;
	using TopologyException = com.renvonix.topology.TopologyException;
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;


	using HashMap = com.fenvovio.jgl.HashMap;





	/// <summary> This is a convenience class for for doing Punch operations.</summary>
	[JavaInterfaces("1;com/renvonix/design/SM/IPunchOperation;")]
	public class PunchOperation : BooleanSketchOperation, com.renvonix.design.SM.IPunchOperation
	{
		/// <summary>
		/// Chooses which side of the sketch plane the tool body grows toward; true flips the scaled
		/// normal in newClosedFigureToolBody.
		/// </summary>
		private bool isReversed;

		///<param name="sketch">The sketch specifying the sketch figure operation.</param>
		public PunchOperation(DesignSketch sketch) : this(sketch, true)
		{
		}

		/// <summary>
		/// Passing the subtraction operator to the base means the tool body is removed from the
		/// part rather than added to it.
		/// </summary>
		public PunchOperation(DesignSketch sketch, bool isReversed) : base(sketch, BooleanOperator.SUBTRACTION_OPERATOR)
		{
			this.isReversed = isReversed;
		}

		/// <param name="transform">The prescribed transformation.</param>
		/// <returns> an TopologyOperation that performs the prescribed transformation.</returns>
		public override TopologyOperation copyTransform(TransformXYZ transform)
		{
			TopologyOperation @operator = new PunchOperation(this.getSketchLocal().copyTransform(transform), this.isReversed);
			return @operator;
		}
		public override TopologyOperation mirror(PlaneXYZ plane)
		{
			bool isUnidirectional = true;

			DesignSketch newSketch = this.getSketchLocal().mirror(plane);
			// Because isUnidirectional is always true here, the XOR always inverts the flag: a
			// punch with isReversed true is mirrored into one with false, and one with false into
			// one with true.
			TopologyOperation @operator = new PunchOperation(newSketch, this.isReversed ^ isUnidirectional);
			return @operator;
		}
		public override bool supportsComplexFigurePrimitives()
		{
			// Reports that figures made of complex primitives are accepted for this operation.
			return true;
		}
		[JavaFlags(4), JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		protected internal override SolidBody newClosedFigureToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap)
		{
			// A null body means the closed figures could not form a planar body, so the operation
			// fails with InvalidGeometryForOperationException.
			SolidBody body = SolidBodyFactory.getSingleton().newPlanarBodyByFigures(transaction, plane, figure.getClosedFigures());
			if (body == null)
			{
				throw new InvalidGeometryForOperationException(this);
			}
			// Thickness comes from the owning part's sheet metal anchor, so the cast requires the
			// design to be a DesignPart. For example, thickness 2.0 with normal (0,0,1) gives
			// direction (0,0,2), or (0,0,-2) when reversed.
			double thickness = ((DesignPart)this.getDesign()).getSheetMetalAnchor().getThickness().getDoubleValue();
			com.renvonix.geometry.VectorXYZ normal = this.getSketchLocal().getPlane().normal;
			com.renvonix.geometry.VectorXYZ direction = normal.scale(thickness);
			if (this.isReversed)
				direction = direction.reverse();
			// Extrudes the planar body along the direction with a zero angle to form the tool
			// body.
			return SolidBodyFactory.getSingleton().createTab(transaction, body, direction, AngleUV.ZERO, null);
		}

		/// <summary>
		/// Ties an invalid-sketch error to the punch that raised it; the base receives a resource
		/// ID rather than literal text.
		/// </summary>
		[JavaFlags(36), InnerAttribute()]
		public class InvalidSketchForOperationException : TopologyException
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private PunchOperation enclosingOperation;
			[JavaFlags(0)]
			public InvalidSketchForOperationException(PunchOperation _enclosing) : base("SERVER_10001_SKETCH_IS", true)
			{
				this.enclosingOperation = _enclosing;
				if (_enclosing == null)
				{
					ObjectImpl.getClass(_enclosing);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone;
				clone = base.MemberwiseClone();
				return clone;
			}
		}
	}

}
