/*
 * Abstract wrapper around a surface identified by an int handle, offering a transformed copy and a
 * ray intersection test. The intersection returns a bool and takes a PointHolderXYZ, the holder
 * type SolidBody.getIntersectedFace also uses.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using DCMUTILSLib;
using com.renvonix.topology;
using com.fenvovio.jgl;
using com.renvonix.utils;
using ACISUTILSLib;
using CheckTopologyDescription=com.renvonix.topology.CheckTopologyDescription;
namespace com.renvonix.topology.server 
{
    public abstract class Surface
    {
        
        public Surface()
        {
        }
        
        public abstract int getHandle();
        public abstract com.renvonix.topology.server.Surface copyTransform(com.renvonix.geometry.TransformXYZ transform);
        public abstract bool getIntersectionPoint(com.renvonix.geometry.PointXYZ rayOrigin, com.renvonix.geometry.VectorXYZ rayDirection, bool needFirstXion, com.renvonix.geometry.PointHolderXYZ hitPointHolder);
        
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // Shallow copy: reference fields of the runtime subclass end up shared with the
            // original.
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
