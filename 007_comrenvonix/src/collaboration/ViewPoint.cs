/*
 * Holds a fixed, serializable snapshot of how a design is viewed: whether the projection is
 * perspective, a view transform, and UV extents.
 */
using com.renvonix.geometry;
using System;
namespace com.renvonix.collaboration {

/**
* A lightweight snapshot of a design's viewing context
*/



[Serializable()]
public class ViewPoint {

    public readonly bool  isPerspective;
    public readonly TransformXYZ transform;
    public readonly ExtentUV extents;

    public ViewPoint(bool  isPerspective, TransformXYZ transform, ExtentUV extents) {
        this.isPerspective = isPerspective;
        this.transform = transform;
        this.extents = extents;
    }

    public override bool Equals(Object that) {
        bool result;
        if(!(that is ViewPoint)) {
            result = false;
        }
        else {
            ViewPoint s = (ViewPoint)that;
            bool same;
            // All three parts must match. Transform and extents are compared with their own
            // Equals, not by reference.
            if(s.isPerspective != isPerspective || !s.transform.Equals(transform) || !s.extents.Equals(extents))
                same = false;
            else
                same = true;
            result = same;
        }
        return (result);
    }
}
}
