/*
 * Wraps one engine topology face for COM automation, giving access to its body, shell, loops,
 * edges, vertices, key, extents, surface geometry, tessellation and point tests. Most members
 * first ask the part session whether this wrapper is still valid, and return null, false, -1 or an
 * empty array when it is not. Engine failures are passed to the ExceptionMap singleton and turned
 * into a null result instead of reaching the caller. Faces for which belongsToSurface is true are
 * refused by Body, Shell and Loops with a fixed COM failure code.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.dll;
using com.ms.vjsharp.lang;
using ValreVo;
using com.renvonix.automation;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.utils;
namespace com.renvonix.automation
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class RenvonixFace : IADFace, com.renvonix.utils.IAdapter
    {
        public RenvonixFace(RenvonixRoot root, RenvonixPartSession session, IFace face)
        {
            this.root = root;
            this.session = session;
            this.face = face;
        }

        public virtual ValreVo.ADObjectType Type
        {
            get { return ValreVo.ADObjectType.ADFaceObject; }
        }

        public virtual ValreVo.ADTopologyType TopologyType
        {
            get { return ValreVo.ADTopologyType.ADTopologyTypeSurface; }
        }

        public virtual string Reference
        {
            get
            {
                // Always throws a ComFailException with a fixed code, for valid and invalid faces
                // alike.
                throw new ComFailException(-2147467263);
            }
        }

        public virtual ValreVo.IADPartSession Part
        {
            get
            {
                // Returns the owning part session without any validity check.
                return this.session;
            }
        }

        public virtual ValreVo.IADBody Body
        {
            get
            {
                ValreVo.IADBody result;
                try
                {
                    if (this.isObjectValid())
                    {
                        // Surface-owned faces are refused before the owning-body lookup, using the
                        // same fixed code that Reference throws.
                        bool isSurfaceFace = face.belongsToSurface();
                        if (isSurfaceFace)
                        {
                            throw new ComFailException(-2147467263);
                        }
                        result = (RenvonixBody)this.session.getAutomationWrapper(face.getOwningBody());
                        return result;
                    }
                }
                catch (Exception exception)
                {
                    ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
                    result = null;
                    return result;
                }
                // Reached only when the wrapper is invalid; the valid path returns from inside the
                // try.
                result = null;
                return result;
            }
        }

        public virtual ValreVo.IADShell Shell
        {
            get
            {
                ValreVo.IADShell result;
                try
                {
                    if (this.isObjectValid())
                    {
                        bool isSurfaceFace = face.belongsToSurface();
                        if (isSurfaceFace)
                        {
                            throw new ComFailException(-2147467263);
                        }
                        result = (RenvonixShell)this.session.getAutomationWrapper(face.getShell());
                        return result;
                    }
                }
                catch (Exception exception)
                {
                    ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
                    result = null;
                    return result;
                }
                result = null;
                return result;
            }
        }

        public virtual ValreVo.IADLoops Loops
        {
            get
            {
                ValreVo.IADLoops result;
                try
                {
                    if (this.isObjectValid())
                    {
                        bool isSurfaceFace = face.belongsToSurface();
                        if (isSurfaceFace)
                        {
                            throw new ComFailException(-2147467263);
                        }
                        // Unlike Body and Shell, the loops are wrapped in a new RenvonixLoops
                        // collection on each call rather than obtained through
                        // getAutomationWrapper.
                        result = new RenvonixLoops(root, session, face.getLoops());
                        return result;
                    }
                }
                catch (Exception exception)
                {
                    ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
                    result = null;
                    return result;
                }
                result = null;
                return result;
            }
        }

        public virtual ValreVo.IADEdges Edges
        {
            get
            {
                ValreVo.IADEdges result;
                try
                {
                    if (this.isObjectValid())
                    {
                        // Edges and vertices, unlike loops, are also returned for surface-owned
                        // faces. Each call builds a new collection over the engine's sequence.
                        result = new RenvonixEdges(root, session, face.getEdges());
                        return result;
                    }
                }
                catch (Exception exception)
                {
                    ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
                    result = null;
                    return result;
                }
                result = null;
                return result;
            }
        }

        public virtual ValreVo.IADVertices Vertices
        {
            get
            {
                ValreVo.IADVertices result;
                try
                {
                    if (this.isObjectValid())
                    {
                        result = new RenvonixVertices(root, session, face.getVertices());
                        return result;
                    }
                }
                catch (Exception exception)
                {
                    ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
                    result = null;
                    return result;
                }
                result = null;
                return result;
            }
        }

        public virtual Array Key
        {
            get
            {
                Array result;
                try
                {
                    Array keyBytes = null;
                    if (this.isObjectValid())
                    {
                        string keyText = this.face.getFullAutograph();
                        // The prefix is "-1" when belongsToSurface is false and the face's state
                        // ID when it is true. For state 12 and autograph "F" the text is "12_F".
                        string stateText = "-1";
                        if (this.face.belongsToSurface())
                        {
                            stateText = com.ms.vjsharp.lang.StringImpl.valueOf(face.getStateID());
                        }
                        keyText = stateText + "_" + keyText;
                        // The text is wrapped as an ItemKey with the first argument 3 and
                        // compressed. The signed bytes are then converted to unsigned ones, so COM
                        // receives a byte array.
                        ItemKey key = new ItemKey(3, keyText);
                        sbyte[] compressedKey = key.toCompressedByteArray();
                        byte[] ary = null;
                        ary = FileHelper.byteToUbyte(compressedKey);
                        keyBytes = ary;
                        result = keyBytes;
                        return result;
                    }
                }
                catch (Exception exception)
                {
                    ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
                    result = null;
                    return result;
                }
                result = null;
                return result;
            }
        }

        public virtual void GetExtents(ref IADPoint lower, ref IADPoint upper)
        {
            // Unlike most members there is no validity check here. If the engine call throws,
            // lower and upper keep whatever values the caller passed in.
            try
            {
                ExtentXYZ extents = face.getExtents();

                lower = new RenvonixPoint(extents.lower);
                upper = new RenvonixPoint(extents.upper);
            }
            catch (Exception exception)
            {
                ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(exception));
            }
        }

        public virtual IADSurface Geometry
        {
            get
            {
                IADSurface aDSurface;
                if (isObjectValid())
                {
                    // The first Geometry request on this wrapper runs GetExtents once and discards
                    // the points. The flag is set even if that call failed, so it is never retried
                    // for this instance.
                    if (!this.isExtentsRecomputed)
                    {
                        IADPoint lower = null;
                        IADPoint upper = null;
                        this.GetExtents(ref lower, ref upper);
                        this.isExtentsRecomputed = true;
                    }
                    // The order matters: the first matching test decides the surface type, and a
                    // face that matches none becomes a generic RenvonixSurface.
                    if (face.hasNormalPlane())
                    {
                        aDSurface = new RenvonixPlaneSurface(this);
                    }
                    else if (face.isSpherical())
                    {
                        aDSurface = new RenvonixSphericalSurface(this);
                    }
                    else if (this.face.isToroidal())
                    {
                        aDSurface = new RenvonixToroidalSurface(this);
                    }
                    else if (this.face.isCylindrical())
                    {
                        aDSurface = new RenvonixCylindricalSurface(this);
                    }
                    else if (face.isConical())
                    {
                        aDSurface = new RenvonixConicalSurface(this);
                    }
                    else
                    {
                        aDSurface = new RenvonixSurface(this);
                    }
                }
                else
                {
                    aDSurface = null;
                }
                return aDSurface;
            }
        }

        public virtual bool IsSenseReversed
        {
            get
            {
                bool result;
                if (isObjectValid())
                {
                    // The engine sense value is returned unchanged; an invalid face reports false.
                    result = face.getSense();
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        public virtual ValreVo.ADEntityPointRelation PointOnFace(IADPoint point)
        {
            ValreVo.ADEntityPointRelation result;
            if (isObjectValid())
            {
                // The point's coordinates are copied into an engine PointXYZ, and the engine's
                // integer answer is cast straight to the enum; an invalid face gives -1.
                result = (ValreVo.ADEntityPointRelation)face.getIsPointOnFace(new PointXYZ(point.X, point.Y, point.Z));
            }
            else
            {
                result = (ValreVo.ADEntityPointRelation)(-1);
            }
            return result;
        }

        public virtual Array FacetData(double dTolerance)
        {
            Array result = null;
            if (isObjectValid())
            {
                // A zero or negative tolerance is rejected with a custom exception, but only for a
                // valid face; an invalid face skips the check and gets the empty array below.
                if (dTolerance <= 0.0)
                {
                    throw ExceptionMap.getSingleton().getCustomException(-2147220698);
                }
                // The engine returns single-precision coordinates, which are widened one by one
                // into a double array of the same length.
                float[] triangleMeshCoordinates = this.face.getTriangleMeshCoordinates(dTolerance);
                int coordinateCount = triangleMeshCoordinates.Length;
                if (coordinateCount < 0)
                {
                    throw new java.lang.NegativeArraySizeException();
                }
                double[] coordinates = new double[coordinateCount];
                for (int i = 0; i < triangleMeshCoordinates.Length; i++)
                {
                    coordinates[i] = triangleMeshCoordinates[i];
                }
                result = coordinates;
            }
            // Any path that left result null ends with an empty double array, so a returning call
            // always hands back an array.
            if (result == null)
            {
                int coordinateCount = 0;
                if (coordinateCount < 0)
                {
                    throw new java.lang.NegativeArraySizeException();
                }
                result = new double[coordinateCount];
            }
            return result;
        }

        public virtual int TimeStamp
        {
            get
            {
                int result;
                if (isObjectValid())
                {
                    result = face.getTimeStamp();
                }
                else
                {
                    // -1 marks an invalid face.
                    result = -1;
                }
                return result;
            }
        }

        public virtual object getSource()
        {
            // The adapter source is the engine face itself, which is also available typed through
            // getFace.
            return face;
        }
        public virtual string getText()
        {
            return null;
        }
        public virtual IFace getFace()
        {
            return face;
        }
        public virtual bool isObjectValid()
        {
            // Validity is decided by the part session for this wrapper instance, not by the face.
            return session.isObjectValid(this);
        }

        RenvonixRoot root;

        RenvonixPartSession session;

        IFace face;

        /// <summary>
        /// Set once Geometry has run GetExtents for this wrapper; starts false.
        /// </summary>
        bool isExtentsRecomputed;
        /// <summary>
        /// The COM interface uses out parameters, so both are set to null first and then filled by
        /// the ref version; if that fails they stay null.
        /// </summary>
        void ValreVo.IADFace.GetExtents(out ValreVo.IADPoint ppLower, out ValreVo.IADPoint ppUpper) { ppLower = default; ppUpper = default; GetExtents(ref ppLower, ref ppUpper); }
    }
}
