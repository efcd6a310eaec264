/*
 * Keeps the coordinate and ratio values behind a point operation in step with the point being
 * edited. setCurrentGeometry and setLocalParameters read the coordinate parameters and the ratio
 * from the current geometry's producer. When the producer carries no coordinates, they fall back
 * to the last offset. assignDoubleValues either builds three new double parameters or updates the
 * ones already held, then resets the geometry producer so the point follows the new values.
 * onDeactivate returns the offset to zero and drops the coordinate array, so the next activation
 * builds new parameters.
 */
using java.util;
using java.lang;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.design.client;
using com.renvonix.design.server;
using com.renvonix.server;
namespace com.renvonix.design.client
{
	/// <summary>
	/// ParameterMediator for point operation.
	/// </summary>
	public class PointSpecificationMediator : GeometrySpecificationMediator
	{
		/// <summary>
		/// Default value of offset.
		/// </summary>
		private static readonly double[] DEFAULT_OFFSET = new double[] {0, 0, 0};
		/// <summary>
		/// last specified offset [x, y, z].
		/// </summary>
		private double[] lastOffset;
		/// <summary>
		/// specified coordinates for this.
		/// </summary>
		private IDoubleParameter[] coordinates;
		/// <summary>
		/// specified ratio for this.
		/// It is for ParameterizedAlongEdgePointProducer, ParameterizedMidRatioPointProducer
		/// </summary>
		private double ratio;
		/// <summary>
		/// Registers with the point operation interface type and starts from the shared zero
		/// offset.
		/// </summary>
		public PointSpecificationMediator(DesignContext context): base(context, java.lang.Class.FromType(typeof(IDesignPointOperation)))
		{
			lastOffset = DEFAULT_OFFSET;
		}
		public virtual IDoubleParameter[] getCoordinates()
		{
			return coordinates;
		}
		public virtual double getRatio()
		{
			return ratio;
		}
		public virtual void setRatio(double ratio)
		{
			// The ratio is applied only when the current info holder supports ratios; otherwise
			// the call does nothing and the stored ratio is left unchanged.
			if (typeof(RatioInfoHolder).IsAssignableFrom(getGeometryInfoHolder().GetType()))
			{
				((RatioInfoHolder) getGeometryInfoHolder()).setRatio(ratio);
				this.ratio = ratio;
				// The producer is reset and changes are noted only after both the holder and the
				// field hold the new ratio.
				resetGeometryProducer();
				noteChanges();
			}
		}
		public virtual void setCoordinates(double[] coordinates)
		{
			// Expects at least three values in x, y, z order, because assignDoubleValues reads
			// indexes 0 to 2.
			assignDoubleValues(coordinates);
		}
		public override void setCurrentGeometry(IDesignAssociatedGeometry geometry)
		{
			if (geometry != null)
			{
				IGeometryProducer producer = geometry.getGeometryProducer();
				if (producer is ICoordinatesPointProducer)
				{
					// Parameters from the previously held coordinate array are removed from the
					// session before the producer's own array replaces them.
					IDoubleParameter[] old = getCoordinates();
					if (old != null)
					{
						for (int i = 0; i < old.Length; i++)
						{
							getSession().removeParameter(old[i]);
						}
					}
					coordinates = ((ICoordinatesPointProducer) producer).getCoordinates();
				}
				// The ratio comes from along-edge or mid-ratio producers; any other producer
				// resets it to zero.
				if (producer is IAlongEdgePointProducer) // ParameterizedAlongEdgePointProducer
				{
					ratio = ((IAlongEdgePointProducer) producer).getRatio();
				}
				else if (producer is IMidRatioPointProducer) // ParameterizedMidRatioPointProducer
				{
					ratio = ((IMidRatioPointProducer) producer).getRatio();
				}
				else
				{
					ratio = 0.0;
				}
			}
			// The info holder is rebuilt after the base call, so it is created against the new
			// current geometry.
			base.setCurrentGeometry(geometry);
			setGeometryInfoHolder(getGeometryInfoHolderFactory().newGeometryInfoHolder(this));
		}
		public override GeometryInfoHolderFactory getGeometryInfoHolderFactory()
		{
			return PointInfoHolderFactory.getSingleton();
		}
		/// <summary>
		/// @see ParameterMediator#onActivate
		/// </summary>
		public override void onActivate()
		{
			base.onActivate();
			// Each activation gets a new info holder from the point factory.
			setGeometryInfoHolder(getGeometryInfoHolderFactory().newGeometryInfoHolder(this));
		}
		/// <summary>
		/// @see ParameterMediator#onDeactivate
		/// </summary>
		public override void onDeactivate()
		{
			base.onDeactivate();
			// Resetting the offset and dropping the array makes the next assignDoubleValues call
			// create new parameters instead of modifying stale ones.
			lastOffset = DEFAULT_OFFSET;
			coordinates = null;
		}
		/// <summary>
		/// @see ParameterMediator#removeParameters
		/// </summary>
		protected override void removeParameters()
		{
			base.removeParameters();
			GeometryInfoHolder holder;
			holder = getGeometryInfoHolder();
			// Coordinate parameters are removed only when neither the coordinate option nor the
			// projection option is visible, so they stay in the session while either option can
			// still use them.
			if (!holder.isCoordinateOptionVisible() && !holder.isProjectionOptionVisible())
			{
				IDoubleParameter[] coordinates;
				coordinates = getCoordinates();
				if (coordinates != null)
				{
					for (int i = 0; i < coordinates.Length; i++)
					{
						getSession().removeParameter(coordinates[i]);
					}
				}
			}
		}
		/// <summary>
		/// @see ParameterMediator#setLocalParameters
		/// </summary>
		protected override void setLocalParameters()
		{
			base.setLocalParameters();
			IDesignAssociatedGeometry currentGeometry = getCurrentGeometry();
			if (currentGeometry != null)
			{
				IGeometryProducer producer = currentGeometry.getGeometryProducer();
				if (producer is ICoordinatesPointProducer)
				{
					coordinates = ((ICoordinatesPointProducer) producer).getCoordinates();
				}
				else
				{
					// A producer without coordinates gets the last offset reapplied, which creates
					// parameters if none exist yet.
					assignDoubleValues(lastOffset);
				}
				if (producer is IAlongEdgePointProducer)
				{
					ratio = ((IAlongEdgePointProducer) producer).getRatio();
				}
				else if (producer is IMidRatioPointProducer)
				{
					ratio = ((IMidRatioPointProducer) producer).getRatio();
				}
				else
				{
					ratio = 0.0;
				}
			}
			else
			{
				// With no current geometry, the last offset is reapplied and the ratio goes back
				// to zero.
				assignDoubleValues(lastOffset);
				ratio = 0.0;
			}
		}
		/// <summary>
		/// Assigns specified coordinates to coordinates field.
		/// If coordinates are invalid then it will create new coordinates. 
		/// </summary>
		/// <param name="values">values [x, y, z].</param>
		private void assignDoubleValues(double[] values)
		{
			// lastOffset keeps a reference to the caller's array itself, not a copy.
			lastOffset = values;
			// The first call after deactivation finds no coordinates and builds three parameters,
			// for example {0, 0, 0} gives three zero parameters. Later calls change the existing
			// parameters in place, so the session keeps the same parameter objects.
			if (coordinates == null)
			{
				IDoubleParameter[] temp = new IDoubleParameter[3];
				temp[0] = newDoubleParameter(values[0]);
				temp[1] = newDoubleParameter(values[1]);
				temp[2] = newDoubleParameter(values[2]);
				coordinates = temp;
			}
			else
			{
				modifyParameterValue(coordinates[0], new Double(values[0]));
				modifyParameterValue(coordinates[1], new Double(values[1]));
				modifyParameterValue(coordinates[2], new Double(values[2]));
			}
			// The producer is reset in both branches, so the point is rebuilt from the new values.
			resetGeometryProducer();
		}
	}
}
