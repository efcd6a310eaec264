/*
 * Abstract contract for measurement tools: subclasses supply preview data, a summary, mode and
 * type, validation of subjects and population. One static IHelperXYZ is shared by all instances.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.fenvovio.jgl;
namespace com.renvonix.engineering
{
	public abstract class MeasurementToolVisitor
	{
		/// <summary>
		/// visitor does not own this geometry
		/// </summary>
		private static IHelperXYZ acisHelper;
		public abstract MeasurementPreviewData getMeasurementPreviewData();
		public abstract Sequence getMeasurementSummary();
		public abstract int getMode();
		public abstract int getType();
		public abstract bool isValidSubject(System.Object candidate);
		public abstract void  populate();
		public abstract void  setMeasurementSummary(Sequence subjects, bool isProjected, PlaneXYZ plane);
		public abstract void  setMode(int mode);
		public abstract void  setType(int type);
		/// <summary>
		/// Although this is an instance method, it overwrites the static helper for every visitor.
		/// getHelperXYZ returns null until it is set.
		/// </summary>
		public virtual void  setHelperXYZ(com.renvonix.topology.IHelperXYZ acisHelper)
		{
			MeasurementToolVisitor.acisHelper = acisHelper;
		}
		public static com.renvonix.topology.IHelperXYZ getHelperXYZ()
		{
			return MeasurementToolVisitor.acisHelper;
		}
	}
}
