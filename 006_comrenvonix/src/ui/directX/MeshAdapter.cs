/*
 * Wraps one DirectX mesh, named by an integer handle in the canvas's IDXContext, for a source
 * object shown on a GeometryCanvas. Some constructors take the handle together with vertices and
 * face data prepared by the canvas. Others take the handle alone, and getFaceData then fetches
 * vertices and faces from DirectX on first use. Picking and the remedial pass both work from that
 * face data and vertex list. Visibility, ID and refresh calls go straight to the context by
 * handle, and a handle of 0 marks a released mesh, for which the calls guarded by it are skipped.
 */
using java.lang;
using System.Collections;

using com.ms.vjsharp.cor;

using com.renvonix.utils;
using com.renvonix.geometry;

namespace com.renvonix.ui.directX
{

[JavaInterfaces("1;com/renvonix/ui/directX/IVisualAdapter;")]
public partial class MeshAdapter:IVisualAdapter
{
    public             const int        PICK_DELTA =              4;
    public             const int        PERSPECTIVE_PICK_DELTA = 80;
    /// <summary>
    /// Shared by every adapter; set through overrideRemedial and read back through
    /// getOverrideRemedial.
    /// </summary>
    static public bool overrideRemedial_;
    /// <summary>Whether meshes are drawn by the remedial (software) pass as well, for the consolidated meshes of big scenes.</summary>
    static public bool enableConsolidatedMeshes;
    /// <summary>The scaling of the transform of the part the mesh shows (1 for none).</summary>
    private double                      scale = 1.0;
    /// <summary>A mesh that is never drawn by DirectX (drawn by its own remedial pass only).</summary>
    private bool                        neverRender;
    private object                      source;
    private GeometryCanvas              canvas;
    private DXUTILSLib.IDXContext       dxContext;
    /// <summary>
    /// Stored only by setID, and only while a handle exists.
    /// </summary>
    private int                         ID;
    /// <summary>
    /// 0 means there is no DirectX mesh; Equals and GetHashCode also compare by this value.
    /// </summary>
    private int                         handle;
    /// <summary>
    /// Each face is a count followed by that many vertex indices, repeated; in pick, a count of 0
    /// or the end of the array stops the walk.
    /// </summary>
    private int[]                       faceData;
    private PointXYZ[]                  vertices;
    /// <summary>
    /// Screen positions of the vertices from the last remedial pass; null until that pass has run.
    /// </summary>
    internal com.ms.wfc.ui.Point[]       screenPoints;
    private int[]                       screenFaceData;
    private bool                        possiblyRemedial;
    private bool                        visible = true;
    private bool                        primaryWrapper;
    private bool                        updateMeshData = false;
    [JavaFlags(0)]
    public    MeshAdapter(GeometryCanvas canvas, object source, object[] vertexMeshData)
    {
        this.canvas     = canvas;
        this.source     = source;

        dxContext       = canvas.getContext().getInterface();
        // vertexMeshData holds the handle as an Integer at 0, the vertices at 1 and the face
        // indices at 2.
        handle          = ((Integer) vertexMeshData[0]).intValue();
        faceData        = (int[]) vertexMeshData[2];

	vertices        = (PointXYZ[]) vertexMeshData[1];
    }
    [JavaFlags(4)]
    public    MeshAdapter(GeometryCanvas canvas, object source, int meshHandle)
    {
        this.canvas     = canvas;
        this.source     = source;

        dxContext       = canvas.getContext().getInterface();
        handle          = meshHandle;
        // Left null so that getFaceData loads vertices and faces from DirectX when they are first
        // needed.
        faceData        = null;
        vertices        = null;
    }

	public     static MeshAdapter newConsolidatedMeshAdapter(GeometryCanvas canvas,
				ConsolidatedMeshIdentifier meshIdentifier)
	{
		// The identifier serves both as the source and as the provider of the handle.
		MeshAdapter newAdapter = new MeshAdapter(canvas, meshIdentifier,
		meshIdentifier.getConsolidatedMeshHandle());
		return newAdapter;
	}
    /// <summary>
    /// The canvas builds the handle, vertices and faces from the producer, and the array
    /// constructor takes them in.
    /// </summary>
    [JavaFlags(4)]
    public    MeshAdapter(GeometryCanvas canvas, object source, IMeshProducer producer, int vertexMeshType):this(canvas, source, canvas.newVertexMeshData(producer, vertexMeshType))
    {
    }
    /// <summary>
    /// Decal meshes are built by the canvas from the bitmap and its anchor or extents, then taken
    /// in like any other mesh data.
    /// </summary>
    [JavaFlags(4)]
    public    MeshAdapter(GeometryCanvas canvas, object source, com.ms.wfc.ui.Bitmap decalBitmap, int anchorX, int anchorY):this(canvas, source, canvas.newDecalMeshData(decalBitmap, anchorX, anchorY))
    {
    }
    [JavaFlags(4)]
    public    MeshAdapter(GeometryCanvas canvas, object source, com.ms.wfc.ui.Bitmap decalBitmap, ExtentUV extents):this(canvas, source, canvas.newDecalMeshData(decalBitmap, extents))
    {
    }

    [JavaFlags(0x11)]
    public    void             release()
    {
        onMeshRelease(false);
    }
    [JavaFlags(0x11)]
    public    void             release(bool deferComCalls)
    {
        onMeshRelease(deferComCalls);
    }
    /// <summary>
    /// Gives up the DirectX mesh handle: at once, or queued on the canvas when COM calls are
    /// deferred.
    /// </summary>
    [JavaFlags(0x4)]
    public virtual void onMeshRelease(bool deferComCalls)
    {
        if (this.handle != 0)
        {
            if (deferComCalls)
                this.canvas.releaseDirectXHandle(this.handle);
            else
                this.dxContext.releaseHandle(this.handle);
            // Zeroing makes a second release a no-op, and it also stops refresh and setID from
            // calling DirectX.
            this.handle = 0;
        }
    }
    /// <summary>
    /// Remedial (software) pass over the mesh: when asked, or when the transform moved, the
    /// vertices are mapped to screen points again for picking.
    /// </summary>
    public virtual void remedialRender(TransformXYZ visualTransform, int color, ILinePattern pattern, double lineStyleScale, int penWidth, bool forceUpdate, bool recompute, bool updateScreenData, IBusyBodyContextObject busyBodyContextObj)
    {
        // Reuses the screen points from an earlier pass unless one of the flags asks for new ones.
        if (!(updateScreenData || recompute || forceUpdate) && this.screenPoints != null)
            return;
        // Called for its side effect: it loads faces and vertices from DirectX if they are not yet
        // held.
        this.getFaceData(visualTransform);
        PointXYZ[] points = this.getVertices(visualTransform);
        if (points == null)
            return;
        this.screenPoints = new com.ms.wfc.ui.Point[points.Length];
        for (int i = 0; i < points.Length; i++)
            this.screenPoints[i] = this.canvas.worldToScreen(visualTransform.transform(points[i]));
        // Shares the face array instead of copying it.
        this.screenFaceData = this.faceData;
    }
	virtual public object getSource()
	{
		return this.source;
	}
	virtual public System.String getText()
	{
		return "MeshAdapter:" + this.source.ToString();
	}
	public virtual void  updateSource()
	{
	}
	virtual public void  setUpdateMeshData(bool updateMeshData)
	{
		this.updateMeshData = updateMeshData;
	}
	public override bool Equals(System.Object that)
	{
		// Adapters are equal when they hold the same handle; every released adapter has handle 0,
		// so all released adapters equal each other.
		return (that is MeshAdapter)?((MeshAdapter) that).handle == this.handle:false;
	}
	virtual public int getID()
	{
		return this.ID;
	}
	public override int GetHashCode()
	{
		return this.handle;
	}
	virtual public bool getVisible()
	{
		return this.visible;
	}
	public virtual void refresh()
	{
		this.refresh(false);
	}
	public virtual void refresh(bool offsetForOcclusion)
	{
		if (this.handle != 0)
		{
			// DirectX takes the occlusion flag as 1 or 0.
			this.dxContext.refreshMesh(this.handle, offsetForOcclusion?1:0);
		}
	}
	public virtual void  setID(int ID)
	{
		if (this.handle != 0)
		{
			// The assignment sits inside the call, so with handle 0 the ID is not stored either.
			this.dxContext.setAppData(this.handle, this.ID = ID);
		}
	}
	virtual public void  setPossiblyRemedial(bool possiblyRemedial)
	{
		this.possiblyRemedial = possiblyRemedial;
	}
    [JavaFlags(0x4)]
	virtual public void  setPrimaryWrapper(bool primaryWrapper)
	{
		this.primaryWrapper = primaryWrapper;
	}
	virtual public void  setVisible(bool visible)
	{
		// The field changes only together with the DirectX call, so a never-rendered mesh keeps
		// visible false.
		if (this.visible != visible && !this.neverRender)
		{
			this.dxContext.setVisible(this.handle, this.visible = visible);
		}
	}
	public override System.String ToString()
	{
		return "Mesh<" + getID().ToString() + ">: " + (this.source == null ? "null" : this.source.ToString());
	}
	
    public virtual void setScale(double scale)
    {
        this.scale = scale;
    }
    public virtual double getScale()
    {
        return this.scale;
    }
    /// <summary>Hides the mesh from DirectX for good; setVisible no longer shows it.</summary>
    [JavaFlags(0x4)]
    public virtual void setNeverRender()
    {
        // setVisible runs before the flag is set, because once the flag is set it would skip the
        // DirectX call.
        setVisible(false);
        this.neverRender = true;
    }
    /// <summary>
    /// The point of this mesh (in the units of its frame, as the ray is) that the pick ray meets: a
    /// face the ray passes through, or a line or a point that passes within the front tolerance of
    /// the ray; of those, the one nearest the ray's start. Null when the ray meets nothing.
    /// </summary>
    public virtual PointXYZ pick(int frame, int viewport, int x, int y, RayXYZ ray, double front, double back)
    {
        // Loads faces and vertices first, so the null checks below see the loaded data.
        int[] faces = this.getFaceData(null);
        // Hidden meshes are not picked, except never-rendered ones, which stay pickable.
        if (!this.visible && !this.neverRender || faces == null || this.vertices == null)
            return null;
        // A unit direction makes the dot products below read as distances along the ray.
        VectorXYZ direction = ray.getVector().normalize();
        PointXYZ best = null;
        double bestDepth = double.MaxValue;
        // Jumps from one count to the next: for faces {3,0,1,2, 2,2,3, 0} it visits a triangle at
        // 0 and a segment at 4, and stops at the 0 at index 7.
        for (int i = 0; i < faces.Length && faces[i] > 0; i += faces[i] + 1)
        {
            int count = faces[i];
            // Three or more indices form a polygon, two form a line segment, and one is a single
            // point.
            PointXYZ hit = count >= 3 ? pickFace(ray.start, direction, faces, i + 1, count)
                : count == 2 ? closestPoint(ray.start, direction, vertices[faces[i + 1]], vertices[faces[i + 2]])
                : vertices[faces[i + 1]];
            if (hit == null)
                continue;
            VectorXYZ toHit = new VectorXYZ(ray.start, hit);
            // Lines and points have no area, so they count only when their distance from the ray,
            // the length of the cross product with the unit direction, is within front.
            if (count < 3 && toHit.crossProduct(direction).getLength() > front)
                continue;
            // The hit's position along the ray; the smallest value wins, so the hit nearest the
            // ray start is kept.
            double depth = toHit.dotProduct(direction);
            if (depth < bestDepth)
            {
                bestDepth = depth;
                best = hit;
            }
        }
        return best;
    }
    /// <summary>Where the line meets the (convex) polygon of the face's vertices, or null.</summary>
    private PointXYZ pickFace(PointXYZ start, VectorXYZ direction, int[] faces, int first, int count)
    {
        PointXYZ v0 = vertices[faces[first]];
        // The plane normal comes from the first three vertices, so which side it faces follows
        // their winding.
        VectorXYZ normal = new VectorXYZ(v0, vertices[faces[first + 1]]).crossProduct(new VectorXYZ(v0, vertices[faces[first + 2]]));
        double denominator = normal.dotProduct(direction);
        // A ray that is nearly parallel to the plane gives no hit.
        if (System.Math.Abs(denominator) < 1.0E-12)
            return null;
        // Moves from the start along the ray by the distance at which the ray reaches the plane.
        PointXYZ hit = start.offset(direction.scale(normal.dotProduct(new VectorXYZ(start, v0)) / denominator));
        for (int k = 0; k < count; k++)
        {
            PointXYZ a = vertices[faces[first + k]];
            PointXYZ b = vertices[faces[first + (k + 1) % count]];
            // The hit must lie on the inner side of every edge, judged against the normal; a point
            // exactly on an edge gives 0 and still counts.
            if (new VectorXYZ(a, b).crossProduct(new VectorXYZ(a, hit)).dotProduct(normal) < 0)
                return null;
        }
        return hit;
    }
    /// <summary>The point of the segment a-b nearest the line through start along the (unit) direction.</summary>
    private static PointXYZ closestPoint(PointXYZ start, VectorXYZ direction, PointXYZ a, PointXYZ b)
    {
        VectorXYZ segment = new VectorXYZ(a, b);
        VectorXYZ w = new VectorXYZ(start, a);
        double s = segment.dotProduct(direction);
        double denominator = segment.getLengthSquared() - s * s;
        // t is the fraction along the segment; a segment parallel to the ray makes the denominator
        // zero, and then t is 0, which means point a.
        double t = denominator < 1.0E-12 ? 0.0 : (s * w.dotProduct(direction) - segment.dotProduct(w)) / denominator;
        // Clamping keeps the point on the segment: for a=(0,0,0), b=(2,0,0) and a ray along z
        // through (1,1,-5), t is 0.5 and the point is (1,0,0).
        return a.offset(segment.scale(System.Math.Max(0.0, System.Math.Min(1.0, t))));
    }
    [JavaFlags(0x8)]
    public    static void      overrideRemedial(bool @override)
    {
        overrideRemedial_ = @override;
    }
    [JavaFlags(0x0)]
    virtual public int getMesh()
    {
        return this.handle;
    }
    [JavaFlags(0x0)]
    virtual public bool isPrimaryWrapper()
    {
        return this.primaryWrapper;
    }
	virtual public void debugGraph(System.String prefix, int contentBits, int levelLimit, int parentLevel)
	{
		parentLevel++;
		// parentLevel is raised before the check: with levelLimit 1, a call at level 0 prints and
		// a call at level 1 returns.
		if (parentLevel>levelLimit) return;
		if (prefix == null)
		{
			prefix = "|";
		}
		java.lang.System.@out.print(prefix + "-" + ApplicationContext.getShortClassName(this));
		// Bit 8 adds the identity hash and bit 2 adds the handle on the same line; bits 512 and
		// 128 add the source and the ID on lines below.
		if ((contentBits&8) == 8)
		{
			java.lang.System.@out.print(" IH=" + java.lang.System.identityHashCode(this));
		}
		if ((contentBits&2) == 2)
		{
			java.lang.System.@out.print(" HNDL=" + this.handle);
		}
		java.lang.System.@out.println("");
		System.String innerPrefix = prefix + " |";
		if ((contentBits&512) == 512)
		{
			java.lang.System.@out.println(innerPrefix + "-source=" + ApplicationContext.getShortClassNameAndHash(this.source));
		}
		if ((contentBits&128) == 128)
		{
			java.lang.System.@out.println(innerPrefix + "-ID=" + GeometryCanvas.debugMeshAdapterID(this.ID, true));
		}
	}
	virtual public void  debugDump(System.String offsetPrefix)
	{
		if (offsetPrefix == null)
		{
			offsetPrefix = " ";
		}
		java.lang.System.@out.println(offsetPrefix + ApplicationContext.getShortClassNameAndHash(this));
		java.lang.System.@out.println(offsetPrefix + "   visible = " + (this.visible ? "true" : "false"));
		java.lang.System.@out.println(offsetPrefix + "   source  = " + ApplicationContext.getShortClassNameAndHash(this.source));
		java.lang.System.@out.println(offsetPrefix + "   ID      = " + GeometryCanvas.debugMeshAdapterID(this.ID, true));
	}
	

    [JavaFlags(0x0)]
    public virtual int getHandle()
    {
        return this.handle;
    }
    [JavaFlags(0x4)]
    public virtual GeometryCanvas getCanvas()
    {
        return this.canvas;
    }
    [JavaFlags(0x4)]
    public virtual bool getOverrideRemedial()
    {
        return overrideRemedial_;
    }
    [JavaFlags(0x4)]
    public virtual PointXYZ[] getVertices(TransformXYZ visualTransform)
    {
        // Here the transform is ignored and the stored vertices are returned, which stay null
        // until getFaceData has loaded them.
        return this.vertices;
    }
    [JavaFlags(0x4)]
    public virtual int[] getFaceData(TransformXYZ visualTransform)
    {
        int[] result;

        // Loads only once, because faceData stays set afterwards; a handle of 0 leaves it null.
        if (this.faceData == null && this.handle != 0)
        {
			System.Array vertexData, faceIndexData;
			float[] floatArray;
			vertexData = new float[0];
			faceIndexData = new int[0];
			// DirectX fills both arrays through the ref parameters, replacing the empty ones.
			this.dxContext.getMeshData(this.handle, ref vertexData, ref faceIndexData);
			floatArray = (float[])vertexData;
			// With no vertex data the mesh gets empty arrays, so pick and the remedial pass find
			// no faces.
			if (floatArray == null)
			{
			    this.faceData = new int[0];
			    this.vertices = new PointXYZ[0];
			}
			else
			{
			    this.vertices	= GeometryContext.floatsAsPointXYZs(floatArray);
			    // Cloned so that the Clear below, which zeroes the returned array, does not touch
			    // the face data kept here.
			    this.faceData   = faceIndexData != null ? (int[])faceIndexData.Clone() : null;
			}

			if (vertexData != null)
			{
			    ((System.Collections.IList) vertexData).Clear();
			}
			if (faceIndexData != null)
			{
			    ((System.Collections.IList) faceIndexData).Clear();
			}

        }
        result = this.faceData;
        return result;
    }

    [JavaFlags(0x4)]
    public virtual void onRender()
    {
    }

    /// <summary>
    /// The midpoint of the segment between two vertices after both are transformed.
    /// </summary>
    private PointXYZ getTargetPoint(TransformXYZ transform, int startIndex, int stopIndex)
    {
        PointXYZ startPoint = transform.transform(vertices[startIndex]);
        PointXYZ stopPoint = transform.transform(vertices[stopIndex]);
        LineXYZ lineXYZ = new LineXYZ(startPoint, stopPoint);
        return lineXYZ.getCentroid();
    }

    private com.ms.wfc.ui.Point[] intArrayToPointArray(int[] integers)
    {
        // Reads x,y pairs and drops an odd last value: {1,2,3,4,5} gives two points.
        com.ms.wfc.ui.Point[] points = new com.ms.wfc.ui.Point[integers.Length / 2];
        int count;
        for (count = 0; count < points.Length; count++)
        {
            points[count] = new com.ms.wfc.ui.Point(integers[count * 2], integers[count * 2 + 1]);
        }
        return points;
    }

    private double max(double first, double second)
    {
        double result;
        // On a tie, second is returned.
        if (first > second)
        {
            result = first;
        }
        else
        {
            result = second;
        }
        return result;
    }

    private double min(double first, double second)
    {
        double result;
        if (first < second)
        {
            result = first;
        }
        else
        {
            result = second;
        }
        return result;
    }
}
}
