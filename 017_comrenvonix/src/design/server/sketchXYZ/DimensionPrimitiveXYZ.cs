/*
 * Binds a sketch dimension to the parameter that holds its value and keeps that link consistent.
 * The primitive claims its parameter through setParameter, claims it again after deserialization
 * and on restore, and hands parameter change and delete notices to the owning design's
 * configuration context. When the dimension is replaced, resetCachedData copies the parameter
 * value into a driving constraint, flipping the sign for Cartesian dimensions. Header properties
 * and line style are read from and written to the wrapped UV dimension, not stored here.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.sketchXYZ;

namespace com.renvonix.design.server.sketchXYZ
{
    [System.Serializable]
	[JavaInterfaces("2;com/renvonix/design/sketchXYZ/IDimensionPrimitiveXYZ;com/renvonix/parametrics/IParameterOwner;")]
	public class DimensionPrimitiveXYZ : DesignComponent, IDimensionPrimitiveXYZ, IParameterOwner
	{
		private IDimensionProducer baseDimension = null;
		private DimensionXYZ dimension;
		private DimensionFormatter dimensionFormatter = null;
		/// <summary>
		/// Producers added through addToDependentDimensionSet, which does no duplicate check of its
		/// own.
		/// </summary>
		private com.fenvovio.jgl.Sequence dependentDimensionSet = new com.fenvovio.jgl.Array();

		//** persisted fields
		Parameter parameter;
		/// <summary>
		/// Not serialized, so after readObject the sketch is null until setSketch is called again.
		/// </summary>
		[NonSerialized()]
		[JavaFlags(130)]
		SketchXYZ sketch;

		/// <summary>
		/// Goes through setParameter, so the parameter is claimed only if it has no owner yet.
		/// </summary>
		public DimensionPrimitiveXYZ(DimensionXYZ dimension, Parameter parameter, DesignWorkspace workspace)
			:base(workspace)
		{
			this.dimension = dimension;
			setParameter(parameter);
		}

		public virtual FigureUV getPlanarFigure(PlaneXYZ plane)
		{
			return null;
		}

		public virtual void addToDependentDimensionSet(IDimensionProducer dependent)
		{
			dependentDimensionSet.add(dependent);
		}

		public virtual IDimensionProducer getBaseDimension()
		{
			return baseDimension;
		}

		public virtual ISketchXYZ getSketch()
		{
			return sketch;
		}

		public virtual com.fenvovio.jgl.Sequence getDependentDimensionSet()
		{
			return dependentDimensionSet;
		}

		public virtual DimensionUV getDimension()
		{
			return dimension.getDimension();
		}

		public virtual IDimensionXYZ getDimensionXYZ()
		{
			return dimension;
		}

		public virtual DimensionFormatter getDimensionFormatter()
		{
			return dimensionFormatter;
		}

		public virtual com.renvonix.utils.Guid getGuid()
		{
			// Null when no parameter is attached.
			return parameter != null ? parameter.getGuid() : null;
		}

		public virtual IParameter getParameter()
		{
			return parameter;
		}

		public virtual void applyScale(ParameterTransaction transaction, ScaleFactor scaleFactor)
		{
			if (parameter != null)
			{				
				// Only the scale factor's magnitude is passed, and with no parameter nothing is
				// scaled.
				transaction.applyScale(parameter, scaleFactor.magnitude);
			}
		}

		public virtual FigureXYZ getFigure()
		{
			return new CompositeFigureXYZ();
		}

		public virtual LineStyle getLineStyle(EntityLayerManager manager)
		{
			return getHeaderProperties().getLineStyle(manager);
		}

		public virtual Parameter getParameterLocal()
		{
			return parameter;
		}

		public virtual bool isDriven()
		{
			bool result = false;			

			return result;
		}

		/// <summary>
		/// Does nothing unless the dimension's driver is a ConstraintXYZ, so other drivers keep
		/// their values.
		/// </summary>
		public virtual void resetCachedData()
		{
			Object driver = dimension.getDriver();
			if (driver is ConstraintXYZ)
			{
				ConstraintXYZ cc = (ConstraintXYZ) driver;
				// A mismatch needs strictly opposite signs, so a zero on either side leaves the
				// value unchanged. For example, a constraint at -5 and a parameter at 3 gives a
				// mismatch, and the constraint is set to -3.
				bool signMismatch = false;
				if (dimension.getDimension() is CartesianDimensionUV)
				{
					double constraintDimension = cc.getDimension().getValue();
					// Needs a non-null parameter whose value is a java.lang.Double, or the cast
					// throws.
					double parameterValue = ((java.lang.Double) parameter.getValue()).doubleValue();
					if (((constraintDimension < 0 && parameterValue > 0) || (constraintDimension > 0 && parameterValue < 0)))
					{
						signMismatch = true;
					}
				}
				// The constraint takes the parameter's value, keeping its own sign for a Cartesian
				// dimension, so the parameter stays the source of truth after a cached reset.
				if (signMismatch)
				{
					cc.setValue(new java.lang.Double(-((java.lang.Double) parameter.getValue()).doubleValue()));
				}
				else
				{
					cc.setValue(parameter.getValue());
				}
			}
		}

		public virtual Restorer onParameterChanging(IParameter parameter, Object newValue)
		{
			// The configuration context of the workspace's owned design supplies the Restorer for
			// both change and delete notices.
			return getWorkspace().getOwnedDesignLocal().getConfigurationContext().onParameterChanging(parameter, newValue);
		}

		public virtual Restorer onParameterRemoved(IParameter parameter)
		{
			return getWorkspace().getOwnedDesignLocal().getConfigurationContext().onDelete(parameter);
		}

		public virtual void resetDimensionDriver(Object driver)
		{
			this.getDimension().setDriver(driver, false);
		}

		public virtual Restorer remove()
		{
			return remove(true);
		}

		//** Kind of dicey. Sometimes want to remove the dimension but keep the parameter,
		// so set isRemovingParamterOwner to false
		public virtual Restorer remove(bool isRemovingParamterOwner)
		{
			if (isRemovingParamterOwner && parameter != null)
			{
				parameter.setOwner(null);
			}
			DimensionPrimitiveXYZ thisDimension = this;
			// Both arguments are this, so restore makes this primitive the owner again of whatever
			// parameter it holds when restore runs.
			return new OwnerRestorer(this, thisDimension);
		}

		public virtual void removeFromDependentDimensionSet(IDimensionProducer dependent)
		{
			dependentDimensionSet.remove(dependent);
		}

		public virtual void setBaseDimension(IDimensionProducer baseDimension)
		{
			this.baseDimension = baseDimension;
		}

		public virtual void setSketch(SketchXYZ sketch)
		{
			this.sketch = sketch;
		}

        public virtual void setDimension(DimensionXYZ dimension)
		{
            this.dimension = dimension;
            // Skipped with no parameter, because resetCachedData reads the parameter's value.
            if (parameter != null)
            {
                resetCachedData();
            }
        }

		public virtual void setParameter(Parameter parameter)
		{
			// Releases the old parameter only if this primitive owns it, and claims the new one
			// only if it has no owner, so a parameter owned elsewhere keeps its owner.
			if (this.parameter != null && this.parameter.getOwner() == this)
			{
				this.parameter.setOwner(null);
			}
			this.parameter = parameter;
			if (parameter != null && parameter.getOwner() == null)
			{
				parameter.setOwner(this);
			}
		}

        public virtual void setPlaceHolderParameter(Parameter parameter)
        {
            // Unlike setParameter, this leaves the ownership of both the old and the new parameter
            // untouched.
            this.parameter = parameter;
        }

		public virtual EntityHeaderProperties getHeaderProperties()
		{
			return dimension.getDimension().getHeaderProperties();
		}
		
		public virtual void setHeaderProperties(EntityHeaderProperties headerProperties)
		{
			dimension.getDimension().setHeaderProperties(headerProperties);
		}

		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(java.io.ObjectInputStream stream)
		{
			stream.defaultReadObject();

			if (parameter != null)
			{
				// Ownership is claimed here even if the restored parameter already has another
				// owner.
				parameter.setOwner(this);
			}
		}

        [JavaFlags(32)]
                [InnerAttribute()]
                public class OwnerRestorer : Restorer
                {
                    public override void restore()
                    {
                        // Reads the outer field at restore time, not the parameter held when
                        // remove ran.
                        if (this.outer.parameter != null)
                        {
                            this.outer.parameter.setOwner(this.dimensionPrimitive);
                        }
                    }

                    [JavaFlags(32770)]
                    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                    DimensionPrimitiveXYZ outer;
                    [JavaFlags(16)]
                    public readonly DimensionPrimitiveXYZ dimensionPrimitive;

                    public OwnerRestorer(DimensionPrimitiveXYZ outer, DimensionPrimitiveXYZ dimensionPrimitive)
                    {
                        this.outer = outer;
                        this.dimensionPrimitive = dimensionPrimitive;
                    }
                }
	}
}
