/*
 * Holds a 2D axis as solver geometry, bounded to a parameter range that starts at 0 to 1, and
 * keeps a set of axis holders in step with it. Any change made through setAxis() or a transform is
 * pushed to every dependent through updateDependents(). evaluator() maps a parameter to a point on
 * the line with its derivatives, and getStart() and getEnd() give the same at parameters 0 and 1.
 */
using System;

namespace com.renvonix.dcm
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IApplicationAxisUV;")]
	public class ApplicationAxisUV:ApplicationGeometryUV, IApplicationAxisUV
	{
		private double lowerBound;
		private double upperBound;
		private com.renvonix.geometry.AxisUV axis;
		/// <summary>
		/// Created only when the first dependent is added, so every reader must allow for null.
		/// </summary>
		private com.fenvovio.jgl.OrderedSet dependents;
		
		public ApplicationAxisUV(DimensionSystemAdapterUV context, com.renvonix.constraint.server.ReferenceAxisUV refAxis, com.renvonix.geometry.AxisUV axis):base(context, refAxis, 1)
		{
			lowerBound = 0;
			upperBound = 1;
			this.axis = axis;
		}
		
		/// <returns> Vector&lt;IAxisHolderUV> </returns>
		public virtual com.fenvovio.jgl.Sequence getDependentAxes()
		{
			// A fresh Array copy is returned, so callers cannot change the dependent set through
			// it.
			com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
			if (dependents != null)
			{
				com.fenvovio.jgl.algorithms.Copying.copy(dependents, result);
			}
			return result;
		}
		
		/// <returns> Geometry </returns>
		public virtual System.Object getFigure()
		{
			return axis;
		}
		
		/// <returns> AxisUV </returns>
		public virtual com.renvonix.geometry.AxisUV getAxis()
		{
			return axis;
		}
		
		/// <returns> VectorUV </returns>
		public virtual com.renvonix.geometry.VectorUV getDirection()
		{
			return axis.direction;
		}
		
		/// <returns> PointUV </returns>
		public virtual com.renvonix.geometry.PointUV getOrigin()
		{
			return axis.origin;
		}
		
		public virtual void  addDependentAxis(com.renvonix.geometry.IAxisHolderUV dependent)
		{
			if (dependents == null)
			{
				dependents = new com.fenvovio.jgl.OrderedSet();
			}
			
			dependents.put(dependent);
			
			// The new dependent gets the current axis at once, not only on the next change.
			dependent.setAxis(axis);
		}
		
		public virtual bool removeDependentAxis(com.renvonix.geometry.IAxisHolderUV dependent)
		{
			bool result;
			if (dependents == null)
			{
				result = false;
			}
			else
			{
				// True only when the set reports at least one element removed.
				result = dependents.remove(dependent) > 0;
			}
			return result;
		}
		
		public override bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			bool result;
			// Parameters outside the bounds are rejected and the output arrays are left untouched.
			if (t < lowerBound || t > upperBound)
			{
				result = false;
			}
			else
			{
				// Point = origin + t·direction. For example, origin (1,2), direction (3,0) and t =
				// 0.5 give (2.5,2). The first derivative is the direction, and a line has a zero
				// second derivative.
				u[0] = axis.origin.u + t * axis.direction.u;
				v[0] = axis.origin.v + t * axis.direction.v;
				u1[0] = axis.direction.u;
				v1[0] = axis.direction.v;
				u2[0] = 0.0;
				v2[0] = 0.0;
				
				result = true;
			}
			return result;
		}
		
		public virtual void  getEnd(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			// Always evaluated at t = 1, whatever the upper bound is set to.
			double t = 1;
			u[0] = axis.origin.u + t * axis.direction.u;
			v[0] = axis.origin.v + t * axis.direction.v;
			u1[0] = axis.direction.u;
			v1[0] = axis.direction.v;
			u2[0] = 0.0;
			v2[0] = 0.0;
		}
		
		public virtual double getLowerBound()
		{
			return lowerBound;
		}
		
		public virtual void  getStart(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			u[0] = axis.origin.u;
			v[0] = axis.origin.v;
			u1[0] = axis.direction.u;
			v1[0] = axis.direction.v;
			u2[0] = 0.0;
			v2[0] = 0.0;
		}
		
		public virtual double getUpperBound()
		{
			return upperBound;
		}
		
		public virtual void  setAxis(com.renvonix.geometry.AxisUV axis)
		{
			this.axis = axis;
			updateDependents();
			makeDirty();
		}
		
		/// <summary>
		/// The upper bound comes first in the argument list.
		/// </summary>
		public virtual void  setParameterBounds(double upper, double lower)
		{
			lowerBound = lower;
			upperBound = upper;
			makeDirty();
		}
		
		/// <returns> PointUV </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.geometry.PointUV implementGetBasePoint()
		{
			return axis.origin;
		}
		
		/// <returns> VectorUV </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.geometry.VectorUV implementGetLineDirection()
		{
			return axis.direction;
		}
		
		/// <summary> Updated the geometry with the given transform.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void implementTransform(com.renvonix.geometry.TransformUV transform)
		{
			// The transform returns a new axis, which replaces the field before the dependents are
			// updated.
			this.axis = transform.transform(axis);
			updateDependents();
		}
		
		private void  updateDependents()
		{
			if (dependents != null)
			{
				com.fenvovio.jgl.ForwardIterator e = dependents.start();
				while (!e.atEnd())
				{
					((com.renvonix.geometry.IAxisHolderUV)e.nextElement()).setAxis(axis);
				}
			}
		}
	}
}
