using System;
using PointXYZ = com.renvonix.geometry.PointXYZ;

namespace com.renvonix.ui.directX
{
	/// <summary>
	/// Holds the result of one pick: the object found, its priority, the model-space point, its
	/// camera distance and the pick tolerance. Nothing changes after construction, apart from
	/// through a MemberwiseClone copy.
	/// </summary>
	public class PickData
	{
		private PointXYZ pickPoint;
		private int priority;
		private double distanceFromCamera, threshold;
		private Object object_Renamed;

		/// <summary>
		/// Every argument is stored as given, with no null or range checks.
		/// </summary>
		public PickData(Object object_Renamed, int priority, PointXYZ pickPoint, double distanceFromCamera, double threshold)
		{
			this.object_Renamed = object_Renamed;
			this.priority = priority;
			this.pickPoint = pickPoint;
			this.distanceFromCamera = distanceFromCamera;
			this.threshold = threshold;
		}
		public override String ToString()
		{
			// Throws if the picked object is null, because the text comes from the picked object
			// alone.
			return object_Renamed.ToString();
		}

		/// <summary> Returns the distance of the object from the camera.
		/// </summary>
		public virtual double getDistanceFromCamera()
		{
			double thisDistanceFromCamera;
			thisDistanceFromCamera = distanceFromCamera;
			return thisDistanceFromCamera;
		}

		/// <summary> Returns the picked object.
		/// </summary>
		public virtual Object getPickedObject()
		{
			Object thisObject_Renamed;
			thisObject_Renamed = object_Renamed;
			return thisObject_Renamed;
		}

		/// <summary> Returns the point in the model space which on which picking initiated.
		/// </summary>
		public virtual PointXYZ getPickPoint()
		{
			PointXYZ thisPickPoint;
			thisPickPoint = pickPoint;
			return thisPickPoint;
		}

		/// <summary> Returns the picking threshold of the object.
		/// </summary>
		public virtual double getPickThreshold()
		{
			double thisThreshold;
			thisThreshold = threshold;
			return thisThreshold;
		}

		/// <summary> Returns the picking priority of the object.
		/// </summary>
		public virtual int getPriority()
		{
			int thisPriority;
			thisPriority = priority;
			return thisPriority;
		}

		/// <summary> Creates a shallow copy of the object.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			// Copies only the references, so the copy shares the same picked object and pick point
			// as this instance.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
