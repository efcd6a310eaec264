/*
 * Drives a scale operation on the current part's solid body using three scale-factor parameters, a
 * uniform flag and an about-centroid flag. It checks whether the values can be committed, builds a
 * preview transform and creates the final operation. In uniform mode only the X parameter matters:
 * the single-factor accessors use it, and newOperation removes Y and Z from the session. Each
 * getter and setter calls setParameters first; the parameters come from onSetParameters and are
 * cleared by onResetParameters after their values are saved.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.client
{
	public class ScaleMediator : DesignStateMediator
	{
		public const double DEFAULT_SCALE_FACTOR = 1;

		private IDoubleParameter scaleFactorX;

		private IDoubleParameter scaleFactorY;

		private IDoubleParameter scaleFactorZ;

		private bool isAboutCentroid;

		private bool isUniform;

		/// <summary>
		/// Values carried between parameter resets; they start at 1, which scales nothing.
		/// </summary>
		private double lastScaleFactorX;

		private double lastScaleFactorY;

		private double lastScaleFactorZ;

		public ScaleMediator(DesignContext context) : base(context, Class.FromType(typeof(IScaleOperation)))
		{
			isAboutCentroid = false;
			isUniform = false;
			lastScaleFactorX = 1;
			lastScaleFactorY = 1;
			lastScaleFactorZ = 1;
		}

		/// <summary>
		/// Non-uniform factors may be negative unless all three are: (2, -1, 3) passes, (-1, -1,
		/// -1) fails, and (2, 0, 1) fails because the product is zero. Factors so small that their
		/// product underflows to zero also fail.
		/// </summary>
		public override bool canCommit()
		{
			bool result;
			if (!getContext().hasSolidBodies())
			{
				result = false;
			}
			else if (isUniform && getScaleFactorX().getDoubleValue() <= 0)
			{
				result = false;
			}
			else
			{
				result = true;
				if (!isUniform)
				{
					double doubleValue = getScaleFactorX().getDoubleValue();
					double doubleValue2 = getScaleFactorY().getDoubleValue();
					double doubleValue3 = getScaleFactorZ().getDoubleValue();
					if (doubleValue * doubleValue2 * doubleValue3 == 0)
					{
						result = false;
					}
					else if (doubleValue < 0 && doubleValue2 < 0 && doubleValue3 < 0)
					{
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the X parameter, which holds the single factor in uniform mode.
		/// </summary>
		public virtual IDoubleParameter getScaleFactor()
		{
			setParameters();
			return scaleFactorX;
		}

		public virtual IDoubleParameter getScaleFactorX()
		{
			setParameters();
			return scaleFactorX;
		}

		public virtual IDoubleParameter getScaleFactorY()
		{
			setParameters();
			return scaleFactorY;
		}

		public virtual IDoubleParameter getScaleFactorZ()
		{
			setParameters();
			return scaleFactorZ;
		}

		public virtual void setScaleFactor(object scaleFactor)
		{
			setParameters();
			if (scaleFactorX != null)
			{
				modifyParameterValue(scaleFactorX, scaleFactor);
			}
		}

		/// <summary>
		/// A null argument leaves the parameter unchanged.
		/// </summary>
		public virtual void setScaleFactorX(object scaleFactorX)
		{
			setParameters();
			if (scaleFactorX != null)
			{
				modifyParameterValue(this.scaleFactorX, scaleFactorX);
			}
		}

		public virtual void setScaleFactorY(object scaleFactorY)
		{
			setParameters();
			if (scaleFactorY != null)
			{
				modifyParameterValue(this.scaleFactorY, scaleFactorY);
			}
		}

		public virtual void setScaleFactorZ(object scaleFactorZ)
		{
			setParameters();
			if (scaleFactorZ != null)
			{
				modifyParameterValue(this.scaleFactorZ, scaleFactorZ);
			}
		}

		/// <summary>
		/// Null when the current design is not a part.
		/// </summary>
		public virtual ExtentXYZ getExtents()
		{
			ISolidBody solidBody = getSolidBody();
			ExtentXYZ result;
			if (solidBody == null)
			{
				result = null;
			}
			else
			{
				result = solidBody.getExtents();
			}
			return result;
		}

		public virtual Sequence getEdges()
		{
			ISolidBody solidBody = getSolidBody();
			Sequence result;
			if (solidBody == null)
			{
				result = null;
			}
			else
			{
				result = solidBody.getEdges();
			}
			return result;
		}

		/// <summary>
		/// Falls back to the identity when non-uniform and any factor parameter is missing.
		/// </summary>
		public virtual TransformXYZ getScaleTransform()
		{
			TransformXYZ transformXYZ = TransformXYZ.IDENTITY_TRANSFORM;
			if (isUniform)
			{
				transformXYZ = TransformXYZ.newScale(getScaleFactorX().getDoubleValue());
			}
			else if (scaleFactorX != null && scaleFactorY != null && scaleFactorZ != null)
			{
				transformXYZ = TransformXYZ.newScale(scaleFactorX.getDoubleValue(), scaleFactorY.getDoubleValue(), scaleFactorZ.getDoubleValue());
			}
			TransformXYZ result;
			// The array translates the centroid to the origin, scales, then translates back. With
			// centroid (1,1,1) and factor 2, point (2,1,1) becomes (1,0,0), then (2,0,0), then
			// (3,1,1), and the centroid stays fixed.
			if (isAboutCentroid)
			{
				PointXYZ centroid = getExtents().getCentroid();
				TransformXYZ[] transforms = new TransformXYZ[3];
				transforms[0] = TransformXYZ.newTranslation(centroid.asVector().negate());
				transforms[1] = transformXYZ;
				transforms[2] = TransformXYZ.newTranslation(centroid);
				result = TransformXYZ.newConcatenation(transforms);
			}
			else
			{
				result = transformXYZ;
			}
			return result;
		}

		public virtual bool getAboutCentroid()
		{
			return isAboutCentroid;
		}

		public virtual void setAboutCentroid(bool isAboutCentroid)
		{
			this.isAboutCentroid = isAboutCentroid;
			noteChanges();
		}

		public virtual bool getUniform()
		{
			return isUniform;
		}

		/// <summary>
		/// Changes are noted only when the flag actually flips, unlike setAboutCentroid, which
		/// always notes them.
		/// </summary>
		public virtual void setUniform(bool isUniform)
		{
			if (isUniform != this.isUniform)
			{
				this.isUniform = isUniform;
				noteChanges();
			}
		}

		public override void onResetParameters()
		{
			base.onResetParameters();
			// Saves each existing value before dropping the parameter, so the next onSetParameters
			// starts from it.
			if (scaleFactorX != null)
			{
				lastScaleFactorX = scaleFactorX.getDoubleValue();
			}
			scaleFactorX = null;
			if (scaleFactorY != null)
			{
				lastScaleFactorY = scaleFactorY.getDoubleValue();
			}
			scaleFactorY = null;
			if (scaleFactorZ != null)
			{
				lastScaleFactorZ = scaleFactorZ.getDoubleValue();
			}
			scaleFactorZ = null;
		}

		public override void onSetParameters()
		{
			base.onSetParameters();
			IScaleOperation scaleOperation = (IScaleOperation)getCurrentOperation();
			// Clearing first drops parameters from an earlier operation. Any factor the current
			// operation does not supply gets a fresh parameter from the last saved value.
			scaleFactorX = null;
			scaleFactorY = null;
			scaleFactorZ = null;
			if (scaleOperation != null)
			{
				scaleFactorX = scaleOperation.getScaleFactorX();
				scaleFactorY = scaleOperation.getScaleFactorY();
				scaleFactorZ = scaleOperation.getScaleFactorZ();
			}
			if (scaleFactorX == null)
			{
				scaleFactorX = newScaleParameter(lastScaleFactorX);
			}
			if (scaleFactorY == null)
			{
				scaleFactorY = newScaleParameter(lastScaleFactorY);
			}
			if (scaleFactorZ == null)
			{
				scaleFactorZ = newScaleParameter(lastScaleFactorZ);
			}
		}

		public override void updateCurrentOperation()
		{
			IScaleOperation scaleOperation = (IScaleOperation)getCurrentOperation();
			// Copies both flags from the operation being edited.
			isAboutCentroid = scaleOperation.isAboutCentroid();
			isUniform = scaleOperation.isUniform();
		}

		public override ITopologyOperation newOperation()
		{
			ITopologyOperation result;
			if (isUniform)
			{
				// The uniform operation uses only the X factor, so the Y and Z parameters are
				// removed from the session.
				if (scaleFactorY != null)
				{
                    getSession().removeParameter(scaleFactorY);
				}
				if (scaleFactorZ != null)
				{
                    getSession().removeParameter(scaleFactorZ);
				}
				result = getFactory().newScaleOperation(scaleFactorX, isAboutCentroid);
			}
			else
			{
				result = getFactory().newScaleOperation(scaleFactorX, scaleFactorY, scaleFactorZ, isAboutCentroid);
			}
			return result;
		}

		/// <summary>
		/// Only a part design has a solid body; otherwise null, which makes getExtents and getEdges
		/// return null.
		/// </summary>
		private ISolidBody getSolidBody()
		{
			IDesign design = getContext().getCurrentDesign().getDesign();
			ISolidBody result;
			if (design is IDesignPart)
			{
				IDesignPart designPart = (IDesignPart)design;
				ISolidBody solidBody = designPart.getSolidBody();
				result = solidBody;
			}
			else
			{
				result = null;
			}
			return result;
		}
	}

}
