/*
 * Extends the cosmetic thread bag with callout data: a state ID, the indices of the major face and
 * edge, the chamfer face and edge and the cap face, and the callout text. The base is built
 * through the single-ray constructor with a minor diameter of 0.0, so both chamfer fields stay at
 * -1.0. After construction the added fields are only read, through the getters and debugDump.
 */
namespace com.renvonix.design.server
{
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;

	public class ExternalThreadCalloutInfoBag : ExternalCosmeticThreadInfoBag
	{
		private int stateID;

		private int majorFaceIndex;

		private int majorEdgeIndex;

		private int chamferFaceIndex;

		private int chamferEdgeIndex;

		private int capFaceIndex;

		private string threadCalloutString;

		/// <summary>
		/// Only the major diameter, the length and one start ray reach the base; the index
		/// arguments are stored as given, with no range check.
		/// </summary>
		public ExternalThreadCalloutInfoBag(int stateID, int majorFaceIndex, int majorEdgeIndex, int chamferFaceIndex, int chamferEdgeIndex, int capFaceIndex, RayXYZ startCenterRay, double majorDiameter, double threadLength, string threadCalloutString)
			: base(0.0, majorDiameter, threadLength, startCenterRay)
		{
			// These -1 and null defaults are overwritten by the parameters just below.
			this.stateID = -1;
			this.majorFaceIndex = -1;
			this.majorEdgeIndex = -1;
			this.chamferFaceIndex = -1;
			this.chamferEdgeIndex = -1;
			this.capFaceIndex = -1;
			this.threadCalloutString = null;
			this.stateID = stateID;
			this.majorFaceIndex = majorFaceIndex;
			this.majorEdgeIndex = majorEdgeIndex;
			this.chamferFaceIndex = chamferFaceIndex;
			this.chamferEdgeIndex = chamferEdgeIndex;
			this.capFaceIndex = capFaceIndex;
			this.threadCalloutString = threadCalloutString;
		}

		public virtual int getMajorFaceIndex()
		{
			return majorFaceIndex;
		}

		public virtual int getMajorEdgeIndex()
		{
			return majorEdgeIndex;
		}

		public virtual int getChamferFaceIndex()
		{
			return chamferFaceIndex;
		}

		public virtual int getChamferEdgeIndex()
		{
			return chamferEdgeIndex;
		}

		public virtual int getCapFaceIndex()
		{
			return capFaceIndex;
		}

		public virtual int getStateID()
		{
			return stateID;
		}

		public virtual string getThreadCalloutString()
		{
			return threadCalloutString;
		}

		public virtual void debugDump(string prefix)
		{
			// A null prefix is treated as empty.
			if (prefix == null)
			{
				prefix = "";
			}
			java.lang.System.@out.println(prefix + ApplicationContext.getShortClassNameAndHash(this));
			// Fields print three spaces deeper than the header line that names the object and its
			// hash.
			prefix = prefix + "   ";
			java.lang.System.@out.println(prefix + "stateId             = " + stateID);
			java.lang.System.@out.println(prefix + "majorFaceIndex      = " + majorFaceIndex);
			java.lang.System.@out.println(prefix + "majorEdgeIndex      = " + majorEdgeIndex);
			java.lang.System.@out.println(prefix + "chamferFaceIndex    = " + chamferFaceIndex);
			java.lang.System.@out.println(prefix + "chamferEdgeIndex    = " + chamferEdgeIndex);
			java.lang.System.@out.println(prefix + "capFaceIndex        = " + capFaceIndex);
			// A missing callout string is printed as the word null.
			java.lang.System.@out.println(prefix + "threadCalloutString = " + ((threadCalloutString != null) ? threadCalloutString : "null"));
		}
	}
}
