/*
 * Presents an edge as a line curve to COM clients. It reports the Line geometry type and exposes a
 * start point and direction read from the edge through getEdge().
 */
namespace com.renvonix.automation
{
    #region Imports
    using System.Runtime.InteropServices;
    using com.renvonix.geometry;
    using ValreVo;
    #endregion

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class RenvonixLine : RenvonixCurve, IADLine
	{
		private RenvonixEdge edge;
		
        // Constructor
        public RenvonixLine(RenvonixEdge edge)
			: base(edge)
		{
			this.edge = edge;
		}
		public override ADGeometryType get_CurveType()
		{
			return ADGeometryType.ADGeometryType_Line;
		}
		/// <summary>
		/// Returns null when the object is not valid or the edge gives no start point. Otherwise it
		/// returns a new RenvonixPoint on each call.
		/// </summary>
		virtual public IADPoint get_StartPoint()
		{
			PointXYZ p = null;
			if (isObjectValid())
			{
				p = getEdge().getLineStartPoint();
			}
			return p == null ? null:new RenvonixPoint(p);
		}
		/// <summary>
		/// Returns null under the same conditions as get_StartPoint. Otherwise it wraps the edge's
		/// line direction in a new RenvonixVector.
		/// </summary>
		virtual public IADVector get_DirectionVector()
		{
			VectorXYZ dirVec = null;
			if (isObjectValid())
			{
				dirVec = getEdge().getLineDirection();
			}
			return dirVec == null ? null:new RenvonixVector(dirVec);
		}
		
		ValreVo.IADVector ValreVo.IADLine.DirectionVector { get { return get_DirectionVector(); } }
		ValreVo.IADPoint ValreVo.IADLine.StartPoint { get { return get_StartPoint(); } }
		ValreVo.ADGeometryType ValreVo.IADCurve.CurveType { get { return get_CurveType(); } }
	} //  end of class RenvonixLine
} // end of namespace com.renvonix.automation
