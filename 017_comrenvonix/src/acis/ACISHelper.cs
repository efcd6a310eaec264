/*
 * Provides the kernel-backed HelperXYZ operations: offsetting 2D figures, measuring distances and
 * lengths, deleting, copying and serializing surfaces, forwarding autograph-table calls, building
 * helix point data, importing surfaces from files, and wrapping bodies as byte data. The static
 * constructor registers one instance with HelperXYZ.initializeClass, and the empty
 * forceClassInitialization only exists so that calling it runs that constructor. Several methods
 * turn FigureUV objects into temporary kernel edges through EdgeFactory, query the kernel context,
 * then delete those edges. Kernel entities are passed around as int handles, and a handle of 0 is
 * treated as no entity. Failures are either wrapped in ACISException, reported through
 * ErrorHandling.assert, or turned into a 0 or null result, depending on the method.
 */
using System;
using System.IO;
using com.renvonix.os;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.topology.server;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;

namespace com.renvonix.acis
{
	public sealed class ACISHelper : HelperXYZ
	{
	    /// <summary>
	    /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
	    /// </summary>
	    static ACISHelper()
	    {
	        // The instance is created and registered inside the static constructor, so
	        // registration happens once, the first time any static member of ACISHelper is
	        // touched.
	        HelperXYZ.initializeClass(new ACISHelper());
	    }

	    ///<summary> Constructs ACISHelper instance.</summary>
	    private ACISHelper()
	    {
	    }

	    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	    override public Sequence offset(FigureUV figure, double offset, int gapType)
	    {
	        Sequence figures;
	        if (figure is CompositeFigureUV)
	        {
	            return this.offset(((CompositeFigureUV) figure).getFigures(), offset, gapType);
	        }
	        else
	        {
	            figures = new com.fenvovio.jgl.Array();
	            figures.add(figure);
	        }

	        return this.offset(figures, offset, gapType);
	    }

	    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	    override public Sequence offset(Sequence figures, double offset, int gapType)
	    {
	        try
	        {
	            // A zero offset returns the caller's own sequence object and creates no kernel
	            // entities.
	            if (offset == 0)
	            {
	                return figures;
	            }

	            // Each figure becomes a temporary kernel edge. Its handle is added to the kernel
	            // entity list and is also kept in handles so it can be deleted after the offset.
	            int entityList = getAcisContext().newEntityList();
	            int contSize = figures.size();
	            int[] handles = new int[contSize];
	            int handleIndex = 0;
	            for (com.fenvovio.jgl.ForwardIterator iterator = figures.start(); !iterator.atEnd();  )
	            {
	                // Every element must be a FigureUV, or this cast throws; the exception is
	                // rethrown as ACISException by the catch below.
	                java.lang.Integer edge = getEdgeFactory().newInstance((FigureUV) iterator.nextElement());
	                handles[handleIndex++] = edge.intValue();
	                getAcisContext().listAdd(entityList, edge.intValue());
	            }

	            int size = 1;
	            // A one-element array gives the kernel a ref slot in which to write the handle of
	            // the offset result.
	            int[] gutsHandle = new int[size];

                System.Array points = getAcisContext().offsetFigure(entityList, offset, gapType, ref gutsHandle[0]);

	            //clean up memory
	            for (int index = 0; index < figures.size(); ++index)
	            {
	                // The temporary edges are deleted only after offsetFigure has read the entity
	                // list that refers to them.
	                getAcisContext().deleteEntity(handles[index]);
	            }

	            getAcisContext().listClear(entityList);

	            // convert to figureUV
	            FigureUV figure = ACISEntityAdapter.generateFigureUV(PlaneXYZ.PLANE_XY, gutsHandle[0], (double[])points);

	            // The result is rebuilt on the XY plane from the returned handle and point data. A
	            // composite result is unpacked, so the caller gets a flat sequence, just as the
	            // input was flattened.
	            if (figure is CompositeFigureUV)
	            {
	                return ((CompositeFigureUV) figure).getFigures();
	            }
	            else
	            {
	                Sequence figuresG = new com.fenvovio.jgl.Array();
	                figuresG.add(figure);
	                return figuresG;
	            }
	        }
	        catch (Exception e)
	        {
	            // Any failure, including a TopologyException from edge creation, reaches the
	            // caller as an ACISException.
	            throw new ACISException(e);
	        }
	    }

	    /// <summary>
	    /// Both figures are turned into temporary edges and measured with the identity transform.
	    /// The method returns 0 if either edge cannot be created or a TopologyException occurs.
	    /// </summary>
	    public override double getDistance(FigureUV figure1, FigureUV figure2, PointUV[] point1, PointUV[] point2)
	    {
	        // Output points are reset to the origin first, so callers see a defined value even
	        // when the method returns 0 early.
	        if ((point1 != null) && (point1.Length > 0))
	        {
	            point1[0] = PointUV.ORIGIN_UV;
	        }

	        if ((point2 != null) && (point2.Length > 0))
	        {
	            point2[0] = PointUV.ORIGIN_UV;
	        }

	        PlaneXYZ plane = PlaneXYZ.PLANE_XY;
	        try
	        {
	            java.lang.Integer edge1 = getEdgeFactory().newInstance(figure1);
	            java.lang.Integer edge2 = getEdgeFactory().newInstance(figure2);
	            // A null edge means the figure could not be converted; 0 is returned and the
	            // outputs stay at the origin.
	            if ((edge1 == null) || (edge2 == null))
	            {
	                return 0;
	            }

	            // The identity transform is converted to a double array, and that same matrix is
	            // passed by ref for both edges.
	            com.ms.com.SafeArray ppositionGuts = ACISEntityAdapter.asSafeArray(TransformXYZ.IDENTITY_TRANSFORM);
	            int size1 = 1;
	            double[] param1U = new double[size1];
	            double[] param1V = new double[size1];
	            double[] pointX1 = new double[size1];
	            double[] pointY1 = new double[size1];
	            double[] pointZ1 = new double[size1];
	            double[] param1Z = new double[size1];
	            System.Array matrix = ppositionGuts.toDoubleArray();
	            // The one-element arrays above are only storage for the ref outputs of this kernel
	            // call.
	            double distance = getAcisContext().getDistance(edge1.intValue(), ref matrix, edge2.intValue(), ref matrix, ref param1U[0], ref param1V[0], ref pointX1[0], ref pointY1[0], ref pointZ1[0], ref param1Z[0]);

	            // Both temporary edges are deleted once the distance has been computed.
	            getAcisContext().deleteEntity(edge1.intValue());
	            getAcisContext().deleteEntity(edge2.intValue());

	            // point1 takes the first and second out values of the kernel call, and point2
	            // takes the fourth and fifth.
	            point1[0] = new PointUV(param1U[0], param1V[0]);
	            point2[0] = new PointUV(pointY1[0], pointZ1[0]);

	            return distance;
	        }
	        catch (TopologyException)
	        {
	        }

	        return 0;
	    }

	    /// <summary>
	    /// Builds a temporary edge from the figure and measures it against the point at z = 0 with
	    /// the identity transform. The closest point is written to point1[0], and 0 is returned if
	    /// the edge cannot be created.
	    /// </summary>
	    public override double getFigurePointDistance(FigureUV figure, PointUV point, PointUV[] point1)
	    {
	        if ((point1 != null) && (point1.Length > 0))
	        {
	            point1[0] = PointUV.ORIGIN_UV;
	        }

	        PlaneXYZ plane = PlaneXYZ.PLANE_XY;
	        try
	        {
	            java.lang.Integer edge = getEdgeFactory().newInstance(figure);
	            if (edge == null)
	            {
	                return 0;
	            }

	            com.ms.com.SafeArray ppositionGuts = ACISEntityAdapter.asSafeArray(TransformXYZ.IDENTITY_TRANSFORM);
	            int size1 = 1;
	            double[] param1U = new double[size1];
	            double[] pointX1 = new double[size1];
	            double[] pointY1 = new double[size1];
	            int size= 0;
	            // This zero-length array is passed by ref as the last kernel argument, and its
	            // contents are not read afterwards.
	            System.Array param1Z = new double[size];

	            System.Array matrix = ppositionGuts.toDoubleArray();
	            double distance = getAcisContext().getEntityPointDistance(edge.intValue(), ref matrix, point.u, point.v, 0, ref param1U[0], ref pointX1[0], ref pointY1[0], ref param1Z);

	            getAcisContext().deleteEntity(edge.intValue());

	            // The returned point takes the first and second out values of the kernel call.
	            point1[0] = new PointUV(param1U[0], pointX1[0]);

	            return distance;
	        }
	        catch (TopologyException)
	        {
	        }

	        return 0;
	    }

	    /// <summary>
	    /// No temporary edges are needed here: both entities are cast to IACISEntityAdapter, which
	    /// throws for other types, and their own transforms are applied. There is no try block, so
	    /// kernel exceptions propagate unwrapped.
	    /// </summary>
	    public override double getDistance(ITopologyObject entity1, TransformXYZ transform1, ITopologyObject entity2, TransformXYZ transform2, PointXYZ[] pos1, PointXYZ[] pos2)
	    {
	        com.ms.com.SafeArray transform1AsSafeArray = ACISEntityAdapter.asSafeArray(transform1);
	        com.ms.com.SafeArray transform2AsSafeArray = ACISEntityAdapter.asSafeArray(transform2);

	        int sizeP1 = 1;
	        double[] P1X = new double[sizeP1];
	        double[] P1Y = new double[sizeP1];
	        double[] P1Z = new double[sizeP1];
	        double[] P2X = new double[sizeP1];
	        double[] P2Y = new double[sizeP1];
	        double[] P2Z = new double[sizeP1];

	        System.Array t1Array = transform1AsSafeArray.toDoubleArray();
	        System.Array t2Array = transform2AsSafeArray.toDoubleArray();

	        double distance = getAcisContext().getDistance(((IACISEntityAdapter) entity1).GetHashCode(), ref t1Array, ((IACISEntityAdapter) entity2).GetHashCode(), ref t2Array, ref P1X[0], ref P1Y[0], ref P1Z[0], ref P2X[0], ref P2Y[0], ref P2Z[0]);

	        // pos1 and pos2 must each have at least one element, since slot 0 is written
	        // unconditionally.
	        pos1[0] = new PointXYZ(P1X[0], P1Y[0], P1Z[0]);
	        pos2[0] = new PointXYZ(P2X[0], P2Y[0], P2Z[0]);

	        return distance;
	    }

	    /// <summary>
	    /// Measures the perimeter of a temporary edge built from the figure, then deletes that
	    /// edge. It returns 0 when the figure cannot be converted or a TopologyException occurs.
	    /// </summary>
	    public override double getLength(FigureUV figure)
	    {
	        try
	        {
	            java.lang.Integer edge = getEdgeFactory().newInstance(figure);
	            if (edge == null)
	            {
	                return 0;
	            }

	            double dLength = getAcisContext().edgeGetPerimeter(edge.intValue());

	            getAcisContext().deleteEntity(edge.intValue());

	            return dLength;
	        }
	        catch (TopologyException)
	        {
	        }

	        return 0;
	    }
            
        ///<summary> 
        /// Deletes the given input surface if the underlying surface adapter is an instance of ACISSurfaceAdapter.
        /// Invokes the deleteSurface  method in ACIS engine.
        ///</summary>
	    public override void deleteSurface(Surface surface)
	    {
	        // Surfaces from other kernels are ignored without error.
	        if (!(surface is ACISSurfaceAdapter))
	        {
	            return;
	        }

	        // A zero handle marks a surface that was already deleted or never created, so nothing
	        // is passed to the kernel.
	        if (surface.getHandle() == 0)
	        {
	            return;
	        }

	        try
	        {
	            ACISSurfaceAdapter acisSurface = (ACISSurfaceAdapter) surface;
	            getAcisContext().deletesurface(acisSurface.getHandle());
	            // Resetting the handle makes a later deleteSurface call on the same adapter return
	            // at the zero-handle check instead of deleting again.
	            acisSurface.resetHandle();
	        }
	        catch (Exception )
	        {
	            // Failures are reported through the assert and are not thrown; the handle is left
	            // unchanged in that case.
	            ErrorHandling.assert(false, "Failed deleteSurface");
	        }
	        return;
	    }

	    ///<summary>
    /// Copies the given input surface to a new surface if the underlying surface adapter is an instance of
    /// ACISSurfaceAdapter.
	    ///</summary>
	    public Surface copySurface(Surface surface, TransformXYZ copyTransform)
	    {
	        // Returns null for non-ACIS surfaces or a zero handle. A null copyTransform means an
	        // identity copy. If the kernel call throws, newSurfaceHandle stays 0 and the returned
	        // adapter wraps that value.
	        int newSurfaceHandle = 0;
	        if (surface is ACISSurfaceAdapter)
	        {
	            if (surface.getHandle() == 0)
	            {
	                return null;
	            }

	            try
	            {
	                if (copyTransform == null)
	                {
	                    copyTransform = TransformXYZ.IDENTITY_TRANSFORM;
	                }
	                com.ms.com.SafeArray transformAsSafeArray = ACISEntityAdapter.asSafeArray(copyTransform);
	                System.Array transform = transformAsSafeArray.toDoubleArray();

	                newSurfaceHandle = getAcisContext().copysurface(surface.getHandle(), ref transform);
	            }
	            catch (Exception )
	            {
	                ErrorHandling.assert(false, "Failed deleteSurface");
	            }

	            return new ACISSurfaceAdapter(newSurfaceHandle);
	        }
	        return null;
	    }
	    /// <summary>
        /// Finds the hit points of the ray with the ACIS surface.
        /// </summary>
	    public bool intersectSurfaceWithRay(Surface surface, PointXYZ rayOrigin, VectorXYZ rayDirection, bool needFirstXion, PointHolderXYZ hitPointHolder)
	    {
	        // A zero handle returns false without touching hitPointHolder.
	        if (surface.getHandle() == 0)
	        {
	            return false;
	        }

	        int size = 1;
	        double[] hitX = new double[size];
	        double[] hitY = new double[size];
	        double[] hitZ = new double[size];

	        // needFirstXion is passed straight to the kernel, which selects the hit point that is
	        // written to the three ref slots.
	        bool bValid = getAcisContext().getSurfaceIntersectionPoint(surface.getHandle(), rayOrigin.x, rayOrigin.y, rayOrigin.z, rayDirection.x, rayDirection.y, rayDirection.z, needFirstXion, ref hitX[0], ref hitY[0], ref hitZ[0]);

	        if (bValid)
	        {
	            // The holder is updated only when the kernel reports a valid hit, so on false it
	            // keeps its previous point.
	            hitPointHolder.setPoint(new PointXYZ(hitX[0], hitY[0], hitZ[0]));
	        }

	        return bValid;
	    }

	    public override string formatFullAutographString(string fullAutographString, string prefix)
	    {
	        return ACISEntityAdapter.formatFullAutographString(fullAutographString, prefix);
	    }

	    /// <summary>
	    /// Each autograph-table method forwards directly to the kernel context, keyed by
	    /// workspaceID; no table state is kept in this class.
	    /// </summary>
	    public override void restoreAutographTablesFromFile(string fileName, int workspaceID)
	    {
	        getAcisContext().restoreAutographTablesFromFile(fileName, workspaceID);
	    }

	    public override void resetAutographTablesFromFile(string fileName, int workspaceID)
	    {
	        getAcisContext().resetAutographTablesFromFile(fileName, workspaceID);
	    }

	    public override bool autographTablesLoaded(int workspaceID)
	    {
	        return getAcisContext().autographTablesLoaded(workspaceID);
	    }

	    public override void cleanAutographTables(int workspaceID)
	    {
	        getAcisContext().cleanAutographTables(workspaceID);
	    }
	/**
        * Get the surface as a byte array.
        * @param surface The surface as an acis object
        * @return SurfaceBytes Byte array representing surface data. (meant to use as file stream)
        */
	public sbyte[] getSurfaceAsBytes(Surface surface ) 
	{
        // Returns null for a non-ACIS surface, a zero handle, or a kernel failure, because
        // acisBytes stays null after the assert.
        if (!(surface is ACISSurfaceAdapter))
        {
			return null;
		}
        if (surface.getHandle() == 0)
        {
			return null;
		}
		System.Array acisBytes = null;
		try {
			acisBytes = getAcisContext().getSurfaceAsBytes(surface.getHandle(), 0);
		} catch (System.Exception) {
			ErrorHandling.assert( false, "Failed getSurfaceAsBytes()" );
		}
		if(acisBytes != null)
			return (sbyte[])acisBytes;
		else
			return null;
	}
    
	/**
        * Get the surface from byte array.
        * @param surfaceBytes Byte array representing surface data.
        * @return SurfaceBytes Returns Surface Instance.
        */
	public Surface getSurfaceFromBytes(byte[] surfaceBytes) 
	{
        // The handle stays 0 if the kernel throws or rejects the data, and then null is returned
        // instead of an adapter.
        int surfaceHandle = 0;
        
        try
        {
            System.Array acisBytes = surfaceBytes;
            surfaceHandle = getAcisContext().getBytesAsSurface(ref acisBytes);
        }
		catch(System.Exception)
        {
			ErrorHandling.assert( false, "Failed getSurfaceFromBytes()" );
		}
		
		if (surfaceHandle != 0)
        {
			return new ACISSurfaceAdapter(surfaceHandle);
		} 
		else 
		{
			return null;
		}
	}
	/// <summary>
	/// Construct and return the helix axis polyline data.
	/// </summary>
    public override PolyLineXYZ getHelixFigureData(PointXYZ axisPoint, VectorXYZ axisVector, PointXYZ startPoint, bool handedness, bool reversed, int inputType, double height, double revolutions, int pitchType, double startPitch, double endPitch, double pitchRatio, double taperAngle, int startConditionType, double startTransitionAngle, double startFlatAngle, int endConditionType, double endTransitionAngle, double endFlatAngle)
    {
        // The kernel returns the helix points as one flat array of doubles, or null if it produces
        // none.
        System.Array axisPoints = getAcisContext().makeHelicalEdgeData(axisPoint.x, axisPoint.y, axisPoint.z, axisVector.x, axisVector.y, axisVector.z, startPoint.x, startPoint.y, startPoint.z, handedness, reversed, inputType, height, revolutions, pitchType, startPitch, endPitch, pitchRatio, taperAngle, startConditionType, startTransitionAngle, startFlatAngle, endConditionType, endTransitionAngle, endFlatAngle);
        if (axisPoints != null)
        {
            Sequence points = new com.fenvovio.jgl.Array();
            double[] pointData = (double[])axisPoints;
            int size = pointData.Length;
            // Values are read as x, y, z triples. The i + 2 < size test drops one or two leftover
            // trailing values; for example, 7 values give 2 points and the last value is ignored.
            for (int i = 0; i + 2 < size; )
            {
                double xC = pointData[i++];
                double yC = pointData[i++];
                double zC = pointData[i++];

                points.add(new PointXYZ(xC, yC, zC));
            }
            return new PolyLineXYZ(points);
        }
        else
        {
            return null;
        }
    }

	/// <summary>
	/// Deletes the given topology without recording history.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	override public void deleteTopologyNOP(ITopologyObject topology)
	{
		try
		{
		    // The object's GetHashCode value is passed where the kernel expects an entity handle.
		    getAcisContext().deleteEntityWithNoHistory(topology.GetHashCode(), 0);
		}
		catch (System.Exception e)
		{
		    throw new ACISException(e);
		}
	}
	/// <summary>
	/// Imports the surfaces of the given file and wraps each of them in a byte array.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/topology/TopologyException;java/io/IOException;")]
	override public Sequence getEntityStringWrappersFromFile(System.String fileName, InsertSurfaceOperationOptions insertSurfaceOptions, IgesOptions igesOptions, double conversionFactor, java.lang.StringBuffer conversionLogBuffer, ImportFileOperationReport importFileReport)
    { 
        String uniqueACISFilenameWithPath = null;
        Sequence returnSet = new com.fenvovio.jgl.Array();

        java.io.DataInputStream fis = null;
        
        try
        {
			int fileType = insertSurfaceOptions.getFileType();
            bool isText = insertSurfaceOptions.getisTextFlag();
			int stitchSurfacesOnImport = insertSurfaceOptions.getStitchOnInsert();
			bool healOnImport = insertSurfaceOptions.getHealOnInsert();
			bool makeTolerantOnImport = insertSurfaceOptions.getMakeTolerantOnInsert();
            // Zero is passed when unit override is off; otherwise the chosen unit option is mapped
            // to the code the import expects.
            int overrideUnits = insertSurfaceOptions.getOverrideUnits()?UnitOptions.mapUnitOptionToImportedUnitCode(insertSurfaceOptions.getOverrideUnitsCode()):0;
			if (igesOptions != null)
			{
				int readPointsPerSpan = igesOptions.getReadPointsPerSpan();
				// A value of 0, or any value below -1, is normalized to -1, while -1 and positive
				// values pass unchanged. For example, -5 becomes -1, 0 becomes -1, and 4 stays 4.
				if( readPointsPerSpan == 0 || readPointsPerSpan < -1 )
					readPointsPerSpan = -1;
				getAcisContext().setIgesReadOptions(igesOptions.getReadProcessFreeCurves(), igesOptions.getReadProcessFreePoint(), igesOptions.getReadProcessFreeSurface(), igesOptions.getReadCopiousToMany(), igesOptions.getReadScaleToMM(), igesOptions.getReadSplitDicontinousEdge(), igesOptions.getReadTrimCurvePreferences(), readPointsPerSpan, igesOptions.getReadDicontinousToleranceAngle(), igesOptions.getReadCopiousToStr(), igesOptions.getReadUserScale(), igesOptions.getReadSplitSplineEdge(), igesOptions.getReadSpecifyResolution(), igesOptions.getUserResolution());
			}
			
			// These zero-length arrays are placeholders for the ref outputs. insertedSizes comes
			// back holding one byte count per imported surface.
			int size = 0;
			System.Array dummy = new double[size];
			System.Array dummySByte = new sbyte[size];
			System.Array insertedSizes = new int[size];
			
			// Stitching is passed here as false, so bit 0x04 is never set in options; the stitch
			// setting reaches the kernel separately as stitchSurfacesOnImport.
			int options = setImportOptions(isText, false, healOnImport, makeTolerantOnImport);
			// The kernel writes the imported surfaces into this temporary .sab file, which is read
			// back and then deleted in the finally block.
			uniqueACISFilenameWithPath = OSAdapter.getSingleton().getTempFileName(null, "Ins", ".sab");

            int surfaceCount = 0;
			surfaceCount = getAcisContext().listImportSurfaceToSABData(null, fileName, uniqueACISFilenameWithPath, fileType, options, stitchSurfacesOnImport, conversionFactor, overrideUnits, ref dummySByte, ref dummy, ref insertedSizes);

			int[] sizes = (int[]) insertedSizes;
			// The loop count comes from the length of insertedSizes, and each surface's bytes are
			// read consecutively in that order.
			int numSurfaces = sizes.Length;

			fis = new java.io.DataInputStream(new java.io.BufferedInputStream(new java.io.FileInputStream(uniqueACISFilenameWithPath)));

			for (int i = 0; i < numSurfaces; i++)
			{
				int sizeToBeRead = sizes[i];
                sbyte[] surfaceData = new sbyte[sizeToBeRead];
				try
				{
					fis.readFully(surfaceData);
				}
				catch (java.io.IOException)
				{
					// A short read stops the loop; surfaces already read are still returned.
					System.Console.Out.WriteLine("\n Reached end of file before reading required bytes for surface " + (i + 1));
					break;
				}
				returnSet.add(new EntityStringWrapper(surfaceData));
			}
		}
		catch (System.Exception e)
		{
			throw new ACISException(e);
		}
		finally
		{
			// The stream is closed and the temporary file deleted on both success and failure.
			if (fis != null)
			{
				fis.close();
				fis = null;
			}
			
            if (uniqueACISFilenameWithPath != null)
            {
                FileInfo file = new FileInfo(uniqueACISFilenameWithPath);
                if (file.Exists)
                {
                    file.Delete();
                }
                uniqueACISFilenameWithPath = null;
            }
		}
		
		return returnSet;
	}
	
	/// <summary>
	/// Creates a body from the entity string wrapper.
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	public override ISolidBody getBodyWithLoggingOff(TopologyContext part, IEntityStringWrapper wrapper)
	{
		// Returns null when the wrapper holds no data or the kernel returns handle 0. The cast of
		// part to ACISPartAdapter runs after the kernel call, so a non-ACIS part throws only after
		// the body has been built.
		byte[] wrappedData = wrapper.getSABDataAsUbyte();
		if (wrappedData != null)
		{
			int handle= 0;
			
			System.Array wrappedDataArray = wrappedData;
			handle = getAcisContext().getBodyFromMemoryWithNOP(ref wrappedDataArray);
			
			ACISPartAdapter acisPart = (ACISPartAdapter) part;
			if (handle != 0)
			{
				return ACISBodyAdapter.newInstance(acisPart, handle, false);
			}
			else
			{
				return null;
			}
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Wrap the given solid body in a byte array.
	/// </summary>
	public override IEntityStringWrapper createWrapperForSolidbody(ISolidBody body, int units)
	{
        // The body is placed in a new entity list so it can be saved to a temporary .sab file in
        // the given units. That file is read back into the wrapper's bytes.
        int tempHandle = getAcisContext().newEntityList();
        getAcisContext().listAdd(tempHandle, body.GetHashCode());
		
		com.ms.com.IStream dataBuffer = null;
		String uniqueACISFilenameWithPath = null;
		
		uniqueACISFilenameWithPath = OSAdapter.getSingleton().getTempFileName(null, "DP", ".sab");
		
		bool isText = false;
		
		EntityStringWrapper returnObject = null;
		
		
		try
		{
            getAcisContext().listSaveToFile(tempHandle, 0, uniqueACISFilenameWithPath, 0, false, false, true, units, null);
			sbyte[] saveACISData = FileHelper.fileToByteArray(uniqueACISFilenameWithPath);
			returnObject = new EntityStringWrapper(saveACISData);
		}
		catch (System.Exception e)
		{
			// Exceptions are printed, not thrown, so the method returns null on failure.
			System.Console.Out.WriteLine("###Got exception at ACISHelper::createWrapperForSolidbody (): " + e);
		}
		finally
		{

			// The temporary file is deleted whether or not the save succeeded.
			if (uniqueACISFilenameWithPath != null)
			{
				FileInfo file = new FileInfo(uniqueACISFilenameWithPath);
				if (file.Exists)
				{
					file.Delete();
				}
			  uniqueACISFilenameWithPath = null;
			}
		}
		
		return returnObject;
	}
	
	/// <summary>
	/// Gets normals for all the vertices of the entity topology specified.
	/// Allocates the point and vector arrays.
	/// Returns count of the number of vertices and allocates the points and vectors arrays
	/// 0x01 for boundaries
	/// 0x02 for connect surfs
	/// 0x04 for free edge
	/// </summary>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	public override int getNormalsAtVertices(ITopologyObject topologyObject, int options, PointXYZ[][] ppPoints, VectorXYZ[][] ppVectors)
	{
		// The handle comes from a SolidBody or a Face; any other object leaves it at 0, which is
		// passed to the kernel as is.
		try
		{
		    int handle = 0;

		    if (topologyObject is SolidBody)
		    {
		        SolidBody body = (SolidBody) topologyObject;
		           handle = body.GetHashCode();
		    }
		    else if (topologyObject is Face)
		    {
		        Face face = (Face) topologyObject;
		        handle = face.GetHashCode();
		    }

            int size1 = 0;
		    System.Array points = new double[size1];
		    System.Array normalists = new double[size1];

		    // The kernel returns vertex positions and normals as flat triples. For example,
		    // vertexCount 2 gives 6 doubles in each array, and vertex i reads indices 3i to 3i+2.
		    int vertexCount = getAcisContext().getNormalsAtVertices(handle, options, ref points, ref normalists);
		    if (vertexCount > 0)
		    {
                size1 = 3 * vertexCount;
                double[] pointValues = new double[size1];
                size1 = 3 * vertexCount;
                double[] normalValues = new double[size1];

                // Results go into slot 0 of the caller's jagged arrays and are allocated only when
                // at least one vertex is returned; otherwise those slots are left untouched.
                ppPoints[0] = new PointXYZ[vertexCount];
                ppVectors[0] = new VectorXYZ[vertexCount];

		        pointValues = (double[])points;
		        normalValues = (double[])normalists;
		        for (int i = 0; i < vertexCount; i++)
		        {
		            ppPoints[0][i] = new PointXYZ(pointValues[3 * i], pointValues[3 * i + 1], pointValues[3 * i + 2]);

		            ppVectors[0][i] = new VectorXYZ(normalValues[3 * i], normalValues[3 * i + 1], normalValues[3 * i + 2]);
		        }
		    }

		    return vertexCount;
		}
		catch (System.Exception e)
		{
		    throw new ACISException(e);
		}
	}
	
	public override double getTolerance()
	{
	    return getAcisContext().getTolerance();
	}
	
	/// <summary>
	/// Starts from 0 and sets bit 0x01 for text, 0x04 for stitch, 0x10 for heal, and 0x20 for
	/// tolerant. For example, isText and heal true with the others false gives 0x11, which is 17.
	/// </summary>
	private int setImportOptions(bool isText, bool stitchSurfacesOnImport, bool healOnImport, bool makeTolerantOnImport)
	{
	    int options = 0;
	    if (isText)
	    {
	        options |= 0X01;
	    }
	    else
	    {
	        options &= ~(0X01);
	    }
	    if (stitchSurfacesOnImport)
	    {
	        options |= 0X04;
	    }
	    else
	    {
	        options &= ~(0X04);
	    }
	    if (healOnImport)
	    {
	        options |= 0x10;
	    }
	    else
	    {
	        options &= ~(0X10);
	    }
	    if (makeTolerantOnImport)
	    {
	        options |= 0X20;
	    }
	    else
	    {
	        options &= ~(0X20);
	    }

	    int mattOptions = options;
        return mattOptions;
    }

    /// <summary>
    /// The context is fetched from the ACISPackage singleton on every call rather than cached in a
    /// field.
    /// </summary>
    private static ACISUTILSLib.IACISContext getAcisContext()
	{
	    return ACISPackage.getSingleton().getContext();
	}

    private static EdgeFactory getEdgeFactory()
	{
	    return EdgeFactory.getSingleton();
	}
        /// <summary>
        /// The body is empty; calling it runs the static constructor if it has not run yet.
        /// </summary>
        public static void forceClassInitialization()
        {
        }
		
	}
}
