/*
 * Wraps a kernel surface handle as a Surface and forwards serialization, deletion, copying with a
 * transform and ray intersection to the ACISHelper singleton. It passes itself to each helper
 * call, so the helper can read the handle through getHandle. Instances come either straight from a
 * handle or from bytes that the helper turns back into a surface.
 */
namespace com.renvonix.acis
{
    using System;
    using com.renvonix.geometry;
    using com.renvonix.topology.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    
    sealed public class ACISSurfaceAdapter : Surface
    {
        /// <summary>
        /// Kernel handle; after resetHandle sets it to 0, getHandle returns 0.
        /// </summary>
        private int surfaceHandle;
        
        [JavaFlags(4)]
        public ACISSurfaceAdapter(int surfaceHandle)
        {
            this.surfaceHandle = surfaceHandle;
        }
        
        public static ACISSurfaceAdapter newInstance(int surfaceHandle)
        {
            return new ACISSurfaceAdapter(surfaceHandle);
        }

        public static ACISSurfaceAdapter newInstance(sbyte[] surfaceBytes)
        {
            Surface surface;
            int length = surfaceBytes.Length;
            // The signed bytes are copied bit for bit into an unsigned buffer for the helper, so
            // -1 arrives as 255.
            byte[] numArray = (length >= 0) ? new byte[length] : throw new NegativeArraySizeException();
            Buffer.BlockCopy(surfaceBytes, 0, numArray, 0, numArray.Length);
            surface = ((ACISHelper) HelperXYZ.getSingleton()).getSurfaceFromBytes(numArray);
            // The cast throws InvalidCastException if the helper returns any other Surface type.
            return (ACISSurfaceAdapter) surface;
        }
        
        public sbyte[] getAsBytes()
        {
            return ((ACISHelper) HelperXYZ.getSingleton()).getSurfaceAsBytes(this);
        }
        
        public override int getHandle()
        {
            return surfaceHandle;
        }
        
        public void delete()
        {
            ((ACISHelper) HelperXYZ.getSingleton()).deleteSurface(this);
        }
        
        public void resetHandle()
        {
            surfaceHandle = 0;
        }
        
        public override Surface copyTransform(TransformXYZ transform)
        {
            return ((ACISHelper) HelperXYZ.getSingleton()).copySurface(this, transform);
        }
        
        public override bool getIntersectionPoint(PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstXion, PointHolderXYZ hitPointHolder)
        {
            return ((ACISHelper) HelperXYZ.getSingleton()).intersectSurfaceWithRay(this, rayOrigin, rayDirection, needFirstXion, hitPointHolder);
        }
    }
}
