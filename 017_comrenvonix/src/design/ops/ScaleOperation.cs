/*
 * Scales a part's local solid body, either uniformly by one factor or by separate X, Y and Z
 * factors, optionally about the body's centroid. The factors are DoubleParameters owned by the
 * operation and read only when the operation executes. executePart looks up the body, picks the
 * uniform or per-axis path through isUniform, and rejects negative or zero factors with
 * ScaleException before calling the body's scale. The operation is not patternable.
 */
namespace com.renvonix.design.ops
{
	using System;
	using DesignWorkspace = com.renvonix.design.server.DesignWorkspace;
	using DoubleParameter = com.renvonix.parametrics.server.DoubleParameter;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using TopologyException = com.renvonix.topology.TopologyException;
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;
	using SolidBody = com.renvonix.topology.server.SolidBody;



	using DesignPart = com.renvonix.design.server.DesignPart;
	using DesignPartState = com.renvonix.design.server.DesignPartState;

	/// <summary> This is a convenience class for for doing scale operations.</summary>
	[JavaInterfaces("1;com/renvonix/design/IScaleOperation;")]
	public class ScaleOperation : TopologyOperation, IScaleOperation
	{
		/// <summary>
		/// In uniform mode X holds the single factor, and Y and Z stay null.
		/// </summary>
		private DoubleParameter scaleFactorX;
		private DoubleParameter scaleFactorY;
		private DoubleParameter scaleFactorZ;
		/// <summary>
		/// Public field, also returned by isAboutCentroid; it is passed as the last argument to
		/// body.scale.
		/// </summary>
		[JavaFlags(0)]
		public bool aboutCentroid = false;

		public ScaleOperation(DesignWorkspace workspace, DoubleParameter scaleFactor, bool isAboutCentroid) : base(workspace)
		{
			this.scaleFactorX = scaleFactor;
			scaleFactorY = null;
			scaleFactorZ = null;
			this.aboutCentroid = isAboutCentroid;
			scaleFactorX.setOwner(this);
			this.setIsPatternable(false);
		}

		public ScaleOperation(DesignWorkspace workspace, DoubleParameter scaleFactorX, DoubleParameter scaleFactorY, DoubleParameter scaleFactorZ, bool isAboutCentroid) : base(workspace)
		{
			this.scaleFactorX = scaleFactorX;
			this.scaleFactorY = scaleFactorY;
			this.scaleFactorZ = scaleFactorZ;
			this.aboutCentroid = isAboutCentroid;
			// All three parameters must be non-null here, because each one is claimed with
			// setOwner.
			scaleFactorX.setOwner(this);
			scaleFactorY.setOwner(this);
			scaleFactorZ.setOwner(this);
			this.setIsPatternable(false);
		}
		public virtual com.renvonix.parametrics.IDoubleParameter getScaleFactorX()
		{
			return this.scaleFactorX;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getScaleFactorY()
		{
			return this.scaleFactorY;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getScaleFactorZ()
		{
			return this.scaleFactorZ;
		}

		public virtual bool isAboutCentroid()
		{
			return this.aboutCentroid;
		}
		public virtual bool isUniform()
		{
			// True when Y or Z is null, so the one-factor constructor always yields a uniform
			// operation.
			return (this.scaleFactorY == null) || (this.scaleFactorZ == null);
		}
		[JavaFlags(4), JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override void executePart(DesignPartState state, TopologyTransaction transaction)
		{
			DesignPart design = (DesignPart) getWorkspace().getOwnedDesignLocal();
			SolidBody body = design.getSolidBodyLocal();
			if (body == null)
			{
				throw new TopologyOperation.SolidBodyNotFoundException(this);
			}

			if (this.isUniform())
			{
				// For example, a factor of 2.0 scales by (2,2,2), -1 throws SERVER_AT_LEAST_ONE,
				// and 0 throws SERVER_SCALING_BY.
				double scaleFactor = this.scaleFactorX.getDoubleValue();
				if (scaleFactor < 0)
				{
					// invalid scaleFactor
					throw new ScaleOperation.ScaleException("SERVER_AT_LEAST_ONE", true);
				}
				else if (scaleFactor == 0)
				{
					// scale factor is zero
					throw new ScaleOperation.ScaleException("SERVER_SCALING_BY", true);
				}
				else
				{
					if (body != null)
					{
						body.scale(scaleFactor, scaleFactor, scaleFactor, this.aboutCentroid);
					}
				}
			}
			else
			{
				// Each factor's current value is read at execution time, so later edits to the
				// parameters take effect on the next run.
				double scaleFactorXLocal = this.scaleFactorX.getDoubleValue();
				double scaleFactorYLocal = this.scaleFactorY.getDoubleValue();
				double scaleFactorZLocal = this.scaleFactorZ.getDoubleValue();
				// Negatives are rejected only when all three factors are negative, so (-1, 2, 2)
				// reaches body.scale; any single zero, as in (1, 0, 2), throws SERVER_SCALING_BY.
				if (scaleFactorXLocal < 0 && scaleFactorYLocal < 0 && scaleFactorZLocal < 0)
				{
					// invalid scaleFactors
					throw new ScaleOperation.ScaleException("SERVER_AT_LEAST_ONE", true);
				}
				else if (scaleFactorXLocal == 0 || scaleFactorYLocal == 0 || scaleFactorZLocal == 0)
				{
					// one of the scale factors is zero
					throw new ScaleOperation.ScaleException("SERVER_SCALING_BY", true);
				}
				else
				{
					if (body != null)
					{
						body.scale(scaleFactorXLocal, scaleFactorYLocal, scaleFactorZLocal, this.aboutCentroid);
					}
				}
			}
		}
		[JavaFlags(41)]
		public class ScaleException : TopologyException
		{
			[JavaFlags(0)]
			public ScaleException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
			{
			}
			/// <summary>
			/// Passes a positional argument along with the resource ID to the base.
			/// </summary>
			[JavaFlags(0)]
			public ScaleException(string resourceID, System.Object positionalArgument) : base(resourceID, positionalArgument)
			{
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
