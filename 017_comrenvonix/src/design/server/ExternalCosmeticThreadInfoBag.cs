/*
 * Carries the dimensions of an external cosmetic thread: minor and major diameter, thread length,
 * an optional chamfer diameter and setback, and a list of start-center rays. The values arrive in
 * one of three ways: directly, from a sequence of per-edge records from which the major diameter
 * and chamfer are derived, or from another bag. Each full constructor first sets defaults and then
 * overwrites them. Each also builds a fresh Array for the rays, so the bag's list is never the
 * caller's container.
 */
namespace com.renvonix.design.server
{
	using System.ComponentModel;
	using com.renvonix.geometry;
	using com.renvonix.parametrics.server;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using Container = com.fenvovio.jgl.Container;
	using java.lang;

	public class ExternalCosmeticThreadInfoBag
	{
		public double minorDiameter;

		public double majorDiameter;

		public double threadLength;

		public double chamferDiameter;

		public double chamferSetback;

		/// <summary>
		/// Holds RayXYZ objects. The direct constructors accept one ray or a Sequence, and the
		/// edge-data constructor appends one ray per record.
		/// </summary>
		public Array startCenterRays;

		public ExternalCosmeticThreadInfoBag(double targetMinorDia, double targetMajorDia, double targetThreadLength, Sequence targetStartCenterRays, double targetChamferDia, double targetChamferSetback)
		{
			minorDiameter = 0.0;
			majorDiameter = 0.0;
			threadLength = 0.0;
			// -1.0 is what the shorter constructors pass when no chamfer is given, so it marks an
			// absent chamfer.
			chamferDiameter = -1.0;
			chamferSetback = -1.0;
			startCenterRays = new Array();
			minorDiameter = targetMinorDia;
			majorDiameter = targetMajorDia;
			threadLength = targetThreadLength;
			java.util.Enumeration enumStartCenterRays = targetStartCenterRays.elements();
			while (enumStartCenterRays.hasMoreElements())
			{
				startCenterRays.pushBack(enumStartCenterRays.nextElement());
			}
			chamferDiameter = targetChamferDia;
			chamferSetback = targetChamferSetback;
		}

		/// <summary>
		/// Wraps the single ray in a one-element Array and delegates to the Sequence constructor.
		/// </summary>
		public ExternalCosmeticThreadInfoBag(double targetMinorDia, double targetMajorDia, double targetThreadLength, RayXYZ targetStartCenterRay, double targetChamferDia, double targetChamferSetback)
			: this(targetMinorDia, targetMajorDia, targetThreadLength, new Array(1, targetStartCenterRay), targetChamferDia, targetChamferSetback)
		{
		}

		public ExternalCosmeticThreadInfoBag(double targetMinorDia, double targetMajorDia, double targetThreadLength, RayXYZ targetStartCenterRay)
			: this(targetMinorDia, targetMajorDia, targetThreadLength, new Array(1, targetStartCenterRay), -1.0, -1.0)
		{
		}

		/// <summary>
		/// Each element must be an Array whose item 0 is a radius as java.lang.Double and whose
		/// item 1 is a RayXYZ. Every record adds its ray, but only the first sets the major
		/// diameter and chamfer. For a first record [0.25, ray, 0.3, 0.05] the result is major 0.5,
		/// chamfer 0.6 and setback 0.05. With an empty sequence the major diameter stays 0.0 and
		/// both chamfer fields stay -1.0, whatever chamfer arguments were passed.
		/// </summary>
		public ExternalCosmeticThreadInfoBag(Sequence edgeGeometryDataArray, double targetMinorDiameter, double targetThreadLength, double targetChamferedDiameter, double targetChamferSetback)
		{
			minorDiameter = 0.0;
			majorDiameter = 0.0;
			threadLength = 0.0;
			chamferDiameter = -1.0;
			chamferSetback = -1.0;
			startCenterRays = new Array();
			threadLength = targetThreadLength;
			minorDiameter = targetMinorDiameter;
			bool isFirstEntry = true;
			java.util.Enumeration enumEdgeGeometryDataArray = edgeGeometryDataArray.elements();
			while (enumEdgeGeometryDataArray.hasMoreElements())
			{
				Array edgeGeometryData = (Array)enumEdgeGeometryDataArray.nextElement();
				double edgeDiameter = ((java.lang.Double)edgeGeometryData.at(0)).doubleValue() * 2.0;
				RayXYZ rayXYZ = (RayXYZ)edgeGeometryData.at(1);
				startCenterRays.pushBack(rayXYZ);
				if (isFirstEntry)
				{
					isFirstEntry = false;
					majorDiameter = edgeDiameter;
					// A record longer than two items is read as holding a chamfer radius at 2 and
					// a setback at 3, so it needs four items; shorter records take the caller's
					// chamfer values instead.
					if (edgeGeometryData.size() > 2)
					{
						chamferDiameter = ((java.lang.Double)edgeGeometryData.at(2)).doubleValue() * 2.0;
						chamferSetback = ((java.lang.Double)edgeGeometryData.at(3)).doubleValue();
					}
					else
					{
						chamferDiameter = targetChamferedDiameter;
						chamferSetback = targetChamferSetback;
					}
				}
			}
		}

		public ExternalCosmeticThreadInfoBag(Sequence edgeGeometryDataArray, double targetMinorDiameter, double targetThreadLength)
			: this(edgeGeometryDataArray, targetMinorDiameter, targetThreadLength, -1.0, -1.0)
		{
		}

		/// <summary>
		/// Each copied element is cast to RayXYZ, so the source list must hold only rays.
		/// </summary>
		public ExternalCosmeticThreadInfoBag(ExternalCosmeticThreadInfoBag thatInfoBag)
		{
			minorDiameter = 0.0;
			majorDiameter = 0.0;
			threadLength = 0.0;
			chamferDiameter = -1.0;
			chamferSetback = -1.0;
			startCenterRays = new Array();
			majorDiameter = thatInfoBag.majorDiameter;
			threadLength = thatInfoBag.threadLength;
			minorDiameter = thatInfoBag.minorDiameter;
			java.util.Enumeration enumStartCenterRays = thatInfoBag.startCenterRays.elements();
			while (enumStartCenterRays.hasMoreElements())
			{
				startCenterRays.pushBack((RayXYZ)enumStartCenterRays.nextElement());
			}
			chamferDiameter = thatInfoBag.chamferDiameter;
			chamferSetback = thatInfoBag.chamferSetback;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
