/*
 * Builds solid bodies in the ACIS geometry kernel on behalf of the topology layer. Most public
 * methods follow one path: cast the transaction's context to an ACISPartAdapter, pass plain
 * numbers, arrays and GetHashCode values to a COM context call, then wrap the returned integer
 * handle in an ACISBodyAdapter. Sweeps first get a kernel options handle from newSweepOptions,
 * configure it through optionsSet calls, and always release it in a finally block. Loop and curve
 * id maps are flattened by packageLoopIdInformation into two parallel arrays. The static
 * constructor registers the single instance with SolidBodyFactory, and forceClassInitialization
 * exists only to trigger that.
 */
using System;

namespace com.renvonix.acis {
    using com.ms.vjsharp.cor;
    using ACISUTILSLib;
    using com.renvonix.acis;
    using com.renvonix.design;
    using com.renvonix.design.server;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.net;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.fenvovio.jgl;

    /// <summary>
    /// Kernel-backed solid body factory. It has a private constructor, so the only instance is the
    /// one the static constructor creates and registers. Failures inside most methods are rethrown
    /// wrapped in ACISException.
    /// </summary>
    public sealed class ACISSolidBodyFactory : SolidBodyFactory {
        /// <summary>
        /// Shared edge factory that turns a plane and a 2D figure into a kernel curve list for the
        /// planar-body builders.
        /// </summary>
        private EdgeFactory edgeFactory;
        /// <summary>
        /// The extrudeAlongVectorToNext method passes the literals 0 and 2 to optionsSetBoolType,
        /// which equal this constant and SUBTRACT_SWEEP_BOOL_TYPE.
        /// </summary>
        private const int UNITE_SWEEP_BOOL_TYPE = 0;
        private const int INTERSECT_SWEEP_BOOL_TYPE = 1;
        private const int SUBTRACT_SWEEP_BOOL_TYPE = 2;
        private const int LIMIT_SWEEP_BOOL_TYPE = 3;
        private const int KEEP_BOTH_SWEEP_BOOL_TYPE = 4;
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static ACISSolidBodyFactory()
        {
            // Hands the new instance to the base class, so later SolidBodyFactory lookups reach
            // this kernel implementation. A C# static constructor runs once, before the first use
            // of the type.
            com.renvonix.topology.server.SolidBodyFactory.initializeClass(new ACISSolidBodyFactory());
        }

        private ACISSolidBodyFactory() {
            // Caches the edge factory singleton once; every figure-to-curve conversion in this
            // class goes through it.
            this.edgeFactory = EdgeFactory.getSingleton();
        }
        /// <summary>
        /// Returns null, not an exception, when the part says the handle is not a body entity. That
        /// lets callers probe arbitrary entity handles.
        /// </summary>
        public override SolidBody wrapBodyHandle(java.lang.Integer bodyHandle, TopologyContext topologyContext, bool addToContext) {
            ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)topologyContext;
            IACISPart acisPart = topologyContextAdapter.getPart();
            SolidBody solidBody;
            // Only this check decides the result; the handle is unboxed from the java.lang.Integer
            // for both the check and the wrap.
            if (acisPart.entityIsBody(bodyHandle.intValue())) {
                solidBody = ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle.intValue(), addToContext);
            } else {
                solidBody = null;
            }
            return solidBody;
        }

        /// <summary>
        /// Convenience overload. It has no explicit context, so the context comes from the
        /// transaction, and it never creates time stamps.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody newPlanarBodyByFigures(TopologyTransaction transaction, PlaneXYZ plane, Sequence figures) {
            return this.newPlanarBodyByFigures(transaction, null, plane, figures, false);
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody newPlanarBodyByFigures(TopologyTransaction transaction, TopologyContext topologyContext, PlaneXYZ plane, Sequence figures, bool createTimeStamps) {
            try {
                int figuresCount = figures.size();
                // Sized for every figure, but only the first y slots are filled, and y is the
                // count passed to the kernel. Skipped figures leave trailing zeros that the kernel
                // is told not to read.
                int[] asmSeqPointers = new int[figuresCount];
                int y = 0;
                ACISPartAdapter topologyContextAdapter = null;
                if (transaction != null) {
                    topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                } else {
                    topologyContextAdapter = (ACISPartAdapter)topologyContext;
                }

                ForwardIterator figuresIterator = figures.start();

                while (!figuresIterator.atEnd()) {
                    FigureUV figure = (FigureUV)figuresIterator.nextElement();
                    ExtentUV figureBounds = figure.getExtents();
                    // The figure's size is the length of its bounding-box diagonal. For extents
                    // (0,0) to (3,4) this gives 5.
                    double boundingDim2D = figureBounds.upper.distance(figureBounds.lower);
                    // Skips figures whose diagonal is NaN, infinite or below 1e-6. A box from
                    // (0,0) to (1e-7,0) is dropped, while the 5-unit box above is kept.
                    if (!java.lang.Double.isNaN(boundingDim2D) && !java.lang.Double.isInfinite(boundingDim2D) && !(boundingDim2D < 1E-06D)) {
                        // The edge factory builds the curve collection in the transaction. The
                        // kernel then receives the list's GetHashCode value as the handle of its
                        // curve sequence.
                        ACISEntityListAdapter curveList = (ACISEntityListAdapter)this.edgeFactory.newCollection(transaction, plane, figure);
                        asmSeqPointers[y] = curveList.GetHashCode();
                        ++y;
                    }
                }

                // If every figure was degenerate, or the sequence was empty, no kernel call is
                // made and null is returned.
                if (y == 0) {
                    return null;
                } else {
                    System.Array asmSeqPointersRef = asmSeqPointers;
                    IACISPart acisPart = null;
                    acisPart = topologyContextAdapter.getPart();
                    // When no transaction is given, unRegister is true. The kernel then builds a
                    // detached body, and the adapter is created with addToContext false, which is
                    // the negation of the same flag.
                    bool unRegister = transaction != null ? false : true;
                    int bodyHandle = getAcisContext().makePlanarBody((ACISPart)acisPart, ref asmSeqPointersRef, y, unRegister, createTimeStamps);
                    return ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle, !unRegister);
                }
            } catch (System.Exception e) {
                // Any failure, including a failed cast of the context to ACISPartAdapter, is
                // rethrown as an ACISException.
                throw new ACISException(e);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody newThinWallPlanarBodyByFigures(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, double outsideOffset, double insideOffset, bool bothSides, int gapType) {
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                ACISEntityListAdapter curveList = (ACISEntityListAdapter)this.edgeFactory.newCollection(transaction, plane, figure);
                // The wire handle from makeEdgesWire is the input the thin-wall call below
                // consumes, so this call must come first.
                int wire = getAcisContext().makeEdgesWire(curveList.GetHashCode(), false);
                return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().makeThinWallPlanarBody((ACISPart)topologyContextAdapter.getPart(), wire, outsideOffset, insideOffset, plane.normal.x, plane.normal.y, plane.normal.z, gapType));
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }
        /// <summary>
        /// Flattens a map from integer loop ids to sets of curve id strings into two COM arrays.
        /// For {7: {"a","b"}, 9: {"c"}} it gives loop control [7,2,9,1] and curve ids
        /// ["a","b","c"], in enumeration order. A null map gives null, which callers turn into null
        /// array arguments.
        /// </summary>
        private Pair packageLoopIdInformation(HashMap loopIdMap) {
            if (loopIdMap == null) {
                return null;
            } else {
                int numLoopdIds = 0;
                java.util.Enumeration enumeration = loopIdMap.keys();

                // First pass: counts the curve ids across all loops so the string array can be
                // sized exactly.
                while (enumeration.hasMoreElements()) {
                    java.lang.Integer loopId = (java.lang.Integer)enumeration.nextElement();
                    HashSet curveList = (HashSet)loopIdMap.get(loopId);
                    numLoopdIds += curveList.size();
                }

                // Two ints per loop: the loop id, then how many consecutive entries of
                // curveIdArray belong to it.
                int[] loopControlArray = new int[loopIdMap.size() * 2];
                string[] curveIdArray = new string[numLoopdIds];
                // Second pass: each loop's id and count are written in the same iteration as its
                // curve ids. This keeps the two arrays aligned whatever order the keys come in.
                enumeration = loopIdMap.keys();
                int cursor = 0;
                int curveCursor = 0;

                while (enumeration.hasMoreElements()) {
                    java.lang.Integer loopId = (java.lang.Integer)enumeration.nextElement();
                    HashSet curveList = (HashSet)loopIdMap.get(loopId);
                    loopControlArray[cursor * 2] = loopId.intValue();
                    loopControlArray[cursor * 2 + 1] = curveList.size();
                    ++cursor;

                    // curveCursor keeps running across loops, so each loop's ids follow the
                    // previous loop's ids without gaps.
                    for (java.util.Enumeration curveListEnum = curveList.elements(); curveListEnum.hasMoreElements(); ++curveCursor) {
                        curveIdArray[curveCursor] = (string)curveListEnum.nextElement();
                    }
                }

                com.ms.com.SafeArray loopControlSafeArray = null;
                // The first constructor argument is the element type code, chosen to match the int
                // array loaded next. The length equals loopControlArray's length.
                loopControlSafeArray = new com.ms.com.SafeArray(3, loopIdMap.size() * 2);
                loopControlSafeArray.fromIntArray(loopControlArray);
                com.ms.com.SafeArray curveIdSafeArray = null;
                // The element type code here matches the string array loaded next.
                curveIdSafeArray = new com.ms.com.SafeArray(8, numLoopdIds);
                curveIdSafeArray.fromStringArray(curveIdArray);
                return new Pair(loopControlSafeArray, curveIdSafeArray);
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody extrudeAlongVector(TopologyTransaction transaction, SolidBody planarBody, VectorXYZ vector, AngleUV draftAngle, IRemote uptogeometry) {
            return this.extrudeAlongVector(transaction, planarBody, vector, draftAngle, uptogeometry, null, null);
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody extrudeAlongVector(TopologyTransaction transaction, SolidBody planarBody, VectorXYZ vector, AngleUV draftAngle, IRemote uptogeometry, TransformXYZ geometryPatternInstanceTransform, HashMap loopIdMap) {
            int options = getAcisContext().newSweepOptions();

            try {
                getAcisContext().optionsSetDraftAngle(options, draftAngle.getRadians());
                // Without an up-to target, only the draft angle is set and the sweep length comes
                // from the vector.
                if (uptogeometry != null) {
                    com.ms.com.SafeArray transformArray = null;
                    System.Array s = null;
                    // The transform array stays null when there is no pattern transform. The
                    // kernel then receives a null transform reference.
                    if (geometryPatternInstanceTransform != null) {
                        transformArray = ACISEntityAdapter.asSafeArray(geometryPatternInstanceTransform);
                        s = transformArray.toDoubleArray();
                    }

                    // The three type checks are independent ifs, not else-ifs. An object matching
                    // more than one gets every matching option call, in the order face, surface
                    // holder, design plane.
                    if (uptogeometry is IFace) {
                        // The object is cast to the concrete Face class, so an IFace that is not a
                        // Face fails here. The offset is always 0 in this method.
                        getAcisContext().optionsSetToFace(options, ((Face)uptogeometry).GetHashCode(), 0.0D, ref s);
                    }

                    if (uptogeometry is SurfaceHolder) {
                        SurfaceHolder surfaceHolder = (SurfaceHolder)uptogeometry;
                        object heldObject = surfaceHolder.getHeldObject();
                        if (heldObject is PlaneXYZ) {
                            PlaneXYZ planeXYZ = (PlaneXYZ)heldObject;
                            getAcisContext().optionsSetToPlane(options, planeXYZ.origin.x, planeXYZ.origin.y, planeXYZ.origin.z, planeXYZ.normal.x, planeXYZ.normal.y, planeXYZ.normal.z, 0.0D, ref s);
                        } else if (heldObject is com.renvonix.topology.server.Surface) {
                            getAcisContext().optionsSetToSurfaceEquation(options, ((com.renvonix.topology.server.Surface)heldObject).getHandle(), 0.0D, ref s);
                        }
                    }

                    if (uptogeometry is IDesignPlane) {
                        PlaneXYZ planeXYZ = ((IDesignPlane)uptogeometry).getPlane();
                        getAcisContext().optionsSetToPlane(options, planeXYZ.origin.x, planeXYZ.origin.y, planeXYZ.origin.z, planeXYZ.normal.x, planeXYZ.normal.y, planeXYZ.normal.z, 0.0D, ref s);
                    }
                }

                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                System.Array o = null;
                System.Array p = null;
                Pair loopIdInformation = null;
                // Loop ids are packaged after the options are configured and passed by reference
                // next to the sweep. The kernel receives both arrays as null when loopIdMap is
                // null.
                loopIdInformation = this.packageLoopIdInformation(loopIdMap);
                if (loopIdInformation != null) {
                    o = ((com.ms.com.SafeArray)loopIdInformation.first).toIntArray();
                    p = ((com.ms.com.SafeArray)loopIdInformation.second).toStringArray();
                }

                return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().sweepAlongVector((ACISPart)topologyContextAdapter.getPart(), planarBody.GetHashCode(), vector.x, vector.y, vector.z, options, ref o, ref p));
            } catch (System.Exception e) {
                throw new ACISException(e);
            } finally {
                try {
                    getAcisContext().removeSweepOptions(options);
                } catch (System.Exception e) {
                    throw new ACISException(e);
                }
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody extrudeAlongVectorV2(TopologyTransaction transaction, SolidBody planarBody, VectorXYZ vector, AngleUV draftAngle, Face uptoface, bool[] isReversed) {
            // The value reported in isReversed[0] when the vector is negated.
            bool reversedValue = true;
            int options = getAcisContext().newSweepOptions();

            try {
                getAcisContext().optionsSetDraftAngle(options, draftAngle.getRadians());
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                if (uptoface != null) {
                    System.Array surfaceEquationsArray = null;
                    getAcisContext().optionsSetToFace(options, uptoface.GetHashCode(), 0.0D, ref surfaceEquationsArray);
                    // The kernel decides the style only when the caller supplied an output slot.
                    // Without a face, or with a null isReversed, the vector is used as given and
                    // isReversed is left untouched.
                    if (isReversed != null) {
                        bool originalStyle = getAcisContext().getSweepV2Style((ACISPart)topologyContextAdapter.getPart(), planarBody.GetHashCode(), vector.x, vector.y, vector.z, options);
                        // If the kernel reports the non-original style, the sweep runs along the
                        // negated vector. For example (0,0,5) becomes (0,0,-5), and the caller
                        // sees isReversed[0] = true.
                        if (!originalStyle) {
                            vector = vector.negate();
                        }

                        isReversed[0] = !originalStyle ? reversedValue : false;
                    }
                }

                // No loop id information is passed by this variant, so both id arrays are null.
                System.Array idArrayRef1 = null;
                System.Array idArrayRef2 = null;
                return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().sweepAlongVector((ACISPart)topologyContextAdapter.getPart(), planarBody.GetHashCode(), vector.x, vector.y, vector.z, options, ref idArrayRef1, ref idArrayRef2));
            } catch (System.Exception e) {
                throw new ACISException(e);
            } finally {
                try {
                    getAcisContext().removeSweepOptions(options);
                } catch (System.Exception e) {
                    throw new ACISException(e);
                }
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody extrudeAlongVectorToNext(TopologyTransaction transaction, SolidBody planarBody, VectorXYZ vector, AngleUV draftAngle, SolidBody toNextBody, BooleanOperator boolOperator, HashMap loopIdMap) {
            int options = getAcisContext().newSweepOptions();

            try {
                getAcisContext().optionsSetDraftAngle(options, draftAngle.getRadians());
                // Operation code 0 maps to bool type 0. Every other operation code falls back to
                // bool type 2, so intersect or limit operators are not passed through distinctly.
                if (boolOperator.operationCode == 0) {
                    getAcisContext().optionsSetBoolType(options, 0);
                } else {
                    getAcisContext().optionsSetBoolType(options, 2);
                }

                // The target body is identified to the kernel by its GetHashCode value.
                getAcisContext().optionsSetSweepToBody(options, toNextBody.GetHashCode());
                System.Array nloopIdArray = null;
                System.Array ncurveIdArray = null;
                Pair loopIdInformation = null;
                loopIdInformation = this.packageLoopIdInformation(loopIdMap);
                if (loopIdInformation != null) {
                    nloopIdArray = ((com.ms.com.SafeArray)loopIdInformation.first).toIntArray();
                    ncurveIdArray = ((com.ms.com.SafeArray)loopIdInformation.second).toStringArray();
                }

                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().sweepAlongVector((ACISPart)topologyContextAdapter.getPart(), planarBody.GetHashCode(), vector.x, vector.y, vector.z, options, ref nloopIdArray, ref ncurveIdArray));
            } catch (System.Exception e) {
                throw new ACISException(e);
            } finally {
                try {
                    getAcisContext().removeSweepOptions(options);
                } catch (System.Exception e) {
                    throw new ACISException(e);
                }
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody loftProfilesWithTakeOff(TopologyTransaction transaction, TopologyContainer targetProfiles, TopologyContainer targetGuides, Sequence takeOffFactors, Sequence takeOffVectors, Sequence takeOffAngles, int intGuideCurveType, int lngSkinOptions) {
            try {
                int takeOffCount = takeOffFactors.size();
                int numTargetProfiles = targetProfiles.countContents();
                double[] takeOffFactorArray = new double[takeOffCount];
                double[] takeOffAngleArray = new double[takeOffCount];
                // Three doubles per take-off vector (x, y, z). With 2 take-offs this holds 6
                // values and the factor and angle arrays hold 2 each.
                double[] takeOffVectorArray = new double[takeOffCount * 3];
                ForwardIterator iterTakeOffVector = takeOffVectors.start();
                ForwardIterator iterTakeOffFactor = takeOffFactors.start();
                ForwardIterator iterTakeOffAngle = takeOffAngles.start();

                int index;
                // The loop ends when the vector iterator runs out. The factor and angle sequences
                // need at least as many elements, and the factor count must not be smaller than
                // the vector count, or the arrays overflow.
                for (index = 0; iterTakeOffVector.hasMoreElements(); ++index) {
                    VectorXYZ takeOffVector = (VectorXYZ)iterTakeOffVector.nextElement();
                    double takeOffFactor = ((java.lang.Double)iterTakeOffFactor.nextElement()).doubleValue();
                    double takeOffAngle = ((java.lang.Double)iterTakeOffAngle.nextElement()).doubleValue();
                    takeOffVectorArray[index * 3] = takeOffVector.x;
                    takeOffVectorArray[index * 3 + 1] = takeOffVector.y;
                    takeOffVectorArray[index * 3 + 2] = takeOffVector.z;
                    takeOffFactorArray[index] = takeOffFactor;
                    takeOffAngleArray[index] = takeOffAngle;
                }

                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                System.Array takeOffFactorsRef = takeOffFactorArray;
                System.Array takeOffVectorsRef = takeOffVectorArray;
                System.Array takeOffAnglesRef = takeOffAngleArray;
                // The vector, factor and angle arrays go by reference. The guide count and guide
                // container handle come straight from targetGuides.
                int bodyHandle = getAcisContext().advancedLoft((ACISPart)topologyContextAdapter.getPart(), targetProfiles.GetHashCode(), ref takeOffVectorsRef, ref takeOffFactorsRef, ref takeOffAnglesRef, lngSkinOptions, intGuideCurveType, targetGuides.countContents(), targetGuides.GetHashCode());
                return ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle);
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody makeHelix(TopologyTransaction transaction, PointXYZ axisPoint, VectorXYZ axisVector, bool handedness, bool reversed, int inputType, double height, double revolutions, int pitchType, double startPitch, double endPitch, double pitchRatio, double taperAngle, int startConditionType, double startTransitionAngle, double startFlatAngle, int endConditionType, double endTransitionAngle, double endFlatAngle, ISolidBody planarBody, bool parallelOrientation, HashMap loopIdMap) {
            try {
                System.Array loopIdArray = null;
                System.Array curveIdArray = null;
                Pair loopIdInformation = null;
                // A null map yields null arrays, the same convention used by the sweeps.
                loopIdInformation = this.packageLoopIdInformation(loopIdMap);
                if (loopIdInformation != null) {
                    loopIdArray = ((com.ms.com.SafeArray)loopIdInformation.first).toIntArray();
                    curveIdArray = ((com.ms.com.SafeArray)loopIdInformation.second).toStringArray();
                }

                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                int bodyHandle = getAcisContext().makeHelicalBody((ACISPart)topologyContextAdapter.getPart(), axisPoint.x, axisPoint.y, axisPoint.z, axisVector.x, axisVector.y, axisVector.z, handedness, reversed, inputType, height, revolutions, pitchType, startPitch, endPitch, pitchRatio, taperAngle, startConditionType, startTransitionAngle, startFlatAngle, endConditionType, endTransitionAngle, endFlatAngle, planarBody.GetHashCode(), parallelOrientation, ref loopIdArray, ref curveIdArray);
                return ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle);
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody makeBodyCopiesAndCombine(TopologyTransaction transaction, int hToolEntityList, int[] bodyTransformMapping, Sequence transforms, string[] guidStringArray, int options) {
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                // The transform sequence is turned into a flat double buffer through
                // ACISEntityAdapter.asSafeArray.
                com.ms.com.SafeArray tmpSA = ACISEntityAdapter.asSafeArray(transforms);
                System.Array pTransformBuf = tmpSA.toDoubleArray();
                // This is the number of doubles, not of transforms: 12 values per transform, so 3
                // transforms give 36.
                int numTransforms = transforms.size() * 12;
                System.Array bodyTransformMappingRef = bodyTransformMapping;
                System.Array guidArrayRef = guidStringArray;
                int hNewBody = getAcisContext().makeBodyCopiesAndCombine((ACISPart)topologyContextAdapter.getPart(), hToolEntityList, ref bodyTransformMappingRef, ref pTransformBuf, ref guidArrayRef, numTransforms, options);
                return ACISBodyAdapter.newInstance(topologyContextAdapter, hNewBody);
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody makeSolidPrimitive(TopologyTransaction transaction, FigureXYZ figure) {
            try {
                if (figure is ExtrudedFigureXYZ) {
                    ExtrudedFigureXYZ solidPrimitiveFigure = (ExtrudedFigureXYZ)figure;
                    // With normal (0,0,1) and height 5, the extrusion vector is (0,0,5). A
                    // negative height reverses it.
                    VectorXYZ extrudeVector = solidPrimitiveFigure.getBasePlane().normal.scale(solidPrimitiveFigure.getHeight());
                    Sequence nVectorFences = new Array();
                    nVectorFences.add(solidPrimitiveFigure.getBaseFigure());
                    // The figure-sequence overload uses the transaction's context, and returns
                    // null if the base figure is degenerate.
                    SolidBody planarSolid = this.newPlanarBodyByFigures(transaction, solidPrimitiveFigure.getBasePlane(), nVectorFences);
                    if (planarSolid != null) {
                        // Straight extrusion with zero draft and no up-to target.
                        return this.extrudeAlongVector(transaction, planarSolid, extrudeVector, AngleUV.ZERO, null);
                    } else {
                        return null;
                    }
                } else {
                    // This localized error is thrown inside the try, so the catch below wraps it
                    // again in a new ACISException.
                    throw new ACISException(System.String.Concat(LString.getLocalizedString("SERVER_UNKNOWN_SOLID_PRIMITIVE"), figure.GetType()), false);
                }
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody makeSolidCube(TopologyTransaction transaction, PointXYZ upperCorner, PointXYZ lowerCorner) {
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().makeCuboid(upperCorner.x, upperCorner.y, upperCorner.z, lowerCorner.x, lowerCorner.y, lowerCorner.z));
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody sweepAroundAxis(TopologyTransaction transaction, SolidBody planarBody, PointXYZ root, VectorXYZ axis, AngleUV sweepAngle, HashMap loopIdMap) {
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                System.Array nloopIdArray = null;
                System.Array ncurveIdArray = null;
                Pair loopIdInformation = null;
                loopIdInformation = this.packageLoopIdInformation(loopIdMap);
                if (loopIdInformation != null) {
                    nloopIdArray = ((com.ms.com.SafeArray)loopIdInformation.first).toIntArray();
                    ncurveIdArray = ((com.ms.com.SafeArray)loopIdInformation.second).toStringArray();
                }

                return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().sweepAroundAxis((ACISPart)topologyContextAdapter.getPart(), planarBody.GetHashCode(), root.x, root.y, root.z, axis.x, axis.y, axis.z, sweepAngle.getRadians(), ref nloopIdArray, ref ncurveIdArray));
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody sweepAlongPath(TopologyTransaction transaction, SolidBody planarBody, ITopologyObject path, AngleUV draftAngle, bool isRigid, double toGeometryOffset, TransformXYZ toGeometryTransform, IRemote toGeometryObject, TransformXYZ geometryPatternInstanceTransform, HashMap loopIdMap) {
            int options = getAcisContext().newSweepOptions();

            try {
                getAcisContext().optionsSetDraftAngle(options, draftAngle.getRadians());
                getAcisContext().optionsSetRigid(options, isRigid);
                if (toGeometryObject != null) {
                    TransformXYZ finalTransform;
                    // With a pattern instance transform, the target transform is composed as
                    // pattern.multiply(toGeometryTransform). Otherwise the target transform is
                    // used alone.
                    if (geometryPatternInstanceTransform != null) {
                        finalTransform = geometryPatternInstanceTransform.multiply(toGeometryTransform);
                    } else {
                        finalTransform = toGeometryTransform;
                    }

                    // Unlike extrudeAlongVector, a transform array is always built here once a
                    // target object exists.
                    com.ms.com.SafeArray transformArray = ACISEntityAdapter.asSafeArray(finalTransform);
                    System.Array doubleArray = transformArray.toDoubleArray();
                    // The same independent-if dispatch as extrudeAlongVector, but every target
                    // call receives the caller's offset instead of 0.
                    if (toGeometryObject is IFace) {
                        getAcisContext().optionsSetToFace(options, ((Face)toGeometryObject).GetHashCode(), toGeometryOffset, ref doubleArray);
                    }

                    if (toGeometryObject is SurfaceHolder) {
                        SurfaceHolder surfaceHolder = (SurfaceHolder)toGeometryObject;
                        object heldObject = surfaceHolder.getHeldObject();
                        if (heldObject is PlaneXYZ) {
                            PlaneXYZ planeXYZ = (PlaneXYZ)heldObject;
                            getAcisContext().optionsSetToPlane(options, planeXYZ.origin.x, planeXYZ.origin.y, planeXYZ.origin.z, planeXYZ.normal.x, planeXYZ.normal.y, planeXYZ.normal.z, toGeometryOffset, ref doubleArray);
                        } else if (heldObject is com.renvonix.topology.server.Surface) {
                            getAcisContext().optionsSetToSurfaceEquation(options, ((com.renvonix.topology.server.Surface)heldObject).getHandle(), toGeometryOffset, ref doubleArray);
                        }
                    }

                    if (toGeometryObject is IDesignPlane) {
                        PlaneXYZ designPlane = ((IDesignPlane)toGeometryObject).getPlane();
                        getAcisContext().optionsSetToPlane(options, designPlane.origin.x, designPlane.origin.y, designPlane.origin.z, designPlane.normal.x, designPlane.normal.y, designPlane.normal.z, toGeometryOffset, ref doubleArray);
                    }
                }

                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                System.Array nloopIdArray = null;
                System.Array ncurveIdArray = null;
                Pair loopIdInformation = null;
                loopIdInformation = this.packageLoopIdInformation(loopIdMap);
                if (loopIdInformation != null) {
                    nloopIdArray = ((com.ms.com.SafeArray)loopIdInformation.first).toIntArray();
                    ncurveIdArray = ((com.ms.com.SafeArray)loopIdInformation.second).toStringArray();
                }

                // The path object is passed to the kernel by its GetHashCode value, like the
                // profile body.
                return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().sweepAlongPath((ACISPart)topologyContextAdapter.getPart(), planarBody.GetHashCode(), path.GetHashCode(), options, ref nloopIdArray, ref ncurveIdArray));
            } catch (System.Exception e) {
                throw new ACISException(e);
            } finally {
                try {
                    getAcisContext().removeSweepOptions(options);
                } catch (System.Exception e) {
                    throw new ACISException(e);
                }
            }
        }
        /// <summary>
        /// Asks the part whether toolBody intersects blankBody. When the kernel writes a non-zero
        /// value back, blankBody itself is returned, not a new body. Any exception is caught here
        /// and the result is null.
        /// </summary>
        public override SolidBody intersectBodies(TopologyContext topologyContext, ISolidBody toolBody, ISolidBody blankBody) {
            ISolidBody resultBody = null;
            try {
                ACISPartAdapter topologyContextAdapter = null;
                topologyContextAdapter = (ACISPartAdapter)topologyContext;
                // A one-element array seeded with the blank body's handle, whose first slot is
                // passed by reference for the kernel to overwrite.
                int[] handles = new int[1];
                handles[0] = ((ACISBodyAdapter)blankBody).GetHashCode();
                int[] handleArray = handles;
                topologyContextAdapter.getPart().getIntersectionBody(((ACISBodyAdapter)toolBody).GetHashCode(), ref handleArray[0]);
                // Zero written back means no intersection result, so null is returned.
                if (handleArray[0] != 0) {
                    resultBody = blankBody;
                }
            } catch (System.Exception) {
            }

            return (SolidBody)resultBody;
        }
        /// <summary>
        /// Unites the bodies in bodyContainer, each placed by the matching transform. There is no
        /// try/catch here, so kernel failures propagate unwrapped.
        /// </summary>
        public override SolidBody uniteBodies(TopologyTransaction transaction, TopologyContainer bodyContainer, Sequence btransforms) {
            int transformCount = btransforms.size();
            // Twelve doubles per transform. Two transforms fill 24 slots, and the second starts at
            // index 12.
            double[] transformVectors = new double[transformCount * 12];
            int arrayIndex = 0;
            ForwardIterator iterator = btransforms.start();

            while (!iterator.atEnd()) {
                TransformXYZ transform = (TransformXYZ)iterator.get();
                // Writes the matrix row by row: m00, m01, m02 through m30, m31, m32, which is 4
                // rows of 3 columns.
                transformVectors[arrayIndex + 0] = transform.m00;
                transformVectors[arrayIndex + 1] = transform.m01;
                transformVectors[arrayIndex + 2] = transform.m02;
                transformVectors[arrayIndex + 3] = transform.m10;
                transformVectors[arrayIndex + 4] = transform.m11;
                transformVectors[arrayIndex + 5] = transform.m12;
                transformVectors[arrayIndex + 6] = transform.m20;
                transformVectors[arrayIndex + 7] = transform.m21;
                transformVectors[arrayIndex + 8] = transform.m22;
                transformVectors[arrayIndex + 9] = transform.m30;
                transformVectors[arrayIndex + 10] = transform.m31;
                transformVectors[arrayIndex + 11] = transform.m32;
                arrayIndex += 12;
                // This loop uses get and advance with atEnd, unlike the nextElement loops
                // elsewhere. Advancing is required or the loop never ends.
                iterator.advance();
            }

            System.Array transformVectorsRef = transformVectors;
            ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
            // The part is not passed; only the container handle and the flat transform array are.
            return ACISBodyAdapter.newInstance(topologyContextAdapter, getAcisContext().uniteBodies(bodyContainer.GetHashCode(), ref transformVectorsRef));
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody createTab(TopologyTransaction transaction, SolidBody planarBody, VectorXYZ vector, AngleUV draftAngle, IRemote uptogeometry) {
            int bodyHandle;
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                IACISPart part = topologyContextAdapter.getPart();
                bodyHandle = getSheetMetalContext().createTabToolBody((ACISPart)part, planarBody.GetHashCode(), vector.x, vector.y, vector.z);
                if (bodyHandle > 0) {
                    return ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle);
                } else {
                    return null;
                }
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody createDimple(TopologyTransaction transaction, ISolidBody baseBody, ISolidBody planarBody, IFace sketchLayerFace, double sheetThickness, double depth, double draftAngle, bool sketchAlignment, bool cutoutMaterial, bool includeRounding, double dieRadius, double punchRadius, bool roundProfileCorners, double profileCornerRadius, ISpecialBooleanContext[] booleanContext) {
            int bodyHandle;
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                IACISPart part = topologyContextAdapter.getPart();
                // Alignment code 1 is used when aligned to the sketch and 2 otherwise.
                int alignOption = 1;
                if (!sketchAlignment) {
                    alignOption = 2;
                }

                // A null sketch face is sent as handle 0.
                int sketchFaceHandle = 0;
                if (sketchLayerFace != null) {
                    sketchFaceHandle = sketchLayerFace.GetHashCode();
                }

                java.lang.System.@out.println("Dimple Sketch face = " + sketchLayerFace);
                SpecialBooleanContext nBooleanConext = null;
                bodyHandle = getSheetMetalContext().createDimpleOrDrawnCutoutToolBody((ACISPart)part, baseBody.GetHashCode(), sketchFaceHandle, planarBody.GetHashCode(), sheetThickness, depth, draftAngle, alignOption, cutoutMaterial, includeRounding, dieRadius, punchRadius, roundProfileCorners, profileCornerRadius, ref nBooleanConext);
                // The boolean context is stored even when the body handle is 0, so callers can get
                // a context with a null body.
                booleanContext[0] = nBooleanConext;
                if (bodyHandle != 0) {
                    return ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle);
                } else {
                    return null;
                }
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody createFlange(TopologyTransaction transaction, ISolidBody tabBody, IEdge edgeForFlange, ISolidBody sketchWireBody, double thickness, int legLengthType, double legLength, double bendRadius, double bendAngle, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, double kFactor, double unfoldLength, int bendReliefType, double bendReliefDepth, double bendReliefWidth, bool trimSideBends, ISpecialBooleanContext[] booleanContext) {
            int bodyHandle;
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                IACISPart part = topologyContextAdapter.getPart();
                SpecialBooleanContext nBooleanConext = null;
                bodyHandle = getSheetMetalContext().createFlangeToolBody((ACISPart)part, edgeForFlange.GetHashCode(), sketchWireBody.GetHashCode(), thickness, legLength, bendRadius, bendAngle, bendAlignmentType, reversed, matchTaper, useUnfoldLength, kFactor, unfoldLength, bendReliefType, bendReliefDepth, bendReliefWidth, trimSideBends, ref nBooleanConext);
                // Written before the handle check, so it is set whether or not a body is returned.
                booleanContext[0] = nBooleanConext;
                if (bodyHandle != 0) {
                    return ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle);
                } else {
                    return null;
                }
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody createClosedCorner(TopologyTransaction transaction, ISolidBody tabBody, IEdge SeamEdge, int nJointType) {
            int bodyHandle;
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                IACISPart part = topologyContextAdapter.getPart();
                SMACISCONTEXTSERVERLib.ISMACISContext smACISContext = getSheetMetalContext();
                bodyHandle = smACISContext.createCornerSeamToolBody((ACISPart)part, SeamEdge.GetHashCode(), nJointType);
                if (bodyHandle > 0) {
                    return ACISBodyAdapter.newInstance(topologyContextAdapter, bodyHandle);
                } else {
                    return null;
                }
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override SolidBody sheetThicken(TopologyTransaction transaction, SolidBody surfaceBody, double dThickness, bool bBothSides, bool bReverse) {
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                int newBodyHandle = getAcisContext().sheetThicken((ACISPart)topologyContextAdapter.getPart(), surfaceBody.GetHashCode(), dThickness, bBothSides, bReverse);
                if (newBodyHandle > 0) {
                    return ACISBodyAdapter.newInstance(topologyContextAdapter, newBodyHandle);
                } else {
                    return null;
                }
            } catch (System.Exception e) {
                throw new ACISException(e);
            }
        }
        /// <summary>
        /// Lofts a flange body between two profiles. It falls through to return null when the
        /// handle is not positive, and has no thrown-exception attribute unlike its neighbours.
        /// </summary>
        public override SolidBody getLoftedFlangeBody(TopologyTransaction transaction, ITopologyObject profile1, ITopologyObject profile2, double thickness, bool bReverse, double kFactor) {
            try {
                ACISPartAdapter topologyContextAdapter = (ACISPartAdapter)transaction.getContext();
                int nBodyHandle = getSheetMetalContext().createLoftedFlangeBody((ACISPart)topologyContextAdapter.getPart(), profile1.GetHashCode(), profile2.GetHashCode(), thickness, bReverse, kFactor);
                if (nBodyHandle > 0) {
                    return ACISBodyAdapter.newInstance(topologyContextAdapter, nBodyHandle);
                }
            } catch (System.Exception e) {
                throw new ACISException(e);
            }

            return null;
        }
        /// <summary>
        /// The kernel context is fetched from the package singleton on every call and not cached in
        /// a field.
        /// </summary>
        private static IACISContext getAcisContext() {
            return ACISPackage.getSingleton().getContext();
        }
        /// <summary>
        /// The sheet metal context comes from the same package singleton. Only the sheet metal
        /// methods use it.
        /// </summary>
        private static SMACISCONTEXTSERVERLib.ISMACISContext getSheetMetalContext() {
            return ACISPackage.getSingleton().getSheetMetalContext();
        }
        /// <summary>
        /// The empty body is intended. Calling any static member makes the runtime run the static
        /// constructor first, which registers the factory.
        /// </summary>
        public static void forceClassInitialization() {
        }
    }
}
