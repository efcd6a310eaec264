using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;
using System;
namespace com.renvonix.collaboration {


/**
* Carries the orientation of an ArrowXYZ IDataMeshProducer.
*
* <p>Every member of a collaboration has the possibility of publishing
* information on a design file (f.e. where the user is looking). 
* This is what the ParticipantArrow class does for an arrow.
*
* @created December 29, 2001
*/
[Serializable()]
public class ParticipantArrow {

    /**
    * The owner of the arrow.
    */

    PeerEndPoint owner;

    PointXYZ interestPoint;

    TransformXYZ orientation;

    IDataMeshProducer mesh;

    int color;

    TransformXYZ sceneFrameTransform;

    public ParticipantArrow(PeerEndPoint owner, PointXYZ interestPoint, TransformXYZ orientation, IDataMeshProducer mesh, int color, TransformXYZ sceneFrameTransform) {
        this.owner = owner;
        this.interestPoint = interestPoint;
        this.orientation = orientation;
        this.mesh = mesh;
        this.color = color;
        this.sceneFrameTransform = sceneFrameTransform;
    }

    public override bool Equals(Object that) {
        bool result;
        if(!(that is ParticipantArrow)) {
            result = false;
        }
        else {
            ParticipantArrow s = (ParticipantArrow)that;
            // Arrows are identified by their owner alone, so one arrow per participant matches in
            // collections.
            result = s.owner.Equals(owner);
        }
        return (result);
    }

    /**
    * Returns the direction vector of the arrow.
    */
    public virtual VectorXYZ getArrowDirection() {
        // The mesh is assumed to be an ArrowXYZ; any other producer makes this cast throw.
        VectorXYZ direction = ((ArrowXYZ)getMesh()).getDirectionVector();
        return (direction);
    }

    public virtual int getColorIndex() {
        int colorIndex = color;
        return (colorIndex);
    }

    /**
    * Returns the point the member of the collaboration is looking at.
    */
    public virtual PointXYZ getInterestPoint() {
        PointXYZ point = interestPoint;
        return (point);
    }

    /**
    * Returns the mesh of the arrow.
    */
    public virtual IDataMeshProducer getMesh() {
        IDataMeshProducer producer = mesh;
        return (producer);
    }

    public virtual TransformXYZ getOrientation() {
        TransformXYZ transform = orientation;
        return (transform);
    }

    /**
    * Returns the owner of the arrow.
    */
    public virtual PeerEndPoint getOwner() {
        PeerEndPoint endPoint = owner;
        return (endPoint);
    }

    public virtual TransformXYZ getSceneFrameTransform() {
        // Only the rotation part is returned; translation of the scene frame is dropped.
        TransformXYZ transform = (sceneFrameTransform.rotationComponent());
        return (transform);
    }

    public override int GetHashCode() {
        int hash = owner.GetHashCode();
        return (hash);
    }

    /**
    * Changes the direction of the arrow.
    */
    public virtual void setArrowDirection(VectorXYZ dir) {
        ((ArrowXYZ)getMesh()).setDirectionVector(dir);
    }

    public virtual void setInterestPoint(PointXYZ interestPoint) {
        this.interestPoint = interestPoint;
    }

    public virtual void setMesh(IDataMeshProducer mesh) {
        this.mesh = mesh;
    }

    public virtual void setOrientation(TransformXYZ orientation) {
        this.orientation = orientation;
    }
}
}
