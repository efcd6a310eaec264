/*
 * Wraps one InterferenceData result from an assembly session for COM clients. Every accessor first
 * checks session.isSessionValid(). When the session is invalid, the parts come back null, the
 * volume comes back 0, and GetExtents leaves its outputs untouched. Extents are computed lazily
 * from the flat vertex array and cached in lowerPt and upperPt for later calls.
 */
namespace com.renvonix.automation
{
    #region Imports
    using com.renvonix.automation;
    using com.renvonix.geometry;
    using com.renvonix.topology;
    using com.fenvovio.jgl.adapters;
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.lang;
    using ValreVo;
    #endregion

    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixInterference : IADInterference
	{
		/// <summary>
		/// These cached extent corners stay null until GetExtents finds vertex data, so a result
		/// with no vertices is recomputed on every call.
		/// </summary>
		private RenvonixPoint lowerPt;
		private RenvonixPoint upperPt;
		private RenvonixAssemblySession session;
		private RenvonixRoot root;
		private InterferenceData data;
		// Constructor
		public RenvonixInterference(RenvonixRoot root, RenvonixAssemblySession session, InterferenceData data)
		{
			lowerPt = null;
			upperPt = null;
			this.session = session;
			this.root = root;
			this.data = data;
			return;
		}
		virtual public IADOccurrence get_Part1()
		{
			
			IADOccurrence occurrence = null;
			if (session.isSessionValid())
			{
			    RenvonixOccurrence ao;
                occurrence = ao = session.getOccurrenceForMember(data.getDesignMember1());
			}
			return occurrence;
		}
		virtual public IADOccurrence get_Part2()
		{
			RenvonixOccurrence empty_Part2 = null;
			if (session.isSessionValid())
			{
				empty_Part2 = session.getOccurrenceForMember(data.getDesignMember2()) ;
			}
			return empty_Part2;
		}
		virtual public double get_InterferenceVolume()
		{
			double empty_InterferenceVolume = 0;
			if (session.isSessionValid())
			{
				empty_InterferenceVolume = data.getVolume() ;
			}
			return empty_InterferenceVolume;
		}
		public virtual void GetExtents(ref IADPoint ppLower, ref IADPoint ppUpper)
		{
			RenvonixInterference @this = this;
			if (session.isSessionValid())
			{
				// Extents are computed only while a corner is missing. Once both are set, later
				// calls hand out the same RenvonixPoint objects.
				if ((lowerPt == null) || (upperPt == null))
				{
					PointXYZ[] pointArr = @this.getPointsFromVertexData();
					if (pointArr != null)
					{
						ExtentXYZ ext = new ExtentXYZ(pointArr);
						lowerPt = new RenvonixPoint(ext.lower);
						upperPt = new RenvonixPoint(ext.upper);
					}
				}
				ppLower = lowerPt;
                ppUpper = upperPt;
			}
		}
		/// <summary>
		/// The vertex data is a flat float array of x, y, z triples, and getVertexCount() counts
		/// floats. For example, 6 floats give 2 points: (f0,f1,f2) and (f3,f4,f5). Returns null
		/// when the count is 0.
		/// </summary>
		private PointXYZ[] getPointsFromVertexData()
		{
			if (data.getVertexCount() > 0)
			{
				FloatArray fa = data.getVertexData();
				
				PointXYZ[] pointArr = new PointXYZ[data.getVertexCount()/3];
				int index = 0;
                // Each pass advances i by three: once in the loop header and twice through the ++i
                // reads for y and z.
                for (int i = 0;i < data.getVertexCount();i++)
				{
					 float x = fa.floatAt(i);
					 float y = fa.floatAt(++i);
					 float z = fa.floatAt(++i);
					 pointArr[index++] = new PointXYZ((double)x,(double)y,(double)z);
				}
				return pointArr;
			}
			else
			{
				return null;
			}
		}
		double ValreVo.IADInterference.InterferenceVolume { get { return get_InterferenceVolume(); } }
		ValreVo.IADOccurrence ValreVo.IADInterference.Part1 { get { return get_Part1(); } }
		ValreVo.IADOccurrence ValreVo.IADInterference.Part2 { get { return get_Part2(); } }
		/// <summary>
		/// Both outputs are set to null first because GetExtents leaves them unchanged when the
		/// session is invalid, so COM callers then receive nulls.
		/// </summary>
		void ValreVo.IADInterference.GetExtents(out ValreVo.IADPoint ppLower, out ValreVo.IADPoint ppUpper) { ppLower = default; ppUpper = default; GetExtents(ref ppLower, ref ppUpper); }
	} //  end of class RenvonixInterference
} // end of namespace com.renvonix.automation
