using com.renvonix.geometry;
using com.fenvovio.jgl;
using System;
using System.Diagnostics.CodeAnalysis;



namespace com.renvonix.collaboration {	/**
* Carries the coordinates of a cursor.
*
* <p>Every member of a collaboration has the possibility of publishing
* information on a design file. This is what the ParticipantCursor
* class does for the cursor coordinates.
*
* @created December 29, 2001
*/
[Serializable()]
public class ParticipantCursor {

    private const double EQUAL_RANGE = 1E-2;

    public readonly int colorIndex;

    public readonly PointXYZ pointXYZ;

    public ParticipantCursor(int colorIndex, PointXYZ pointXYZ) {
        this.colorIndex = colorIndex;
        this.pointXYZ = pointXYZ;
    }

    public ParticipantCursor() : this(0, null) {
    }

    public override bool Equals(Object that) {
        bool result;
        if(!(that is ParticipantCursor)) {
            result = false;
        }
        else {
            ParticipantCursor s = (ParticipantCursor)that;
            bool same;
            // Equal when both points are null with the same color, or when both points are set and
            // x and y differ by at most 0.01. z is not compared, and color is ignored once both
            // points exist.
            if((s.colorIndex != colorIndex || s.pointXYZ != null || pointXYZ != null) && (s.pointXYZ == null || pointXYZ == null || !(System.Math.Abs(s.pointXYZ.x - pointXYZ.x) <= EQUAL_RANGE) || !(System.Math.Abs(s.pointXYZ.y - pointXYZ.y) <= EQUAL_RANGE)))
                same = false;
            else
                same = true;
            result = same;
        }
        return (result);
    }

    public override int GetHashCode() {
        // Cursors with points compare equal regardless of color and within a tolerance, so they
        // share one hash; cursors without points hash by color.
        int hash = pointXYZ == null ? colorIndex : 0;
        return (hash);
    }

    public virtual bool isVisible() {
        bool visible;
        if(pointXYZ == null)
            visible = false;
        else
            visible = true;
        return (visible);
    }

    public override String ToString() {
        String text = new java.lang.StringBuffer().append("colorIndex=").append(colorIndex).append(",pointXYZ=").append(pointXYZ).ToString();
        return (text);
    }
}
}
