/*
 * Adapts one face of a solid-modeling part, identified by an integer kernel handle, to the Face
 * topology type. Queries go three ways: straight to the part's kernel object with the handle, to
 * shared static helpers in ACISEntityAdapter, or to the sheet-metal and list contexts held by the
 * ACISPackage singleton. Coordinate outputs come back in separate slots and are gathered into
 * points, vectors, planes, cones, spheres and toroids. Adapters are obtained through the static
 * newInstance factories, which reuse an adapter already registered with the part for the same
 * handle, and equality and hashing both rest on that handle. Failure handling differs by method:
 * some return null or 0, some report through ErrorHandling.assert, and others wrap the error in
 * ACISRuntimeException.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.ms.com;
using com.ms.vjsharp.lang;
using SMACISCONTEXTSERVERLib;
using ACISUTILSLib;
namespace com.renvonix.acis
{
/// <summary>
/// Implements both Face and IACISEntityAdapter. Instances are cached per handle in the owning
/// ACISPartAdapter, so callers go through newInstance rather than the private constructors.
/// </summary>
[JavaInterfaces("1;com/renvonix/acis/IACISEntityAdapter;")]
public sealed class ACISFaceAdapter : Face, IACISEntityAdapter
{
    /// <summary>
    /// Owning part adapter. It supplies the kernel object through getPart(), holds the cache of
    /// face adapters, and is passed to every ACISEntityAdapter helper.
    /// </summary>
    private ACISPartAdapter part;

    /// <summary>
    /// Optional surface body, set only by the surfaceBody factory overloads. When present,
    /// belongsToSurface is true and getStateID prefers its state ID. It is passed on, possibly
    /// null, to the edge, loop, vertex and shell lookups.
    /// </summary>
    private ACISSurfaceBodyAdapter surfaceBody;

    /// <summary>
    /// Kernel handle of the face. It is returned by getHandle and GetHashCode, compared by Equals,
    /// and used as the lookup key for part.findFace. The factories never wrap handle 0.
    /// </summary>
    private int face;

    /// <summary>
    /// Starts false and changes only through setIsSectioned. Being non-serialized, it is not
    /// carried through serialization.
    /// </summary>
    [NonSerialized]
	[JavaFlags(130)]
    private bool sectioned;

    /// <summary>
    /// Last result of isSMLayerFace, with -1 meaning not yet asked. isLayerFace overwrites it on
    /// every call rather than reading it back.
    /// </summary>
    [NonSerialized]
	[JavaFlags(130)]
    private int isLayer;

    /// <summary>
    /// Cached entity time stamp. The value -1 marks it stale, so getTimeStamp fetches it from the
    /// kernel on its next call.
    /// </summary>
    [NonSerialized]
	[JavaFlags(130)]
    private int timeStamp;

    /// <summary>
    /// Both constructors start from the -1 sentinels and an unsectioned state. surfaceBody stays
    /// null until a factory assigns it.
    /// </summary>
    private ACISFaceAdapter(ACISPartAdapter part, int face)
    {
        isLayer = -1;
        timeStamp = -1;
        this.part = part;
        this.face = face;
        sectioned = false;
    }

    /// <summary>
    /// Seeds the cache with a known time stamp, so getTimeStamp skips the kernel query.
    /// </summary>
    private ACISFaceAdapter(ACISPartAdapter part, int face, int timeStamp)
    {
        isLayer = -1;
        this.timeStamp = -1;
        this.part = part;
        this.face = face;
        this.timeStamp = timeStamp;
        sectioned = false;
    }

    /// <summary>
    /// Returns the cached adapter for the handle, clearing its time stamp so the next read comes
    /// fresh from the kernel. If none is cached, it creates and registers a new one. For handle 0
    /// with nothing cached, the result is null. Example: two calls with handle 42 return the same
    /// object, and the second call only resets its stamp.
    /// </summary>
    [JavaFlags(8)]
    public static ACISFaceAdapter newInstance(ACISPartAdapter part, int face)
    {
        ACISFaceAdapter faceAdapter = part.findFace(face);
        if (faceAdapter != null)
        {
            faceAdapter.resetTimeStamp();
        }
        if (faceAdapter == null && face != 0)
        {
            part.addFace(faceAdapter = new ACISFaceAdapter(part, face));
        }
        return faceAdapter;
    }

    /// <summary>
    /// Same lookup as the plain factory. Here a cached adapter takes the supplied stamp instead of
    /// being reset, and a new adapter is built with it.
    /// </summary>
    [JavaFlags(8)]
    public static ACISFaceAdapter newInstance(ACISPartAdapter part, int face, int timeStamp)
    {
        ACISFaceAdapter faceAdapter = part.findFace(face);
        if (faceAdapter != null)
        {
            faceAdapter.setTimeStamp(timeStamp);
        }
        if (faceAdapter == null && face != 0)
        {
            part.addFace(faceAdapter = new ACISFaceAdapter(part, face, timeStamp));
        }
        return faceAdapter;
    }

    /// <summary>
    /// Assigns the surface body to whichever adapter comes back, so a cached adapter's earlier body
    /// is replaced. A null result is returned untouched.
    /// </summary>
    [JavaFlags(8)]
    public static ACISFaceAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int face)
    {
        ACISFaceAdapter faceAdapter = newInstance(part, face);
        if (faceAdapter != null)
        {
            faceAdapter.surfaceBody = surfaceBody;
        }
        return faceAdapter;
    }

    /// <summary>
    /// Time-stamped form of the surface-body factory. The body is written onto the returned
    /// adapter, replacing any earlier one.
    /// </summary>
    [JavaFlags(8)]
    public static ACISFaceAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int face, int timeStamp)
    {
        ACISFaceAdapter faceAdapter = newInstance(part, face, timeStamp);
        faceAdapter.surfaceBody = surfaceBody;
        return faceAdapter;
    }

    [JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
    public override void checkIntegrity()
    {
    }

    /// <summary>
    /// Forwards this face's handle, the check level and both output collections to the shared
    /// entity check.
    /// </summary>
    public override void check(int checkLevel, Sequence badTopologyObjects, CheckTopologyDescription checkTopologyDescription)
    {
        ACISEntityAdapter.checkEntity(getPart(), face, checkLevel, badTopologyObjects, checkTopologyDescription);
    }

    public override string getAutograph()
    {
        return ACISEntityAdapter.getAutographForEntity(part, face);
    }

    /// <summary>
    /// The kernel reports the six end coordinates through ref parameters. Single-element arrays
    /// serve as their storage, a pattern repeated throughout this class, and are then gathered into
    /// the start and end points.
    /// </summary>
    public override LineXYZ getBendCenterLine()
    {
        double[] startX = new double[1];
        double[] startY = new double[1];
        double[] startZ = new double[1];
        double[] endX = new double[1];
        double[] endY = new double[1];
        double[] endZ = new double[1];
        getSheetMetalContext().getBendCenterLine(face, ref startX[0], ref startY[0], ref startZ[0], ref endX[0], ref endY[0], ref endZ[0]);
        PointXYZ startPoint = new PointXYZ(startX[0], startY[0], startZ[0]);
        PointXYZ endPoint = new PointXYZ(endX[0], endY[0], endZ[0]);
        return new LineXYZ(startPoint, endPoint);
    }

    public override Sequence getFHLSilhouetteEdges(TransformXYZ transf, PointXYZ fromPt, PointXYZ toPt, bool needParallelProj)
    {
        return ACISEntityAdapter.getFHLSilhouetteEdgesForEntity(part, face, transf, fromPt, toPt, needParallelProj);
    }

    public override string getFullAutograph()
    {
        return ACISEntityAdapter.getFullAutographForEntity(part, face);
    }

    public override int getStateID()
    {
        return getStateID(true);
    }

    /// <summary>
    /// Prefers the surface body's state ID. A missing body, or a negative ID from it, falls back to
    /// the entity's own state ID. Example: a body reporting -1 leads to the kernel's ID for this
    /// face.
    /// </summary>
    public override int getStateID(bool checkForPartLoadState)
    {
        int stateID = -1;
        if (surfaceBody != null)
        {
            stateID = surfaceBody.getStateID();
        }
        if (stateID < 0)
        {
            stateID = ACISEntityAdapter.getStateIDForEntity(part, face);
        }
        return stateID;
    }

    public override double getDistance(TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
    {
        return ACISEntityAdapter.getDistanceForEntity(this, transform1, entity2, transform2, pos1, pos2);
    }

    public override int getSubStateID()
    {
        return ACISEntityAdapter.getSubStateIDForEntity(part, face);
    }

    /// <summary>
    /// Lazy: only the first call after construction or resetTimeStamp queries the kernel, and later
    /// calls return the cached value. If the kernel itself answers -1, the next call asks again.
    /// </summary>
    public override int getTimeStamp()
    {
        if (timeStamp == -1)
        {
            timeStamp = ACISEntityAdapter.getTimeStampForEntity(part, face);
        }
        return timeStamp;
    }

    public override string getPersistantAttributes()
    {
        return ACISEntityAdapter.getPersistantAttributesForEntity(part, face);
    }

    /// <summary>
    /// Asks the kernel object directly instead of going through the shared helpers used by the
    /// other identity methods.
    /// </summary>
    public override int getPersistentID()
    {
        return part.getPart().entityGetPersistentID(face);
    }

    public override string rememberAutograph()
    {
        return rememberAutograph(null);
    }

    public override string rememberAutograph(ISolidBody rememberInBody)
    {
        return ACISEntityAdapter.rememberAutographForEntity(part, face, rememberInBody);
    }

    /// <summary>
    /// Marks the cached stamp stale, so getTimeStamp queries the kernel again.
    /// </summary>
    public override void resetTimeStamp()
    {
        timeStamp = -1;
    }

    /// <summary>
    /// Private, and called only from the time-stamped factory when it reuses a cached adapter.
    /// </summary>
    private void setTimeStamp(int timeStamp)
    {
        this.timeStamp = timeStamp;
    }

    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public override void setPersistantAttributes(string persistantAttribute)
    {
        ACISEntityAdapter.setPersistantAttributesForEntity(part, face, persistantAttribute);
    }

    /// <summary>
    /// Membership is decided only by whether a factory attached a surface body. The kernel is not
    /// consulted.
    /// </summary>
    public override bool belongsToSurface()
    {
        bool belongs;
        if (surfaceBody != null)
        {
            belongs = true;
        }
        else
        {
            belongs = false;
        }
        return belongs;
    }

    /// <summary>
    /// Only faces the kernel reports as axial or toroidal, the test in hasSymmetryAxis, yield an
    /// axis. All others give null.
    /// </summary>
    public override AxisXYZ getAxis()
    {
        AxisXYZ axisXYZ;
        if (hasSymmetryAxis())
        {
            axisXYZ = getSymmetryAxis();
        }
        else
        {
            axisXYZ = null;
        }
        return axisXYZ;
    }

    /// <summary>
    /// Reads a root point, an axis vector, a major vector and three further cone values in one
    /// kernel call. Any exception yields null instead of propagating.
    /// </summary>
    public override ConeXYZ getCone()
    {
        try
        {
            double[] rootX = new double[1];
            double[] rootY = new double[1];
            double[] rootZ = new double[1];
            double[] axisX = new double[1];
            double[] axisY = new double[1];
            double[] axisZ = new double[1];
            double[] majorX = new double[1];
            double[] majorY = new double[1];
            double[] majorZ = new double[1];
            double[] coneData1 = new double[1];
            double[] coneData2 = new double[1];
            double[] coneData3 = new double[1];
            part.getPart().faceGetConeData(face, ref rootX[0], ref rootY[0], ref rootZ[0], ref axisX[0], ref axisY[0], ref axisZ[0], ref majorX[0], ref majorY[0], ref majorZ[0], ref coneData1[0], ref coneData2[0], ref coneData3[0]);
            PointXYZ pointXYZ = new PointXYZ(rootX[0], rootY[0], rootZ[0]);
            VectorXYZ axisVector = new VectorXYZ(axisX[0], axisY[0], axisZ[0]);
            VectorXYZ majorVector = new VectorXYZ(majorX[0], majorY[0], majorZ[0]);
            return new ConeXYZ(pointXYZ, axisVector, majorVector, coneData1[0], coneData2[0], coneData3[0]);
        }
        catch (Exception)
        {
            return null;
        }
    }

    public override ExtentXYZ getExtents()
    {
        return ACISEntityAdapter.getExtentsForEntity(part, face);
    }

    /// <summary>
    /// Builds the plane from the kernel's root point and two vectors, then re-roots it where a ray
    /// from the world origin along the plane normal meets it. The re-rooting happens only when that
    /// point differs from the kernel's root. Any exception yields null.
    /// </summary>
    public override PlaneXYZ getNormalPlane()
    {
        try
        {
            double[] rootX = new double[1];
            double[] rootY = new double[1];
            double[] rootZ = new double[1];
            double[] firstX = new double[1];
            double[] firstY = new double[1];
            double[] firstZ = new double[1];
            double[] secondX = new double[1];
            double[] secondY = new double[1];
            double[] secondZ = new double[1];
            part.getPart().faceGetPlaneData(face, ref rootX[0], ref rootY[0], ref rootZ[0], ref firstX[0], ref firstY[0], ref firstZ[0], ref secondX[0], ref secondY[0], ref secondZ[0]);
            PointXYZ pointXYZ = new PointXYZ(rootX[0], rootY[0], rootZ[0]);
            VectorXYZ firstVector = new VectorXYZ(firstX[0], firstY[0], firstZ[0]);
            VectorXYZ secondVector = new VectorXYZ(secondX[0], secondY[0], secondZ[0]);
            PlaneXYZ planeXYZ = new PlaneXYZ(pointXYZ, firstVector, secondVector);
            // Example: for the plane z = 5 with root (3, 4, 5) and normal (0, 0, 1), the ray hits
            // (0, 0, 5). That differs from the root, so the returned plane is rooted at (0, 0, 5).
            PointXYZ originProjection = planeXYZ.getRayIntersectXYZ(new RayXYZ(PointXYZ.ORIGIN_XYZ, planeXYZ.normal.asPoint()));
            if (!originProjection.Equals(pointXYZ))
            {
                planeXYZ = new PlaneXYZ(originProjection, firstVector, secondVector);
            }
            return planeXYZ;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// With refine set, the root becomes p - d(d·p), removing its component along the direction.
    /// For a unit direction d = (0, 0, 1) and root p = (2, 3, 7), this gives (2, 3, 0). Any
    /// exception yields null.
    /// </summary>
    public override AxisXYZ getSymmetryAxis(bool refine)
    {
        try
        {
            double[] rootX = new double[1];
            double[] rootY = new double[1];
            double[] rootZ = new double[1];
            double[] directionX = new double[1];
            double[] directionY = new double[1];
            double[] directionZ = new double[1];
            part.getPart().faceGetAxisData(face, ref rootX[0], ref rootY[0], ref rootZ[0], ref directionX[0], ref directionY[0], ref directionZ[0]);
            PointXYZ pointXYZ = new PointXYZ(rootX[0], rootY[0], rootZ[0]);
            VectorXYZ vectorXYZ = new VectorXYZ(directionX[0], directionY[0], directionZ[0]);
            if (refine)
            {
                pointXYZ = new PointXYZ(pointXYZ.subtract((vectorXYZ.scale(vectorXYZ.dotProduct(pointXYZ.asVector())).asPoint())));
            }
            return new AxisXYZ(pointXYZ, vectorXYZ);
        }
        catch (Exception)
        {
            return null;
        }
    }

    public override bool isConical()
    {
        return part.getPart().faceIsConical(face);
    }

    public override bool isCylindrical()
    {
        return part.getPart().faceIsCylindrical(face);
    }

    /// <summary>
    /// Queries the sheet-metal context on every call. Only the value 1 counts as a layer face; any
    /// other value, including the initial -1, does not.
    /// </summary>
    public override bool isLayerFace()
    {
        isLayer = getSheetMetalContext().isSMLayerFace(face);
        return isLayer == 1;
    }

    /// <summary>
    /// Needs a non-zero normal at the point. It casts a ray from the point against the normal, then
    /// along it, and roots a plane with that normal at the first face hit. If the normal is null or
    /// both rays miss, the result is null.
    /// </summary>
    public override PlaneXYZ getTangentPlane(PointXYZ point)
    {
        VectorXYZ vectorXYZ = findPointNormal(point);
        PlaneXYZ planeXYZ;
        if (vectorXYZ == null)
        {
            planeXYZ = null;
        }
        else
        {
            PointHolderXYZ pointHolderXYZ = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
            // The holder starts at the origin and is overwritten only on a hit, so its point is
            // read only when found is true.
            bool found = getIntersectionPoint(point, vectorXYZ.reverse(), true, pointHolderXYZ);
            if (!found)
            {
                found = getIntersectionPoint(point, vectorXYZ, true, pointHolderXYZ);
            }
            if (found)
            {
                planeXYZ = new PlaneXYZ(pointHolderXYZ.getPoint(), vectorXYZ);
            }
            else
            {
                planeXYZ = null;
            }
        }
        return planeXYZ;
    }

    /// <summary>
    /// Uses the same two-direction search as getTangentPlane(PointXYZ), but through the surface
    /// intersection query rather than the face intersection query.
    /// </summary>
    public override PlaneXYZ getSurfaceTangentPlane(PointXYZ point)
    {
        VectorXYZ vectorXYZ = findPointNormal(point);
        PlaneXYZ planeXYZ;
        if (vectorXYZ == null)
        {
            planeXYZ = null;
        }
        else
        {
            PointHolderXYZ pointHolderXYZ = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
            bool found = getSurfaceIntersectionPoint(point, vectorXYZ.reverse(), true, pointHolderXYZ);
            if (!found)
            {
                found = getSurfaceIntersectionPoint(point, vectorXYZ, true, pointHolderXYZ);
            }
            if (found)
            {
                planeXYZ = new PlaneXYZ(pointHolderXYZ.getPoint(), vectorXYZ);
            }
            else
            {
                planeXYZ = null;
            }
        }
        return planeXYZ;
    }

    /// <summary>
    /// Starts at the point on the face's axis nearest the centroid of its extents, so the face must
    /// have an axis. From there it casts a ray along the plane's normal onto the plane. The
    /// resulting hit is handed to getTangentPlane(PointXYZ).
    /// </summary>
    public override PlaneXYZ getTangentPlane(PlaneXYZ plane)
    {
        VectorXYZ vectorXYZ = plane.normal;
        PointXYZ pointXYZ = getAxis().getPointProjection(getExtents().getCentroid());
        RayXYZ rayXYZ = new RayXYZ(pointXYZ, vectorXYZ);
        PointXYZ intersection = plane.getRayIntersectXYZ(rayXYZ);
        // A hit equal to the start point counts as a miss, just like no hit, and triggers the
        // reverse cast. If the reverse cast also fails this test, the result is null.
        if (intersection == null || intersection.Equals(rayXYZ.start))
        {
            intersection = plane.getRayIntersectXYZ(new RayXYZ(rayXYZ.start, vectorXYZ.reverse()));
        }
        PlaneXYZ planeXYZ;
        if (intersection == null || intersection.Equals(rayXYZ.start))
        {
            planeXYZ = null;
        }
        else
        {
            planeXYZ = getTangentPlane(intersection);
        }
        return planeXYZ;
    }

    /// <summary>
    /// Acts only when the face has an axis parallel to the plane; otherwise the result is null. The
    /// probe direction is the plane normal when isReversed is set, and its reverse otherwise.
    /// Exceptions are reported through ErrorHandling.assert, and null is returned.
    /// </summary>
    public override PlaneXYZ getSymmetryAxisTangentPlane(PlaneXYZ plane, bool isReversed)
    {
        PlaneXYZ planeXYZ = null;
        try
        {
            AxisXYZ axisXYZ = getAxis();
            if (axisXYZ != null && axisXYZ.isParallel(plane))
            {
                PointXYZ pointXYZ = null;
                VectorXYZ vectorXYZ = null;
                VectorXYZ direction = plane.normal;
                if (!isReversed)
                {
                    direction = plane.normal.reverse();
                }
                // Uses the same radius-ratio test as isCircular, with a tolerance of 1e-10. Here
                // the point lies one major radius from the axis origin along the probe direction.
                // Example: axis origin (0, 0, 0), plane normal (0, 0, 1), isReversed false and
                // radius 5 give (0, 0, -5).
                if (Math.Abs(getRadiusRatio() - 1.0) < 1E-10)
                {
                    if (isCylindrical())
                    {
                        pointXYZ = axisXYZ.origin.add(direction.asPoint().scale(getMajorRadius()));
                    }
                    else
                    {
                        // Non-cylindrical faces switch to the unrefined symmetry axis, so the
                        // offset starts from the kernel's raw root point.
                        axisXYZ = getSymmetryAxis(false);
                        pointXYZ = axisXYZ.origin.add(direction.asPoint().scale(getMajorRadius()));
                    }
                    // For a cylinder, the plane normal is reused as the face normal. Other faces
                    // ask the kernel for the normal at the computed point, which can be null.
                    vectorXYZ = (isCylindrical() ? plane.normal : findPointNormal(pointXYZ));
                }
                else
                {
                    // The other faces find the point by casting a ray from the axis origin along
                    // the probe direction, then the opposite way.
                    PointHolderXYZ pointHolderXYZ = new PointHolderXYZ(PointXYZ.ORIGIN_XYZ);
                    bool found = getIntersectionPoint(axisXYZ.origin, direction, true, pointHolderXYZ);
                    if (!found)
                    {
                        found = getIntersectionPoint(axisXYZ.origin, direction.reverse(), true, pointHolderXYZ);
                    }
                    if (found)
                    {
                        pointXYZ = pointHolderXYZ.getPoint();
                        vectorXYZ = findPointNormal(pointXYZ);
                    }
                }
                // A plane is built only when both a point and a normal were found. A missing hit
                // or a null normal leaves the result null.
                if (pointXYZ != null && vectorXYZ != null)
                {
                    planeXYZ = new PlaneXYZ(pointXYZ, vectorXYZ, vectorXYZ.crossProduct(axisXYZ.direction));
                }
            }
        }
        catch (Exception exception)
        {
            java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
            ErrorHandling.assert(false, throwable.ToString());
        }
        return planeXYZ;
    }

    /// <summary>
    /// From here on, kernel failures surface as ACISRuntimeException, unlike the null-returning
    /// geometry getters above.
    /// </summary>
    public override bool hasNormalPlane()
    {
        try
        {
            return part.getPart().faceIsPlanar(face);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// The toroidal query runs only when the axial query answers false.
    /// </summary>
    public override bool hasSymmetryAxis()
    {
        try
        {
            return part.getPart().faceIsAxial(face) || part.getPart().faceIsToroidal(face);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// Its distance from 1 drives isCircular and the circular branch of
    /// getSymmetryAxisTangentPlane.
    /// </summary>
    public override double getRadiusRatio()
    {
        try
        {
            return part.getPart().faceGetRadiusRatio(face);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    public override double getMajorRadius()
    {
        try
        {
            return part.getPart().faceGetMajorRadius(face);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    public override double getMinorRadius()
    {
        try
        {
            return part.getPart().faceGetMinorRadius(face);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    public override PointXYZ getCenter()
    {
        try
        {
            double[] centerX = new double[1];
            double[] centerY = new double[1];
            double[] centerZ = new double[1];
            part.getPart().faceGetCenter(face, ref centerX[0], ref centerY[0], ref centerZ[0]);
            return new PointXYZ(centerX[0], centerY[0], centerZ[0]);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    public override bool isSpherical()
    {
        try
        {
            return part.getPart().faceIsSpherical(face);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    public override bool isToroidal()
    {
        try
        {
            return part.getPart().faceIsToroidal(face);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// Tolerance 1e-6 is looser than the 1e-10 used in getSymmetryAxisTangentPlane. Example: a
    /// ratio of 1.0000005 counts as circular here but not there.
    /// </summary>
    public override bool isCircular()
    {
        try
        {
            return Math.Abs(getRadiusRatio() - 1.0) < 1E-06;
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// Edges, loops and vertices all pass along the surface body, which may be null, together with
    /// the part and the handle.
    /// </summary>
    public override Sequence getEdges()
    {
        return ACISEntityAdapter.getEdgesForEntity(part, surfaceBody, face);
    }

    /// <summary>
    /// The raw kernel handle, the same value GetHashCode returns.
    /// </summary>
    public override int getHandle()
    {
        return face;
    }

    public override int getMeshFactoryHandle()
    {
        return part.getRenvonixMeshFactoryHandle();
    }

    /// <summary>
    /// Writes into hitPointHolder only on a hit, leaving its earlier point otherwise. needFirstXion
    /// goes straight to the kernel, and kernel errors become ACISRuntimeException.
    /// </summary>
    public override bool getSurfaceIntersectionPoint(PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstXion, PointHolderXYZ hitPointHolder)
    {
        try
        {
            double[] hitX = new double[1];
            double[] hitY = new double[1];
            double[] hitZ = new double[1];
            bool found = part.getPart().faceGetSurfaceIntersectionPoint(face, rayOrigin.x, rayOrigin.y, rayOrigin.z, rayDirection.x, rayDirection.y, rayDirection.z, needFirstXion, ref hitX[0], ref hitY[0], ref hitZ[0]);
            if (found)
            {
                hitPointHolder.setPoint(new PointXYZ(hitX[0], hitY[0], hitZ[0]));
            }
            return found;
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// Same contract as getSurfaceIntersectionPoint, but through the kernel's face intersection
    /// query.
    /// </summary>
    public override bool getIntersectionPoint(PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstXion, PointHolderXYZ hitPointHolder)
    {
        try
        {
            double[] hitX = new double[1];
            double[] hitY = new double[1];
            double[] hitZ = new double[1];
            bool found = part.getPart().faceGetIntersectionPoint(face, rayOrigin.x, rayOrigin.y, rayOrigin.z, rayDirection.x, rayDirection.y, rayDirection.z, needFirstXion, ref hitX[0], ref hitY[0], ref hitZ[0]);
            if (found)
            {
                hitPointHolder.setPoint(new PointXYZ(hitX[0], hitY[0], hitZ[0]));
            }
            return found;
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// A zero-length normal from the kernel is returned as null. The tangent-plane methods treat
    /// that null as having no normal.
    /// </summary>
    public override VectorXYZ findPointNormal(PointXYZ point)
    {
        try
        {
            double[] normalX = new double[1];
            double[] normalY = new double[1];
            double[] normalZ = new double[1];
            part.getPart().faceGetPointNormal(face, point.x, point.y, point.z, ref normalX[0], ref normalY[0], ref normalZ[0]);
            VectorXYZ vectorXYZ = new VectorXYZ(normalX[0], normalY[0], normalZ[0]);
            return (!vectorXYZ.isNullVector() ? vectorXYZ : null);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// Always null here; getSurfaceCopy builds an ACISSurfaceAdapter instead.
    /// </summary>
    public override ISurface getSurface()
    {
        return null;
    }

    /// <summary>
    /// Wraps a fresh kernel copy of the face's surface equation in a new ACISSurfaceAdapter. On
    /// failure it reports through ErrorHandling.assert and returns null.
    /// </summary>
    public override com.renvonix.topology.server.Surface getSurfaceCopy()
    {
        com.renvonix.topology.server.Surface surface = null;
        try
        {
            int surfaceHandle = part.getPart().faceCopySurfaceEquation(face);
            surface = new ACISSurfaceAdapter(surfaceHandle);
        }
        catch (Exception)
        {
            ErrorHandling.assert(false, "Failed copyFaceSurface");
        }
        return surface;
    }

    public override Sequence getLoops()
    {
        return ACISEntityAdapter.getLoopsForEntity(part, surfaceBody, face);
    }

    /// <summary>
    /// Creates an entity-list container for the part and identifies it to the sheet-metal context
    /// by its hash code. It then returns everything the container holds after the call.
    /// </summary>
    public override Sequence getSMCongruentBendFaces()
    {
        try
        {
            com.renvonix.topology.server.TopologyContainer topologyContainer = ACISEntityListFactory.getSingleton().newInstance(part);
            getSheetMetalContext().getCongruentBendFaces(face, topologyContainer.GetHashCode());
            return (topologyContainer == null ? null : topologyContainer.getAll());
        }
        catch (TopologyException topologyException)
        {
            throw new ACISRuntimeException(topologyException);
        }
        catch (ComException comException)
        {
            throw new ACISRuntimeException(comException);
        }
    }

    /// <summary>
    /// The shell handle from the kernel is wrapped through the shell factory, using the same part
    /// and surface body.
    /// </summary>
    public override IShell getShell()
    {
        try
        {
            int shell = part.getPart().faceGetShell(face);
            return ACISShellAdapter.newInstance(part, surfaceBody, shell);
        }
        catch (ComException comException)
        {
            throw new ACISRuntimeException(comException);
        }
    }

    public override ISolidBody getOwningBody()
    {
        return getBody();
    }

    public override Sequence getVertices()
    {
        return ACISEntityAdapter.getVerticesForEntity(part, surfaceBody, face);
    }

    /// <summary>
    /// Returns a two-element array, with u at index 0 and v at index 1.
    /// </summary>
    public override double[] getParameterAtPoint(PointXYZ point)
    {
        double[] parameters = new double[2];
        double[] uParam = new double[1];
        double[] vParam = new double[1];
        part.getPart().faceGetParamAtPoint(face, point.x, point.y, point.z, ref uParam[0], ref vParam[0]);
        parameters[0] = uParam[0];
        parameters[1] = vParam[0];
        return parameters;
    }

    /// <summary>
    /// Works in the reverse direction of getParameterAtPoint, evaluating the face's surface at the
    /// given (u, v).
    /// </summary>
    public override PointXYZ getPointAtParameter(double uParam, double vParam)
    {
        double[] pointX = new double[1];
        double[] pointY = new double[1];
        double[] pointZ = new double[1];
        part.getPart().faceGetPointAtParam(face, uParam, vParam, ref pointX[0], ref pointY[0], ref pointZ[0]);
        return new PointXYZ(pointX[0], pointY[0], pointZ[0]);
    }

    /// <summary>
    /// Each output array needs at least one element, and only index 0 is written. The kernel's
    /// update flag is passed as false.
    /// </summary>
    public override void getParameterExtents(double[] uMin, double[] uMax, double[] vMin, double[] vMax)
    {
        part.getPart().faceGetParamRange(face, false, ref uMin[0], ref uMax[0], ref vMin[0], ref vMax[0]);
    }

    /// <summary>
    /// Same as the override, but the caller chooses the kernel's update flag.
    /// </summary>
    public void getParameterExtents(bool update, double[] uMin, double[] uMax, double[] vMin, double[] vMax)
    {
        part.getPart().faceGetParamRange(face, update, ref uMin[0], ref uMax[0], ref vMin[0], ref vMax[0]);
    }

    /// <summary>
    /// Each output array receives its value at index 0, so every array must have at least one
    /// element.
    /// </summary>
    public override void getBsplineSurfaceDefinition(int[] orderU, int[] orderV, int[] nPolesU, int[] nPolesV, int[] nKnotsU, int[] nKnotsV, bool[] isRationalU, bool[] isRationalV, bool[] isClosedU, bool[] isClosedV, bool[] isPeriodicU, bool[] isPeriodicV, bool[] isPlanar)
    {
        double[] ignoredFirst = new double[1];
        double[] ignoredSecond = new double[1];
        part.getPart().faceGetBsplineSurfaceInfo(face, ref orderU[0], ref orderV[0], ref nPolesU[0], ref nPolesV[0], ref nKnotsU[0], ref nKnotsV[0], ref isRationalU[0], ref isRationalV[0], ref isClosedU[0], ref isClosedV[0], ref isPeriodicU[0], ref isPeriodicV[0], ref isPlanar[0], ref ignoredFirst[0], ref ignoredSecond[0]);
    }

    /// <summary>
    /// The kernel replaces the empty placeholder arrays with its own double arrays. Their contents
    /// are then copied into the caller's SafeArrays.
    /// </summary>
    public override void getBsplineSurfaceData(SafeArray poles, SafeArray knotVectorU, SafeArray knotVectorV, SafeArray weights)
    {
        System.Array polesData = new double[0];
        System.Array weightsData = new double[0];
        System.Array knotsUData = new double[0];
        System.Array knotsVData = new double[0];
        part.getPart().faceGetBsplineSurfaceData(face, ref polesData, ref weightsData, ref knotsUData, ref knotsVData);
        poles.fromDoubleArray((double[])polesData);
        weights.fromDoubleArray((double[])weightsData);
        knotVectorU.fromDoubleArray((double[])knotsUData);
        knotVectorV.fromDoubleArray((double[])knotsVData);
    }

    /// <summary>
    /// One kernel call yields first and second derivatives together. This method writes only the
    /// first-derivative vectors, into index 0 of vecU and vecV.
    /// </summary>
    public override void getFirstDerivatives(double paramU, double paramV, VectorXYZ[] vecU, VectorXYZ[] vecV)
    {
        double[] uX = new double[1];
        double[] uY = new double[1];
        double[] uZ = new double[1];
        double[] vX = new double[1];
        double[] vY = new double[1];
        double[] vZ = new double[1];
        double uuX = 0.0;
        double uuY = 0.0;
        double uuZ = 0.0;
        double uvX = 0.0;
        double uvY = 0.0;
        double uvZ = 0.0;
        double vvX = 0.0;
        double vvY = 0.0;
        double vvZ = 0.0;
        part.getPart().faceGetDerivativesAtParam(face, paramU, paramV, ref uX[0], ref uY[0], ref uZ[0], ref vX[0], ref vY[0], ref vZ[0], ref uuX, ref uuY, ref uuZ, ref uvX, ref uvY, ref uvZ, ref vvX, ref vvY, ref vvZ);
        vecU[0] = new VectorXYZ(uX[0], uY[0], uZ[0]);
        vecV[0] = new VectorXYZ(vX[0], vY[0], vZ[0]);
    }

    /// <summary>
    /// Mirror of getFirstDerivatives: the three second-derivative vectors are written to index 0 of
    /// vecUU, vecUV and vecVV.
    /// </summary>
    public override void getSecondDerivatives(double paramU, double paramV, VectorXYZ[] vecUU, VectorXYZ[] vecUV, VectorXYZ[] vecVV)
    {
        double[] uuX = new double[1];
        double[] uuY = new double[1];
        double[] uuZ = new double[1];
        double[] uvX = new double[1];
        double[] uvY = new double[1];
        double[] uvZ = new double[1];
        double[] vvX = new double[1];
        double[] vvY = new double[1];
        double[] vvZ = new double[1];
        double uX = 0.0;
        double uY = 0.0;
        double uZ = 0.0;
        double vX = 0.0;
        double vY = 0.0;
        double vZ = 0.0;
        part.getPart().faceGetDerivativesAtParam(face, paramU, paramV, ref uX, ref uY, ref uZ, ref vX, ref vY, ref vZ, ref uuX[0], ref uuY[0], ref uuZ[0], ref uvX[0], ref uvY[0], ref uvZ[0], ref vvX[0], ref vvY[0], ref vvZ[0]);
        vecUU[0] = new VectorXYZ(uuX[0], uuY[0], uuZ[0]);
        vecUV[0] = new VectorXYZ(uvX[0], uvY[0], uvZ[0]);
        vecVV[0] = new VectorXYZ(vvX[0], vvY[0], vvZ[0]);
    }

    /// <summary>
    /// Reads the center and radius in one call; any exception yields null.
    /// </summary>
    public override SphereXYZ getSphere()
    {
        try
        {
            double[] centerX = new double[1];
            double[] centerY = new double[1];
            double[] centerZ = new double[1];
            double[] radius = new double[1];
            part.getPart().faceGetSphereData(face, ref centerX[0], ref centerY[0], ref centerZ[0], ref radius[0]);
            PointXYZ pointXYZ = new PointXYZ(centerX[0], centerY[0], centerZ[0]);
            return new SphereXYZ(pointXYZ, radius[0]);
        }
        catch (Exception)
        {
            return null;
        }
    }

    public override bool hasChanged()
    {
        return true;
    }

    /// <summary>
    /// The kernel also fills an unbent flag, but only the bend answer is returned.
    /// </summary>
    public override bool isOnBend()
    {
        bool[] unbent = new bool[1];
        return getSheetMetalContext().isSMBendFace(face, ref unbent[0]);
    }

    /// <summary>
    /// True only when the face is on a bend and the kernel's unbent flag is also true.
    /// </summary>
    public override bool isUnbent()
    {
        bool expected = true;
        bool[] unbent = new bool[1];
        bool onBend = getSheetMetalContext().isSMBendFace(face, ref unbent[0]);
        return (onBend && unbent[0] == expected ? true : false);
    }

    /// <summary>
    /// Walks a kernel entity list: read the count, initialise the cursor, then take exactly that
    /// many entries with listGetNext, wrapping each handle as an edge adapter. The finally block
    /// removes the list whether or not the walk succeeded. If fetching the list threw, edgeList is
    /// still 0 at that point.
    /// </summary>
    public override Sequence getThicknessEdges()
    {
        int edgeList = 0;
        try
        {
            com.fenvovio.jgl.Array thicknessEdges = new com.fenvovio.jgl.Array();
            edgeList = getSheetMetalContext().getThicknessEdgesFromFace(face);
            int count = getAcisContext().listCount(edgeList);
            // listInit must come before listGetNext, so the walk starts at the list's first entry.
            getAcisContext().listInit(edgeList);
            for (int index = 0; index < count; index++)
            {
                thicknessEdges.add(ACISEdgeAdapter.newInstance(part, getAcisContext().listGetNext(edgeList)));
            }
            return thicknessEdges;
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
        finally
        {
            try
            {
                getAcisContext().removeEntityList(edgeList, false);
            }
            catch (Exception exception)
            {
                throw new ACISRuntimeException(exception);
            }
        }
    }

    public ACISPartAdapter getPart()
    {
        return part;
    }

    /// <summary>
    /// The axis vector is normalized before the toroid is built, so callers always receive a unit
    /// axis. Any exception yields null.
    /// </summary>
    public override ToroidXYZ getToroid()
    {
        try
        {
            double[] centerX = new double[1];
            double[] centerY = new double[1];
            double[] centerZ = new double[1];
            double[] axisX = new double[1];
            double[] axisY = new double[1];
            double[] axisZ = new double[1];
            double[] majorRadius = new double[1];
            double[] minorRadius = new double[1];
            part.getPart().faceGetToroidData(face, ref centerX[0], ref centerY[0], ref centerZ[0], ref axisX[0], ref axisY[0], ref axisZ[0], ref majorRadius[0], ref minorRadius[0]);
            PointXYZ pointXYZ = new PointXYZ(centerX[0], centerY[0], centerZ[0]);
            VectorXYZ vectorXYZ = new VectorXYZ(axisX[0], axisY[0], axisZ[0]);
            vectorXYZ = vectorXYZ.normalize();
            return new ToroidXYZ(pointXYZ, vectorXYZ, majorRadius[0], minorRadius[0]);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Equal to any IACISEntityAdapter whose hash code matches this handle, which keeps it
    /// consistent with GetHashCode. Example: any such adapter with hash code 42 equals a face
    /// adapter whose handle is 42.
    /// </summary>
    public override bool Equals(object @object)
    {
        return @object is IACISEntityAdapter && face == @object.GetHashCode();
    }

    public override int GetHashCode()
    {
        return face;
    }

    /// <summary>
    /// Normal of the plane built and re-rooted by getNormalPlane.
    /// </summary>
    public override VectorXYZ getNormal()
    {
        return getNormalPlane().normal;
    }

    /// <summary>
    /// innerPerimeter is optional. When it is non-null and non-empty, its first element receives
    /// the inner value. A failure sets that element to 0 and returns 0.
    /// </summary>
    public override double getPerimeter(double[] innerPerimeter)
    {
        try
        {
            double[] inner = new double[1];
            double perimeter = part.getPart().faceGetPerimeter(face, ref inner[0]);
            if (innerPerimeter != null && innerPerimeter.Length > 0)
            {
                innerPerimeter[0] = inner[0];
            }
            return perimeter;
        }
        catch (Exception)
        {
            if (innerPerimeter != null && innerPerimeter.Length > 0)
            {
                innerPerimeter[0] = 0.0;
            }
            return 0.0;
        }
    }

    /// <summary>
    /// diameter is optional in the same way; the full-circle flag is returned either way.
    /// </summary>
    public override bool hasFullCircle(double[] diameter)
    {
        double[] circleDiameter = new double[1];
        bool fullCircle = part.getPart().faceHasFullCircle(face, ref circleDiameter[0]);
        if (diameter != null && diameter.Length > 0)
        {
            diameter[0] = circleDiameter[0];
        }
        return fullCircle;
    }

    /// <summary>A cylindrical face that goes all the way round its axis.</summary>
    public override bool isFullCylinder()
    {
        // Passing null skips the diameter output, and hasFullCircle is not called at all for
        // non-cylindrical faces.
        return isCylindrical() && hasFullCircle(null);
    }

    /// <summary>
    /// Returns 0 on any kernel failure.
    /// </summary>
    public override double getArea()
    {
        try
        {
            return part.getPart().faceGetArea(face);
        }
        catch (Exception)
        {
            return 0.0;
        }
    }

    /// <summary>
    /// Unlike findPointNormal, a zero vector from the kernel is returned as is; null signals only
    /// an exception.
    /// </summary>
    public override VectorXYZ evaluateNormal(PointXYZ point)
    {
        try
        {
            double[] normalX = new double[1];
            double[] normalY = new double[1];
            double[] normalZ = new double[1];
            part.getPart().evaluateNormal(face, point.x, point.y, point.z, ref normalX[0], ref normalY[0], ref normalZ[0]);
            return new VectorXYZ(normalX[0], normalY[0], normalZ[0]);
        }
        catch (Exception)
        {
            return null;
        }
    }

    public override bool isSectioned()
    {
        return sectioned;
    }

    public override void setIsSectioned(bool isSectioned)
    {
        sectioned = isSectioned;
    }

    /// <summary>
    /// Resolved through the shared helper on every call; the body is not cached.
    /// </summary>
    public ACISBodyAdapter getBody()
    {
        return ACISEntityAdapter.getBodyForEntity(part, face);
    }

    /// <summary>
    /// Both arrays receive their IDs at index 0. The return value tells whether the sheet-metal
    /// context found them.
    /// </summary>
    public override bool getSheetMetalIDs(int[] pThisFaceID, int[] pOtherFaceID)
    {
        bool found = false;
        found = getSheetMetalContext().GetSMFaceIDs(face, ref pThisFaceID[0], ref pOtherFaceID[0]);
        return found;
    }

    public override bool hasAllAdjacentFaces()
    {
        bool hasAll = false;
        hasAll = part.getPart().faceHasAllAdjacentFaces(face);
        return hasAll;
    }

    public override bool getSense()
    {
        return part.getPart().faceGetSense(face);
    }

    /// <summary>
    /// Fills a new part container with this face followed by every face in noCrossFaces, in
    /// iteration order. It then runs the container's pattern-bump operation and returns the
    /// container's full contents.
    /// </summary>
    public override Sequence getPatternBump(Sequence noCrossFaces)
    {
        com.renvonix.topology.server.TopologyContainer topologyContainer = part.newContainer();
        topologyContainer.add(this);
        ForwardIterator forwardIterator = noCrossFaces.start();
        while (forwardIterator.hasMoreElements())
        {
            topologyContainer.add((ITopologyObject)forwardIterator.get());
            forwardIterator.advance();
        }
        topologyContainer.getPatternBump();
        return topologyContainer.getAll();
    }

    /// <summary>
    /// Returns the kernel's point-relation code unchanged.
    /// </summary>
    public override int getIsPointOnFace(PointXYZ point)
    {
        return part.getPart().entityGetPointRelation(face, point.x, point.y, point.z);
    }

    /// <summary>
    /// Reads the normal straight from the kernel, whereas getNormal goes through getNormalPlane.
    /// </summary>
    public override VectorXYZ getPlaneNormal()
    {
        double[] normalX = new double[1];
        double[] normalY = new double[1];
        double[] normalZ = new double[1];
        try
        {
            part.getPart().faceGetPlaneNormal(face, ref normalX[0], ref normalY[0], ref normalZ[0]);
            return new VectorXYZ(normalX[0], normalY[0], normalZ[0]);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// Returns the kernel's own root point, which can differ from the root of the plane returned by
    /// getNormalPlane.
    /// </summary>
    public override PointXYZ getPlaneRootPoint()
    {
        double[] rootX = new double[1];
        double[] rootY = new double[1];
        double[] rootZ = new double[1];
        double firstX = 0.0;
        double firstY = 0.0;
        double firstZ = 0.0;
        double secondX = 0.0;
        double secondY = 0.0;
        double secondZ = 0.0;
        try
        {
            part.getPart().faceGetPlaneData(face, ref rootX[0], ref rootY[0], ref rootZ[0], ref firstX, ref firstY, ref firstZ, ref secondX, ref secondY, ref secondZ);
            return new PointXYZ(rootX[0], rootY[0], rootZ[0]);
        }
        catch (Exception exception)
        {
            throw new ACISRuntimeException(exception);
        }
    }

    /// <summary>
    /// Fetches index, vertex and normal arrays at the given tolerance, and turns a kernel failure
    /// into an ACISException. Vertex and normal values are narrowed from double to float one by
    /// one, then all three arrays are wrapped in a DataMeshHolder.
    /// </summary>
    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public DataMeshHolder createMesh(double dTolerance)
    {
        System.Array indexData = new int[0];
        System.Array vertexData = new double[0];
        System.Array normalData = new double[0];
        try
        {
            part.getPart().entityGetMeshDataForTol(face, dTolerance, ref indexData, ref vertexData, ref normalData);
        }
        catch (Exception exception)
        {
            throw new ACISException(exception);
        }
        double[] vertexValues = (double[])vertexData;
        float[] vertexFloats = new float[vertexValues.Length];
        for (int index = 0; index < vertexValues.Length; index++)
        {
            // Float keeps about seven significant digits, so coordinates lose precision in this
            // narrowing.
            vertexFloats[index] = (float)vertexValues[index];
        }
        double[] normalValues = (double[])normalData;
        float[] normalFloats = new float[normalValues.Length];
        for (int index = 0; index < normalValues.Length; index++)
        {
            normalFloats[index] = (float)normalValues[index];
        }
        DataMeshHolder datameshholder = new DataMeshHolder(new IntArray((int[])indexData), new FloatArray(vertexFloats), new FloatArray(normalFloats));
        indexData = null;
        normalData = null;
        vertexData = null;
        return datameshholder;
    }

    /// <summary>
    /// Builds a fresh mesh on every call; nothing is cached between calls.
    /// </summary>
    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public override float[] getTriangleMeshCoordinates(double dTolerance)
    {
        DataMeshHolder datameshholder = createMesh(dTolerance);
        return datameshholder.getTriangleMeshCoordinates();
    }

    /// <summary>
    /// Both contexts come from the ACISPackage singleton and are fetched again on every use.
    /// </summary>
    private static ISMACISContext getSheetMetalContext()
    {
        return ACISPackage.getSingleton().getSheetMetalContext();
    }

    private static IACISContext getAcisContext()
    {
        return ACISPackage.getSingleton().getContext();
    }
}
}
