/*
 * Wraps one kernel entity handle, stored with its ACISPartAdapter, and answers topology-object
 * queries by forwarding them to the part's kernel object or to the shared context from
 * getAcisContext(). The results come back as edge, face, vertex, coedge, loop, shell, lump and
 * body adapters. Each instance method passes the stored part and handle to a public static
 * counterpart, so code that holds only a handle can run the same logic. The enumeration helpers
 * share one list protocol: allocate a kernel entity list, fill it, walk it with listInit and
 * listGetNext, then free it in finally. Other helpers pack geometry into flat double arrays,
 * rebuild curves from kernel definition arrays, run entity checks and split their report text, and
 * lay out full autograph strings through a tokenizer-driven recursive formatter.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Remoting;
 
namespace com.renvonix.acis
{
	/// <version> 	1.0
	/// </version>
	
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/topology/ITopologyObject;com/renvonix/acis/IACISEntityAdapter;")]
	public abstract partial class ACISEntityAdapter : com.renvonix.topology.ITopologyObject, com.renvonix.acis.IACISEntityAdapter
	{
		/// <summary>
		/// Target line width for formatted autographs. padString treats a label longer than this
		/// minus 5 (75 characters) as too long to pad. Otherwise it cuts the padded label to this
		/// minus 4 (76 characters) and then appends a space and the running number.
		/// </summary>
		private static int FORMATED_AUTOGRAPAH_WIDTH = 80;
		/// <summary>
		/// Eighty spaces appended before padString truncates to 76 characters; the length only has
		/// to reach 76 so that even an empty label gets to the cut point.
		/// </summary>
		private static string PADDING_STRING = new string(' ', 80);
		/// <summary>
		/// These four bracket tokens, together with a comma, are the delimiters given to the
		/// StringTokenizer in formatFullAutographString with returnDelims set. Each bracket and
		/// comma therefore comes back as its own token, and the recursive formatters compare tokens
		/// against these exact strings.
		/// </summary>
		private static string BEGIN_AUTOGRAPH_SET_TOKEN = "[";
		private static string END_AUTOGRAPH_SET_TOKEN = "]";
		private static string BEGIN_AUTOGRAPH_TOKEN = "(";
		private static string END_AUTOGRAPH_TOKEN = ")";
		/// <summary>
		/// Topology type codes that lead every autograph. formatAutographString reads the state and
		/// sub-state fields only for the face code 512 and skips the op-code field only for the
		/// vertex code 514, so the edge code 513 carries an op-code but no state.
		/// </summary>
		private const  int FACE_TOPOLOGY_TYPE = 512;
		private const  int EDGE_TOPOLOGY_TYPE = 513;
		private const  int VERTEX_TOPOLOGY_TYPE = 514;
		/// <summary>
		/// Op-code values named by getOpcodeString. Several are also used as plain integers in this
		/// class: OPCODE_DRAFT (12) sizes each packed transform, and OPCODE_SHELL (10) and
		/// OPCODE_BLEND_VERTEX (11) index its last two slots. OPCODE_DESIGN_BOOLEAN (17) and
		/// OPCODE_DRAFT through OPCODE_HELIX (12 to 16) set the layout of a type 3 figure, so
		/// renumbering an op-code also changes those layouts.
		/// </summary>
		private const  int OPCODE_UNDEFINED = 0;
		private const  int OPCODE_SPLIT_FACE = 1;
		private const  int OPCODE_MERGE_FACE = 2;
		private const  int OPCODE_SWEEP_ALONG_VECTOR = 3;
		private const  int OPCODE_SWEEP_ALONG_PATH = 4;
		private const  int OPCODE_SWEEP_AROUND_AXIS = 5;
		private const  int OPCODE_CHAMFER_EDGE = 6;
		private const  int OPCODE_FILLET_EDGE = 7;
		private const  int OPCODE_CHAMFER_VERTEX = 8;
		private const  int OPCODE_LOFT = 9;
		private const  int OPCODE_SHELL = 10;
		private const  int OPCODE_BLEND_VERTEX = 11;
		private const  int OPCODE_DRAFT = 12;
		private const  int OPCODE_REMOVE_FACES = 13;
		private const  int OPCODE_OFFSET_FACES = 14;
		private const  int OPCODE_MOVE_FACES = 15;
		private const  int OPCODE_HELIX = 16;
		private const  int OPCODE_DESIGN_BOOLEAN = 17;
		private const  int OPCODE_TRIMMODEL = 18;
		private const  int OPCODE_INSERT_SURFACE = 19;
		private const  int OPCODE_THICKEN_SURFACE = 20;
		/// <summary>
		/// Sheet-metal op-codes form a separate range that starts at 101; any value from 21 to 100,
		/// or above 106, prints as UNKNOWN.
		/// </summary>
		private const  int OPCODE_SM_TAB = 101;
		private const  int OPCODE_SM_FLANGE = 102;
		private const  int OPCODE_SM_DIMPLE = 103;
		private const  int OPCODE_SM_CORNERSEAM = 104;
		private const  int OPCODE_SM_UNBEND = 105;
		private const  int OPCODE_SM_REBEND = 106;
		/// <summary>
		/// Marker that introduces an entity handle in the kernel's check report. ENTID_OFFSET is
		/// its length, 5, and is added to the marker position so that the digit search in
		/// extractProblemDescription starts just past the word.
		/// </summary>
		private const  string entid_String = "entid";
		private static readonly int ENTID_OFFSET = ACISEntityAdapter.entid_String.Length;
		/// <summary>
		/// Second marker recognised by nextProblemStartIndex; a report section may begin with
		/// either this or entid, whichever comes first.
		/// </summary>
		private const  string warning_String = "Warning:";
		private static readonly int WARNING_OFFSET = ACISEntityAdapter.warning_String.Length;
		private const  string checked_String = "checked";
		/// <summary>
		/// Part that owns the entity; every instance query reaches the kernel through
		/// part.getPart() or through the part's sheet-metal context.
		/// </summary>
		private ACISPartAdapter part;
		/// <summary>
		/// Kernel handle of the wrapped entity. It also serves as the hash code and is the value
		/// Equals compares, so two adapters on the same handle are interchangeable in hashed and
		/// searched collections.
		/// </summary>
		private int entity;

		/// <summary> Method inherited from ITopologyObject</summary>
		public abstract bool belongsToSurface();

		/// <summary>
		/// Stores the part and handle as given, with no validation; a zero or stale handle is only
		/// noticed when a later kernel call fails and is rethrown as ACISRuntimeException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ACISEntityAdapter(ACISPartAdapter part, int entity)
		{
			this.part = part;
			this.entity = entity;
		}
		
		/// <summary> Method inherited from ITopologyObject</summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/IntegrityException;")]
		public virtual void checkIntegrity()
		{
		}
		
		/// <summary> Method inherited from ITopologyObject</summary>
		public virtual void check(int checkLevel, com.fenvovio.jgl.Sequence badTopologyObjects, com.renvonix.topology.CheckTopologyDescription checkTopologyDescription)
		{
			// Runs the static checkEntity on this entity and writes the results into the two
			// collector arguments instead of returning them. getPart() is used rather than the
			// field, so a subclass that overrides getPart changes which part is checked.
			checkEntity(getPart(), entity, checkLevel, badTopologyObjects, checkTopologyDescription);
		}
		
		/// <summary> Method inherited from ITopologyObject</summary>
		public virtual string getAutograph()
		{
			// Forwards to the static form, which asks the kernel for the autograph with op-code 0,
			// the same value as OPCODE_UNDEFINED, instead of a caller-chosen op-code.
			return getAutographForEntity(part, entity);
		}
		
		/// <summary> method to get autograph using given opcode irrespective of the Last Used Op-code
		/// </summary>
		public virtual string getAutographUsingSMOpcode(int nSMOpCode)
		{
			// Same as getAutograph except that nSMOpCode replaces the 0 sent to the kernel, for
			// example 102 (OPCODE_SM_FLANGE).
			return getAutographForEntityWithSMOpcode(part, entity, nSMOpCode);
		}
		
		/// <summary> Method inherited from ITopologyObject</summary>
		public virtual string getFullAutograph()
		{
			// Returns the kernel's full autograph string, the form that formatFullAutographString
			// lays out for display.
			return getFullAutographForEntity(part, entity);
		}
		
		/// <summary> Method inherited from ITopologyObject</summary>
		public virtual int getStateID()
		{
			// State ID as reported by the kernel; a failing kernel call surfaces as
			// ACISRuntimeException.
			return getStateIDForEntity(part, entity);
		}

		public virtual double getDistance(com.renvonix.geometry.TransformXYZ transform1, com.renvonix.topology.ITopologyObject entity2, com.renvonix.geometry.TransformXYZ transform2, com.renvonix.geometry.PointXYZ[] pos1, com.renvonix.geometry.PointXYZ[] pos2)
		{
			// Passes this adapter as the first entity to the static helper, so the instance and
			// static forms share one distance computation in the HelperXYZ singleton; pos1 and
			// pos2 are handed through unchanged.
			return getDistanceForEntity(this, transform1, entity2, transform2, pos1, pos2);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static double getDistanceForEntity(com.renvonix.topology.ITopologyObject entity1, com.renvonix.geometry.TransformXYZ transform1, com.renvonix.topology.ITopologyObject entity2, com.renvonix.geometry.TransformXYZ transform2, com.renvonix.geometry.PointXYZ[] pos1, com.renvonix.geometry.PointXYZ[] pos2)
		{
			return com.renvonix.topology.server.HelperXYZ.getSingleton().getDistance(entity1, transform1, entity2, transform2, pos1, pos2);
		}

		
		/// <summary>
		/// Returns the kernel's nearest-data array for the point on the entity closest to
		/// targetPoint, with the entity left untransformed. The distance and the u, v and parameter
		/// values the kernel writes are discarded; only the array placed in
		/// parameterNearestData_PTR is returned. A TopologyException gives null, and if the kernel
		/// leaves the out array null, the cast returns null as well.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static double[] getClosestParameterForEntity(int hEntity, com.renvonix.geometry.PointXYZ targetPoint)
		{
			double[] returnDist = null;
			
			// One-element arrays give the ref arguments a storage slot; only element 0 is used.
			double[] u;
			u = new double[1];
			double[] v;
			v = new double[1];
			double[] parameter;
			parameter = new double[1];
			
			System.Array parameterNearestData_PTR = null;
			
			try
			{
				// The identity transform is packed through asSafeArray into the twelve-value
				// layout sent to the kernel, then unwrapped into a plain double array for the ref
				// parameter.
				System.Array transformArray = ACISEntityAdapter.asSafeArray(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM).toDoubleArray();
				double accDistance = getAcisContext().getEntityPointDistance(hEntity, ref transformArray, targetPoint.x, targetPoint.y, targetPoint.z, ref u[0], ref v[0], ref parameter[0], ref parameterNearestData_PTR);
				
				System.Array retArray = parameterNearestData_PTR;
				returnDist = (double[]) retArray;
			}
			catch (com.renvonix.topology.TopologyException)
			{
			}
			
			return returnDist;
			
		}
		
		/// <summary>
		/// Evaluates the entity at the given parameters and returns the resulting point. The
		/// parameter array goes to the kernel by reference as input, and u, v and w receive the x,
		/// y and z coordinates. A TopologyException gives null instead of a point, so callers must
		/// test for null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.renvonix.geometry.PointXYZ getPointAtParameterForEntity(int hEntity, double[] parameters)
		{
			com.renvonix.geometry.PointXYZ returnPoint = null;
			
			System.Array u_IN = parameters;
			double[] u;
			u = new double[1];
			double[] v;
			v = new double[1];
			double[] w;
			w = new double[1];
			
			try
			{
				getAcisContext().getEntityEvaluationPoint(hEntity, ref u_IN, ref u[0], ref v[0], ref w[0]);
				returnPoint = new com.renvonix.geometry.PointXYZ(u[0], v[0], w[0]);
			}
			catch (com.renvonix.topology.TopologyException)
			{
			}
			
			return returnPoint;
		}

		/// <summary>
		/// Sub-state ID from the kernel; like the state ID, a kernel failure is rethrown as
		/// ACISRuntimeException.
		/// </summary>
		public virtual int getSubStateID()
		{
			return getSubStateIDForEntity(part, entity);
		}
		
		/// <summary>
		/// Time stamp from the kernel. This query does not throw: when the kernel call fails, the
		/// static form asserts and returns -1.
		/// </summary>
		public virtual int getTimeStamp()
		{
			return getTimeStampForEntity(part, entity);
		}
		
		/// <summary>
		/// Combined persistent-attribute string, which the static form builds from the part's
		/// attribute string and the sheet-metal one.
		/// </summary>
		public virtual string getPersistantAttributes()
		{
			return getPersistantAttributesForEntity(part, entity);
		}
		
		/// <summary>
		/// Always 0 here; the kernel is not consulted.
		/// </summary>
		public virtual int getPersistentID()
		{
			return 0;
		}
		
		/// <summary>
		/// Passes null, which the static form sends to the kernel as body key 0.
		/// </summary>
		public virtual string rememberAutograph()
		{
			return rememberAutograph(null);
		}
		
		public virtual string rememberAutograph(com.renvonix.topology.ISolidBody rememberInBody)
		{
			// Delegates to rememberAutographForEntity, which identifies rememberInBody to the
			// kernel by its GetHashCode value.
			return rememberAutographForEntity(part, entity, rememberInBody);
		}

		/// <summary>
		/// Has no effect here; getTimeStamp reads the kernel on every call and this class holds no
		/// stored stamp to reset.
		/// </summary>
		public virtual void resetTimeStamp()
		{
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual void  setPersistantAttributes(string persistantAttribute)
		{
			// Forwards to the static setter, which throws the checked ACISException on failure
			// rather than the runtime wrapper used by the getters.
			setPersistantAttributesForEntity(part, entity, persistantAttribute);
		}

		public virtual ACISPartAdapter getPart()
		{
			return part;
		}
		
		/// <summary>
		/// Returns true when the other object implements IACISEntityAdapter and its GetHashCode
		/// equals this handle. Because GetHashCode here returns the handle, adapters of different
		/// subclasses, or on different parts, compare equal when they wrap the same handle.
		/// </summary>
		public  override bool Equals(object @object)
		{
			bool returnResult = false;
			if (@object is com.renvonix.acis.IACISEntityAdapter && entity == (!(@object is System.String)?@object.GetHashCode():((System.String) @object).GetHashCode()))
			{
				returnResult = true;
			}
			
			return returnResult;
		}

        /// <summary>
        /// Returns the handle, which keeps GetHashCode consistent with Equals; checkEntity depends
        /// on this when it uses contains to drop repeated entities from the error list.
        /// </summary>
        public override int GetHashCode()
		{
			return entity;
		}

		/// <summary>
		/// Maps each UV point into 3D with the plane and packs the coordinates as consecutive x, y,
		/// z triples; two points give six doubles in the order x0, y0, z0, x1, y1, z1. An empty
		/// array gives a zero-length SafeArray. The SafeArray is created with element-type code 5
		/// and the element count, then filled from the double array.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.ms.com.SafeArray asSafeArray(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.PointUV[] points)
		{
			double[] doubleArray;
			doubleArray = new double[points.Length * 3];
			int iterator = 0;
			int index = 0;
			com.renvonix.geometry.PointXYZ xyzPoint = null;
			
			for( ; iterator < points.Length; iterator++)
			{
				xyzPoint = plane.mapUVtoXYZ(points[iterator]);
				doubleArray[index++] = xyzPoint.x;
				doubleArray[index++] = xyzPoint.y;
				doubleArray[index++] = xyzPoint.z;
			}
			
			com.ms.com.SafeArray tempSafeArray = new com.ms.com.SafeArray(5, doubleArray.Length);
			tempSafeArray.fromDoubleArray(doubleArray);
			return tempSafeArray;
		}
		
		
		/// <summary>
		/// Same triple packing as the plane overload, but the points are taken as given; every
		/// element must be non-null or the loop throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.ms.com.SafeArray asSafeArray(com.renvonix.geometry.PointXYZ[] points)
		{
			double[] doubleArray;
			doubleArray = new double[points.Length * 3];
			int iterator = 0;
			int index = 0;
			com.renvonix.geometry.PointXYZ xyzPoint = null;
			
			for( ; iterator < points.Length; iterator++)
			{
				xyzPoint = points[iterator];
				doubleArray[index++] = xyzPoint.x;
				doubleArray[index++] = xyzPoint.y;
				doubleArray[index++] = xyzPoint.z;
			}
			
			com.ms.com.SafeArray tempSafeArray = new com.ms.com.SafeArray(5, doubleArray.Length);
			tempSafeArray.fromDoubleArray(doubleArray);
			return tempSafeArray;
		}

		/// <summary>
		/// Packs one transform into twelve doubles: the three entries of row m0, then m1, m2 and
		/// m3. The length 12 comes from OPCODE_DRAFT, and slots 10 and 11 are written through
		/// OPCODE_SHELL and OPCODE_BLEND_VERTEX, so this layout holds only while those constants
		/// keep their values.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.ms.com.SafeArray asSafeArray(com.renvonix.geometry.TransformXYZ transform)
		{
			double[] doubleArray;
			doubleArray = new double[OPCODE_DRAFT];
			
			doubleArray[0] = transform.m00;
			doubleArray[1] = transform.m01;
			doubleArray[2] = transform.m02;
			doubleArray[3] = transform.m10;
			doubleArray[4] = transform.m11;
			doubleArray[5] = transform.m12;
			doubleArray[6] = transform.m20;
			doubleArray[7] = transform.m21;
			doubleArray[8] = transform.m22;
			doubleArray[9] = transform.m30;
			doubleArray[OPCODE_SHELL] = transform.m31;
			doubleArray[OPCODE_BLEND_VERTEX] = transform.m32;
			
			com.ms.com.SafeArray tempSafeArray = new com.ms.com.SafeArray(5, doubleArray.Length);
			tempSafeArray.fromDoubleArray(doubleArray);
			return tempSafeArray;
		}
		
		
		/// <summary>
		/// Concatenates the twelve-value layout of each transform in iteration order. Three
		/// transforms give 36 doubles, with the second starting at index 12 and the third at 24.
		/// Every element must be a TransformXYZ or the cast throws, and an empty sequence gives a
		/// zero-length SafeArray.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.ms.com.SafeArray asSafeArray(com.fenvovio.jgl.Sequence transforms)
		{
			double[] doubleArray;
			doubleArray = new double[transforms.size() * OPCODE_DRAFT];
			
			int nextIndex = 0;
			com.fenvovio.jgl.ForwardIterator iterator = transforms.start();
			while (!iterator.atEnd())
			{
				com.renvonix.geometry.TransformXYZ tempTransform = (com.renvonix.geometry.TransformXYZ)iterator.@get();
				doubleArray[nextIndex + 0] = tempTransform.m00;
				doubleArray[nextIndex + 1] = tempTransform.m01;
				doubleArray[nextIndex + 2] = tempTransform.m02;
				doubleArray[nextIndex + 3] = tempTransform.m10;
				doubleArray[nextIndex + 4] = tempTransform.m11;
				doubleArray[nextIndex + 5] = tempTransform.m12;
				doubleArray[nextIndex + 6] = tempTransform.m20;
				doubleArray[nextIndex + 7] = tempTransform.m21;
				doubleArray[nextIndex + 8] = tempTransform.m22;
				doubleArray[nextIndex + 9] = tempTransform.m30;
				doubleArray[nextIndex + OPCODE_SHELL] = tempTransform.m31;
				doubleArray[nextIndex + OPCODE_BLEND_VERTEX] = tempTransform.m32;
				// Moves on by one block of twelve, a size again taken from OPCODE_DRAFT.
				nextIndex += OPCODE_DRAFT;
				iterator.advance();
			}
			
			com.ms.com.SafeArray tempSafeArray = new com.ms.com.SafeArray(5, doubleArray.Length);
			tempSafeArray.fromDoubleArray(doubleArray);
			return tempSafeArray;
		}

		/// <summary>
		/// Builds the nine-value ellipse record: the center, the plane normal, then the major-axis
		/// vector, computed as the mapped major-radius point minus the mapped center. A center that
		/// maps to (1,1,0) and a radius point that maps to (4,1,0) give the axis (3,0,0). The
		/// record includes no minor radius or ratio.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static double[] calculateEllipseData(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.PointUV centerUV, com.renvonix.geometry.PointUV majRadiusUV)
		{
			com.renvonix.geometry.PointXYZ centerXYZ = plane.mapUVtoXYZ(centerUV);
			com.renvonix.geometry.PointXYZ offset1XYZ = plane.mapUVtoXYZ(majRadiusUV);
			com.renvonix.geometry.VectorXYZ majAxisXYZ = offset1XYZ.subtract(centerXYZ).asVector();
			double[] parameters;
			parameters = new double[9];
			parameters[0] = centerXYZ.x;
			parameters[1] = centerXYZ.y;
			parameters[2] = centerXYZ.z;
			parameters[3] = plane.normal.x;
			parameters[4] = plane.normal.y;
			parameters[5] = plane.normal.z;
			parameters[6] = majAxisXYZ.x;
			parameters[7] = majAxisXYZ.y;
			parameters[8] = majAxisXYZ.z;
			return parameters;
		}
		
		
		/// <summary>
		/// Same record for points already in 3D. The plane supplies only its normal, and majAxisXYZ
		/// is a point on the axis rather than the axis vector itself.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static double[] calculateEllipseData(com.renvonix.geometry.PlaneXYZ plane, com.renvonix.geometry.PointXYZ centerXYZ, com.renvonix.geometry.PointXYZ majAxisXYZ)
		{
			com.renvonix.geometry.VectorXYZ majAxisVector = majAxisXYZ.subtract(centerXYZ).asVector();
			double[] parameters;
			parameters = new double[9];
			parameters[0] = centerXYZ.x;
			parameters[1] = centerXYZ.y;
			parameters[2] = centerXYZ.z;
			parameters[3] = plane.normal.x;
			parameters[4] = plane.normal.y;
			parameters[5] = plane.normal.z;
			parameters[6] = majAxisVector.x;
			parameters[7] = majAxisVector.y;
			parameters[8] = majAxisVector.z;
			return parameters;
		}

		/// <summary> method to get autograph using given opcode irrespective of the Last Used Op-code
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static string getAutographForEntityWithSMOpcode(ACISPartAdapter part, int entity, int nSMOpCode)
		{
			// Every exception from the kernel call, checked or not, is wrapped in
			// ACISRuntimeException, so callers see one unchecked failure type; most static queries
			// below wrap their failures the same way.
			try
			{
				return part.getPart().entityGetAutograph(entity, nSMOpCode);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static string getAutographForEntity(ACISPartAdapter part, int entity)
		{
			try
			{
				// Op-code 0 is the default sent when no sheet-metal op-code is wanted.
				return part.getPart().entityGetAutograph(entity, 0);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}
		
		/// <summary>
		/// Returns an adapter for the entity's owner as reported by the kernel, or null when the
		/// kernel reports owner handle 0.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static ACISBodyAdapter getBodyForEntity(ACISPartAdapter part, int entity)
		{
			ACISBodyAdapter returnResult = null;
			
			try
			{
				int tempHandle = part.getPart().entityGetOwner(entity);
				returnResult = (tempHandle == 0)?null:ACISBodyAdapter.newInstance(part, tempHandle);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			
			return returnResult;
		}
		
		/// <summary>
		/// Reads the entity's bounding box through six ref slots and returns it as an extent from
		/// the low corner (lowX, lowY, lowZ) to the high corner (highX, highY, highZ).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.renvonix.geometry.ExtentXYZ getExtentsForEntity(ACISPartAdapter part, int entity)
		{
			double[] lowX;
			lowX = new double[1];
			double[] highX;
			highX = new double[1];
			double[] lowY;
			lowY = new double[1];
			double[] highY;
			highY = new double[1];
			double[] lowZ;
			lowZ = new double[1];
			double[] highZ;
			highZ = new double[1];
			
			try
			{
				part.getPart().entityGetBound(entity, ref lowX[0], ref highX[0], ref lowY[0], ref highY[0], ref lowZ[0], ref highZ[0]);
				
				com.renvonix.geometry.PointXYZ lowPoint = new com.renvonix.geometry.PointXYZ(lowX[0], lowY[0], lowZ[0]);
				com.renvonix.geometry.PointXYZ highPoint = new com.renvonix.geometry.PointXYZ(highX[0], highY[0], highZ[0]);
				return new com.renvonix.geometry.ExtentXYZ(lowPoint, highPoint);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}
		
		public virtual com.renvonix.geometry.ExtentXYZ getExtents()
		{
			return getExtentsForEntity(part, entity);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static string getFullAutographForEntity(ACISPartAdapter part, int entity)
		{
			try
			{
				return part.getPart().entityGetFullAutograph(entity);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int getStateIDForEntity(ACISPartAdapter part, int entity)
		{
			try
			{
				return part.getPart().entityGetState(entity);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}
		
		/// <summary>
		/// The kernel's sub-state of the entity, read like its state.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int getSubStateIDForEntity(ACISPartAdapter part, int entity)
		{
			try
			{
				return part.getPart().entityGetSubState(entity);
			}
			catch (System.Exception ex)
			{
				throw new ACISRuntimeException(ex);
			}
		}
		
		/// <summary>
		/// Returns the kernel time stamp. When the kernel call throws, it asserts false and returns
		/// -1, so it reports failure by value instead of rethrowing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int getTimeStampForEntity(ACISPartAdapter part, int entity)
		{
			int tempInt;
			
			try
			{
				tempInt = part.getPart().entityGetTimeStamp(entity);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				com.renvonix.utils.ErrorHandling.assert(false, "getTimeStampForEntity fails. ..may be invalid entity by acis defn.");
				tempInt = - 1;
			}
			
			return tempInt;
		}

		/// <summary>
		/// Joins the part's attribute string with the sheet-metal one, part first: "a=1" from the
		/// part and "b=2" from the sheet-metal context give "a=1;b=2". When the sheet-metal string
		/// is empty, the part string is returned alone, with no separator.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static string getPersistantAttributesForEntity(ACISPartAdapter part, int entity)
		{
			try
			{
				string attrString1 = "";
				//sheet metal persistent attributes
				attrString1 = part.getSheetMetalContext().entityGetPersistantAttributes(entity);
				string attrString2 = "";
				//persistent attributes
				attrString2 = part.getPart().entityGetPersistantAttributes(entity);
				if (com.ms.vjsharp.lang.StringImpl.length(attrString1) > 0)
				{
					attrString2 = attrString2 + ";" + attrString1;
				}
				return attrString2;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static string rememberAutographForEntity(ACISPartAdapter part, int entity, com.renvonix.topology.ISolidBody rememberInBody)
		{
			try
			{
				return part.getPart().entityRememberAutograph(entity, (rememberInBody == null)?0:rememberInBody.GetHashCode());
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}
		
		/// <summary>
		/// Sends the whole string to the part, then forwards to the sheet-metal context only the
		/// text after the second semicolon, and only when that text is not empty. For "p;q;sm=1"
		/// the semicolons are at 1 and 3, so "sm=1" is sent. A string with fewer than two
		/// semicolons, or one that ends right after the second, reaches only the part. Failures are
		/// wrapped in the checked ACISException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public static void  setPersistantAttributesForEntity(ACISPartAdapter part, int entity, string persistantAttribute)
		{
			try
			{
				//set server side persistent attributes
				part.getPart().entitySetPersistantAttributes(entity, persistantAttribute);
				int semiColonIndex = 0;
				int prevSemiColonIndex = 0;
				semiColonIndex = persistantAttribute.IndexOf(';');
				if (semiColonIndex != -1)
				{
					prevSemiColonIndex = persistantAttribute.IndexOf(';', semiColonIndex + 1);
					if (prevSemiColonIndex != -1)
					{
						String newAttrString = "";
						newAttrString = persistantAttribute.Substring(prevSemiColonIndex + 1);
						if (newAttrString.Length > 0)
						{
							//set sheet metal part side persistent attributes.
							part.getSheetMetalContext().entitySetPersistantAttributes(entity, newAttrString);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISException(error);
			}
		}

		/// <summary>
		/// List pattern shared by the edge, tangent-edge, face, vertex, coedge, loop, shell and
		/// lump helpers. The kernel entity list is allocated outside the try so that finally can
		/// free it. The kernel fills the list and returns a count, the list is initialised with
		/// listInit, and listGetNext is called exactly count times, each handle wrapped in a new
		/// adapter. If removing the list fails, that exception is wrapped; thrown from finally, it
		/// replaces any exception already propagating.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getEdgesForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int edgeList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.Sequence edgeVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetEdges(entity, edgeList);
				// The list is initialised for walking only after the kernel has filled it.
				getAcisContext().listInit(edgeList);
				for (int i = 0; i < count; i++)
				{
                    edgeVector.add(ACISEdgeAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(edgeList)));
				}
				
				return edgeVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(edgeList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}

		/// <summary>
		/// Collects into a HashSet rather than an Array. Adapters for the same edge handle
		/// therefore collapse into one entry through Equals and GetHashCode, and the result has no
		/// guaranteed order.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.HashSet getTangentEdgesForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int edgeList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.HashSet edgeVector = new com.fenvovio.jgl.HashSet();
				int count = part.getPart().entityGetTangentEdges(entity, edgeList);
				getAcisContext().listInit(edgeList);
				for (int i = 0; i < count; i++)
				{
					edgeVector.add(ACISEdgeAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(edgeList)));
				}
				
				return edgeVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(edgeList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}
		
		/// <summary>
		/// Face form of the list pattern; faces appear in the order the kernel list returns their
		/// handles.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getFacesForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int faceList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.Sequence faceVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetFaces(entity, faceList);
				getAcisContext().listInit(faceList);
				for (int i = 0; i < count; i++)
				{
                    faceVector.add(ACISFaceAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(faceList)));
				}
				
				return faceVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(faceList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}
		
		/// <summary>
		/// Works like getFacesForEntity, but the kernel filters by targetGeometryFlags and an
		/// optional cone axis; a null restrictedConeAxis is sent as (0,0,0).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getFacesForEntityByGeometry(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity, int targetGeometryFlags, com.renvonix.geometry.VectorXYZ restrictedConeAxis)
		{
			int faceList = getAcisContext().newEntityList();

			try
			{
				com.fenvovio.jgl.Sequence faceVector = new com.fenvovio.jgl.Array();
				
				double axisX = 0; double axisY = 0; double axisZ = 0;
				if (restrictedConeAxis != null) {
					axisX = restrictedConeAxis.x;
					axisY = restrictedConeAxis.y;
					axisZ = restrictedConeAxis.z;
				}
				int count = part.getPart().entityGetFacesByGeometry(entity, faceList, targetGeometryFlags,
				                           axisX, axisY, axisZ);
				getAcisContext().listInit(faceList);
				for (int i = 0; i < count; i++)
				{
                    faceVector.add(ACISFaceAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(faceList)));
				}
				
				return faceVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(faceList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}

		/// <summary>
		/// Copies the Integer state IDs into an int array in enumeration order, then passes its
		/// first element by reference with the count so the kernel reads the whole buffer. Every
		/// element must be a java.lang.Integer. An empty sequence leaves a zero-length array, and
		/// indexing element 0 then throws inside the try, which surfaces as ACISRuntimeException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getFacesForEntityStateIDs(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, com.fenvovio.jgl.Sequence stateIDs, int entity)
		{
			int faceList = getAcisContext().newEntityList();
			
			int[] idArray;
			idArray = new int[stateIDs.size()];
			java.util.Enumeration idEnum = stateIDs.elements();
			int tempIndex = 0;
			while (idEnum.hasMoreElements())
			{
				System.Object tempObject = idEnum.nextElement();
				int tempInt = ((java.lang.Integer) tempObject).intValue();
				idArray[tempIndex] = tempInt;
				tempIndex++;
			}
			
			try
			{
				com.fenvovio.jgl.Sequence faceVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetFacesForStateID(entity, faceList, stateIDs.size(), ref idArray[0]);
				getAcisContext().listInit(faceList);
				for (int i = 0; i < count; i++)
				{
                    faceVector.add(ACISFaceAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(faceList)));
				}
				
				return faceVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(faceList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}


		/// <summary>
		/// Returns the faces and edges the kernel associates with the given state IDs, optionally
		/// paired with their transformed section-view counterparts. An empty stateIDs returns an
		/// empty Array before any kernel call, which also avoids indexing element 0 of a
		/// zero-length id buffer.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getFacesAndEdgesForStateIDs(ACISPartAdapter part, com.fenvovio.jgl.Sequence stateIDs, int sourceEntityHandle, bool getSectionViewData)
		{
			if (stateIDs.isEmpty()) {
				return new com.fenvovio.jgl.Array();
			}

			int[] idArray;
			idArray = new int[stateIDs.size()];
			java.util.Enumeration idEnum = stateIDs.elements();
			int tempIndex = 0;
			while (idEnum.hasMoreElements())
			{
				System.Object tempObject = idEnum.nextElement();
				int tempInt = ((java.lang.Integer) tempObject).intValue();
				idArray[tempIndex] = tempInt;
				tempIndex++;
			}
			
			// out
			System.Array objectListArray;
			// The four out arrays start as empty int arrays; the kernel replaces them through ref,
			// and they are then read as parallel int arrays indexed up to numItems.
			objectListArray = new int[0];
			// out
			System.Array objectTransformedListArray;
			objectTransformedListArray = new int[0];
			// out
			System.Array geomTypeArray;
			geomTypeArray = new int[0];
			// out
			System.Array dirArray;
			dirArray = new int[0];

			try
			{
                // The query flags 8389632 are passed as a literal. The returned numItems bounds
                // the loop below, so each out array must hold at least that many entries.
                int numItems = part.getPart().entityGetTopologyForStateID(sourceEntityHandle, 8389632,
                                                          stateIDs.size(), ref idArray[0],
				                                          getSectionViewData, ref objectListArray, ref geomTypeArray,
				                                          ref objectTransformedListArray, ref dirArray);

				int[] constObjectListArray = (int[]) objectListArray;
				int[] constObjectTransformedListArray = (int[]) objectTransformedListArray;
				int[] constGeomTypeArray = (int[]) geomTypeArray;
				int[] constDirArray = (int[]) dirArray;

				com.fenvovio.jgl.Sequence edgeFaceVector = new com.fenvovio.jgl.Array();
				for (int i = 0; i < numItems; i++)
				{
					int entID = constObjectListArray[i];
					int geomType = constGeomTypeArray[i];
					com.renvonix.topology.ITopologyObject topObj = null;
                    // Geometry type 8388608 becomes a face adapter and 1024 an edge adapter, both
                    // built from part and handle only, with no surface body. Any other type leaves
                    // topObj null, and that null is still added to the result.
                    if (geomType == 8388608) {
						topObj = ACISFaceAdapter.newInstance(part, entID);
                    } else if (geomType == 1024) { 
						topObj = ACISEdgeAdapter.newInstance(part, entID);
					}
					
					// Without section-view data the result holds plain topology objects. With it,
					// each entry is a SectionViewData that pairs the object with the adapter for
					// the transformed handle at the same index, plus a flag that is true only when
					// the direction value is exactly 1.
					if (!getSectionViewData) {
						edgeFaceVector.add(topObj);
					} else {
						int flipped = constDirArray[i];
						int tempEntID = constObjectTransformedListArray[i];
						com.renvonix.topology.ITopologyObject tempTopObj = null;
                        if (geomType == 8388608) {
							tempTopObj = ACISFaceAdapter.newInstance(part, tempEntID);
                        } else if (geomType == 1024) {
							tempTopObj = ACISEdgeAdapter.newInstance(part, tempEntID);
						}
						com.renvonix.topology.SectionViewData svdObj = new com.renvonix.topology.SectionViewData(topObj, tempTopObj, (flipped == 1));
						edgeFaceVector.add(svdObj);
					}
				}
				
				return edgeFaceVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}

		/// <summary>
		/// Reads the faces and their time stamps as two parallel arrays filled by the kernel. The
		/// face array's length drives the loop, so face i gets stamp i and the stamp array must be
		/// at least as long.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getFacesForEntityWithUpdatedTimeStamps(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			try
			{
				com.fenvovio.jgl.Sequence faceVector = new com.fenvovio.jgl.Array();
				
				// param
				System.Array passFaceArray;
				passFaceArray = new int[0];
				
				// param
				System.Array stampArray;
				stampArray = new int[0];
				part.getPart().entityGetFacesWithTimeStamps(entity, ref passFaceArray, ref stampArray);
				
				int[] faces = (int[]) passFaceArray;
				int length = faces.Length;
				int[] stamps = (int[]) stampArray;
				for (int i = 0; i < length; i++)
				{
                    faceVector.add(ACISFaceAdapter.newInstance(part, surfaceBody, faces[i], stamps[i]));
				}
				
				return faceVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}

		/// <summary>
		/// Gets silhouette edges of the entity seen from fromPt toward toPt under transf, with
		/// needParallelProj passed through to the kernel. The kernel fills five parallel int
		/// arrays, and the silhouette array's length drives the loop. Each face is reused from
		/// part.findFace when found, otherwise a new face adapter is made. The two edge indices
		/// give edge adapters only when positive and null otherwise, and all the pieces go into one
		/// ACISSilhouetteEdgeAdapter.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getFHLSilhouetteEdgesForEntity(ACISPartAdapter part, int hEntity, com.renvonix.geometry.TransformXYZ transf, com.renvonix.geometry.PointXYZ fromPt, com.renvonix.geometry.PointXYZ toPt, bool needParallelProj)
		{
			try
			{
				com.ms.com.SafeArray transfArray = ACISEntityAdapter.asSafeArray(transf);

				// param
				System.Array transfNDArray = transfArray.toDoubleArray();
				// param
				System.Array seIndicesArray;
				seIndicesArray = new int[0];
				
				// param
				System.Array feIndicesArray;
				feIndicesArray = new int[0];
				
				// param
				System.Array faceIndicesArray;
				faceIndicesArray = new int[0];
				
				// param
				System.Array eEdgeIndicesArray;
				eEdgeIndicesArray = new int[0];
				
				// param
				System.Array sEdgeIndicesArray;
				sEdgeIndicesArray = new int[0];

                part.getPart().entityGetFHLSilhouetteEdges(hEntity, ref transfNDArray, fromPt.x, fromPt.y, fromPt.z, toPt.x, toPt.y, toPt.z, needParallelProj, ref seIndicesArray, ref feIndicesArray, ref faceIndicesArray, ref eEdgeIndicesArray, ref sEdgeIndicesArray);
				
				int[] seIndices = (int[]) seIndicesArray;
				int[] feIndices = (int[]) feIndicesArray;
				int[] faceIndices = (int[]) faceIndicesArray;
				int[] eEdgeIndices = (int[]) eEdgeIndicesArray;
				int[] sEdgeIndices = (int[]) sEdgeIndicesArray;

				int len = seIndices.Length;
				com.fenvovio.jgl.Sequence vec = new com.fenvovio.jgl.Array();
				for (int i = 0; i < len; i++)
				{
					int face = feIndices[i];
					// The value read from faceIndices is passed on as the reversed argument, not
					// used as a face index.
					int reversed = faceIndices[i];
					int eEdgeIndex = eEdgeIndices[i];
					int sEdgeIndex = sEdgeIndices[i];
					
					com.renvonix.topology.IFace faceAd = part.findFace(face);
					if (faceAd == null)
					{
						faceAd = ACISFaceAdapter.newInstance(part, face);
					}
					
					com.renvonix.topology.IEdge eedgeAd = null;
					if (eEdgeIndex > 0)
					{
						eedgeAd = ACISEdgeAdapter.newInstance(part, eEdgeIndex, false);
					}
					
					com.renvonix.topology.IEdge sedgeAd = null;
					if (sEdgeIndex > 0)
					{
						sedgeAd = ACISEdgeAdapter.newInstance(part, sEdgeIndex, false);
					}
					
					com.renvonix.topology.ISilhouetteEdge entityAd = null;
					entityAd = ACISSilhouetteEdgeAdapter.newInstance(part, seIndices[i], faceAd, reversed, eedgeAd, sedgeAd);
                    vec.add(entityAd);
				}
				
				return vec;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}

		/// <summary>
		/// Edge counterpart of getFacesForEntityWithUpdatedTimeStamps; edges[i] is paired with
		/// stamps[i], and each adapter is built with the extra true argument.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getEdgesForEntityWithUpdatedTimeStamps(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			try
			{
				com.fenvovio.jgl.Sequence edgeVector = new com.fenvovio.jgl.Array();
				
				// param
				System.Array passEdgeArray;
				passEdgeArray = new int[0];
				
				// param
				System.Array stampArray;
				stampArray = new int[0];
				part.getPart().entityGetEdgesWithTimeStamps(entity, ref passEdgeArray, ref stampArray);
				
				int[] edges = (int[]) passEdgeArray;
				int length = edges.Length;
				int[] stamps = (int[]) stampArray;
				for (int i = 0; i < length; i++)
				{
                    edgeVector.add(ACISEdgeAdapter.newInstance(part, surfaceBody, edges[i], true, stamps[i]));
				}
				
				return edgeVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
		}

		/// <summary>
		/// Vertex form of the list pattern described at getEdgesForEntity; each handle becomes an
		/// ACISVertexAdapter tied to surfaceBody.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getVerticesForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int vertexList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.Sequence vertexVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetVertices(entity, vertexList);
				getAcisContext().listInit(vertexList);
				for (int i = 0; i < count; i++)
				{
                    vertexVector.add(ACISVertexAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(vertexList)));
				}
				
				return vertexVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(vertexList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}

		/// <summary>
		/// Coedge form of the same list pattern, producing ACISCoEdgeAdapter objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getCoedgesForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int coedgeList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.Sequence coedgeVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetCoedges(entity, coedgeList);
				getAcisContext().listInit(coedgeList);
				for (int i = 0; i < count; i++)
				{
                    coedgeVector.add(ACISCoEdgeAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(coedgeList)));
				}
				
				return coedgeVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(coedgeList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}

		/// <summary>
		/// Loop form of the same list pattern, producing ACISLoopAdapter objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getLoopsForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int loopList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.Sequence loopVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetLoops(entity, loopList);
				getAcisContext().listInit(loopList);
				for (int i = 0; i < count; i++)
				{
                    loopVector.add(ACISLoopAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(loopList)));
				}
				
				return loopVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(loopList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}

		/// <summary>
		/// Shell form of the same list pattern, producing ACISShellAdapter objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getShellsForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int shellList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.Sequence shellVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetShells(entity, shellList);
				getAcisContext().listInit(shellList);
				for (int i = 0; i < count; i++)
				{
                    shellVector.add(ACISShellAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(shellList)));
				}
				
				return shellVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(shellList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.fenvovio.jgl.Sequence getLumpsForEntity(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int entity)
		{
			int lumpList = getAcisContext().newEntityList();
			
			try
			{
				com.fenvovio.jgl.Sequence lumpVector = new com.fenvovio.jgl.Array();
				int count = part.getPart().entityGetLumps(entity, lumpList);
				getAcisContext().listInit(lumpList);
				// The loop has no braces; only the add statement repeats count times.
				for (int i = 0; i < count; i++)
                    lumpVector.add(ACISLumpAdapter.newInstance(part, surfaceBody, getAcisContext().listGetNext(lumpList)));
				
				return lumpVector;
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				throw new ACISRuntimeException(error);
			}
			finally
			{
				try
				{
					getAcisContext().removeEntityList(lumpList, false);
				}
				catch (System.Exception ex2)
				{
					System.Exception error2 = ex2;
					throw new ACISRuntimeException(error2);
				}
			}
		}
		
		
		
		/// <summary>
		/// Fetches the kernel's summary counts for the entity under the given filter and wraps them
		/// as a TopologySummary. There is no try here, so kernel exceptions reach the caller
		/// unwrapped; both check methods call this inside their own try.
		/// </summary>
		public static com.renvonix.topology.TopologySummary getTopologySummary(int hEntityToCheck, int filter, ACISPartAdapter partAdapter)
		{
			System.Array summaryArray = partAdapter.getPart().entityGetTopologySummary(hEntityToCheck, filter);
			
			int[] intSummaryArray = (int[]) summaryArray;
			com.renvonix.topology.TopologySummary returnSummary = new com.renvonix.topology.TopologySummary(intSummaryArray);
			
			return returnSummary;
		}
		
		/// <summary>
		/// Runs the kernel check at checkLevel and reports in two places: bad topology objects are
		/// appended to badTopologyObjects, and text goes into checkTopologyDescription. The kernel
		/// returns an entity-list handle and a byte array of report text. Each listed entry is
		/// mapped to its basic entity and then to an adapter, with no repeats within each kind.
		/// translateDescripArray then splits the report into per-entity descriptions, and finally
		/// the prefix is set to a localized table of totals against flagged counts.
		/// </summary>
		public static void  checkEntity(ACISPartAdapter partAdapter, int entityToCheck, int checkLevel, com.fenvovio.jgl.Sequence badTopologyObjects, com.renvonix.topology.CheckTopologyDescription checkTopologyDescription)
		{
			try
			{
				// errorListArray[0] receives the kernel list handle of failing entities, and
				// nextEntityArray receives the report text as signed bytes.
				int[] errorListArray;
				errorListArray = new int[1];
				System.Array nextEntityArray;
				nextEntityArray = new sbyte[0];
				int nextEntity = -1;
				
				System.String descriptionString = "";
				
				getAcisContext().entityCheck(entityToCheck, checkLevel, ref errorListArray[0], ref nextEntityArray);
				
				com.fenvovio.jgl.Array allEdgeVector = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Array allFaceVector = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Array allVertexVector = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Array allBodyVector = new com.fenvovio.jgl.Array();
				
				// A list handle of 0 or less means nothing was reported; no objects are added and
				// the description string stays empty.
				if (errorListArray[0] > 0)
				{
					// take the entity_handle's and get the Java ACIS Domain objects
					getAcisContext().listInit(errorListArray[0]);
					// Unlike the count-driven enumeration helpers, this walk stops at the first 0
					// handle returned by listGetNext.
					while ((nextEntity = getAcisContext().listGetNext(errorListArray[0])) != 0)
					{
						int errorDomain = getAcisContext().getBasicEntity(nextEntity);
						
						// An entry whose basic entity is 0, or of an unrecognised kind, gives null
						// from getTopologyObject and is skipped.
						com.renvonix.topology.ITopologyObject topObj = getTopologyObject(errorDomain, partAdapter);
						if (topObj != null)
						{
							// Edges, faces and vertices each get their own bucket. Every other
							// non-null object, which from getTopologyObject can only be a body
							// adapter, goes into the last bucket. Because adapters compare equal
							// by handle, a handle reported twice is kept once.
							if (topObj is ACISEdgeAdapter)
							{
								if (!allEdgeVector.contains(topObj))
								{
									((com.fenvovio.jgl.Container) allEdgeVector).add(topObj);
								}
							}
							else if (topObj is ACISFaceAdapter)
							{
								if (!allFaceVector.contains(topObj))
								{
									((com.fenvovio.jgl.Container) allFaceVector).add(topObj);
								}
							}
							else if (topObj is ACISVertexAdapter)
							{
								if (!allVertexVector.contains(topObj))
								{
									((com.fenvovio.jgl.Container) allVertexVector).add(topObj);
								}
							}
							else
							{
								if (!allBodyVector.contains(topObj))
								{
									((com.fenvovio.jgl.Container) allBodyVector).add(topObj);
								}
							}
						}
					}
					
					// Flagged objects are appended in a fixed order, faces, then edges, vertices
					// and bodies, after whatever badTopologyObjects already held.
					com.fenvovio.jgl.ForwardIterator faceIterator = allFaceVector.start();
					while (!faceIterator.atEnd())
					{
                        badTopologyObjects.add((com.renvonix.topology.ITopologyObject)faceIterator.@get());
						faceIterator.advance();
					}

					com.fenvovio.jgl.ForwardIterator edgeIterator = allEdgeVector.start();
					while (!edgeIterator.atEnd())
					{
                        badTopologyObjects.add((com.renvonix.topology.ITopologyObject)edgeIterator.@get());
						edgeIterator.advance();
					}
					
					com.fenvovio.jgl.ForwardIterator vertexIterator = allVertexVector.start();
					while (!vertexIterator.atEnd())
					{
                        badTopologyObjects.add((com.renvonix.topology.ITopologyObject)vertexIterator.@get());
						vertexIterator.advance();
					}

					com.fenvovio.jgl.ForwardIterator bodyIterator = allBodyVector.start();
					while (!bodyIterator.atEnd())
					{
                        badTopologyObjects.add((com.renvonix.topology.ITopologyObject)bodyIterator.@get());
						bodyIterator.advance();
					}
					
					// get the error description string
					sbyte[] tempArray = (sbyte[]) nextEntityArray;
					// The bytes become a string only when the array is present; a null array
					// leaves the description empty.
					if (tempArray != null)
						descriptionString = com.ms.vjsharp.lang.StringImpl.createString(tempArray);
				}
				
				// Parse the desStr and extract Description for each fault node.  Populate the checkTopologyDescription object.
				translateDescripArray(descriptionString, checkTopologyDescription, partAdapter, badTopologyObjects.size() > 0);
				
				// Set Topology Summery to object prefix
				com.renvonix.topology.TopologySummary summary = getTopologySummary(entityToCheck, 377517331, partAdapter);
				// Each row holds a localized label, the kernel total from the summary, a tab, and
				// the number of distinct flagged objects of that kind. Kinds not collected here
				// (lumps, shells, loops, coedges and the T-prefixed kinds) show "-" in place of a
				// flagged count. The summary uses the literal filter 377517331.
				System.String topologyString = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TOPOLOGY_SUMMARYN") + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TYPE_TTOTALTF") + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_") + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_BODIES_T") + summary.getBodyCount() + "\t" + allBodyVector.size() + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_FACES_T") + summary.getFaceCount() + "\t" + allFaceVector.size() + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_EDGES_T") + summary.getEdgeCount() + "\t" + allEdgeVector.size() + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_VERTICES_T") + summary.getVertexCount() + "\t" + allVertexVector.size() + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LUMPS_T") + summary.getLumpCount() + "\t" + "-" + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_SHELLS_T") + summary.getShellCount() + "\t" + "-" + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_LOOPS_T") + summary.getLoopCount() + "\t" + "-" + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_COEDGES_T") + summary.getCoedgeCount() + "\t" + "-" + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TEDGES_T") + summary.getTEdgeCount() + "\t" + "-" + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TVERTICES_T") + summary.getTVertexCount() + "\t" + "-" + "\n" + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TCOEDGES_T") + summary.getTCoedgeCount() + "\t" + "-" + "\n";
				checkTopologyDescription.setPrefix(topologyString);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				
				// Any failure in the check, the parsing or the summary clears the description,
				// sets a localized failure prefix and the error flag, and empties
				// badTopologyObjects entirely, including objects the caller added before this
				// call.
				checkTopologyDescription.clear();
				checkTopologyDescription.setPrefix(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_CHECK_PART_OPERATION"));
				checkTopologyDescription.setErrorOccurred(true);
		
				// Remove all bad ftdata from the Check/Heal update
				badTopologyObjects.clear();
			}
		}
		
		/// <summary>
		/// Finds where the next report section begins: the earlier of the first entid and the first
		/// Warning: at or after currentIndex, or -1 when neither occurs. For "xx Warning: a entid
		/// 5" searched from 0, the result is 3, the position of Warning:.
		/// </summary>
		private static int nextProblemStartIndex(int currentIndex, System.String sourceString)
		{
			int indexEntid = com.ms.vjsharp.lang.StringImpl.indexOf(sourceString, entid_String, currentIndex);
			int indexWarning = com.ms.vjsharp.lang.StringImpl.indexOf(sourceString, warning_String, currentIndex);
			int bestMatch;
			if ((indexEntid < 0) && (indexWarning < 0))
			{
				bestMatch = - 1;
			}
			else if ((indexEntid >= 0) && (indexWarning >= 0))
			{
				bestMatch = java.lang.Math.min(indexEntid, indexWarning);
			}
			else if (indexEntid >= 0)
			{
				bestMatch = indexEntid;
			}
			else
			{
				bestMatch = indexWarning;
			}
			return bestMatch;
		}
		
		/// <summary>
		/// Parses one report section starting at startIndex and writes three fields into
		/// problemDescription: the entity handle, its description text, and problemEndIndex, where
		/// the next section starts. When entid comes first, or no Warning: follows, the handle is
		/// the run of digits after the marker. The description runs from the end of those digits to
		/// the next marker, searched from three characters on. For "entid 42 bad edge entid 7", the
		/// digits span 6 to 8, the handle is 42, the next marker is at 18, and the description is "
		/// bad edge ".
		/// </summary>
		private static void  extractProblemDescription(int startIndex, System.String sourceString, int sourceLength, ProblemDescription problemDescription)
		{
			int indexEntid = com.ms.vjsharp.lang.StringImpl.indexOf(sourceString, entid_String, startIndex);
			int indexWarning = com.ms.vjsharp.lang.StringImpl.indexOf(sourceString, warning_String, startIndex);
			
			if ((indexEntid < 0) && (indexWarning < 0))
			{
				// Neither marker remains, so -1 tells translateDescripArray to stop; the handle
				// and description keep whatever the previous section left in them.
				problemDescription.problemEndIndex = - 1;
			}
			else
			{
				System.String temp;
				if (((indexWarning >= 0) && (indexEntid >= 0) && (indexEntid < indexWarning)) || (indexWarning < 0))
				{
					// nextDigit starts just past the marker, so spaces or other text between entid
					// and the number are skipped. If no digit, or no following non-digit, is
					// found, the -1 makes substring or parseInt throw, and translateDescripArray
					// catches that.
					int indexStart = nextDigit(sourceString, indexEntid + ENTID_OFFSET);
					int indexEnd = nextNonDigit(sourceString, indexStart);
					temp = com.ms.vjsharp.lang.StringImpl.substring(sourceString, indexStart, indexEnd);
					int problemEntityHandle = java.lang.Integer.parseInt(temp);
					problemDescription.problemEntityHandle = problemEntityHandle;
					int endIndex = nextProblemStartIndex(indexEnd + 3, sourceString);
					if (endIndex < 0)
					{
						// With no later marker, the section ends at sourceLength - 1, which also
						// ends the loop in translateDescripArray.
						endIndex = sourceLength - 1;
					}
					problemDescription.problemEndIndex = endIndex;
					System.String description = "";
					if ((endIndex - indexEnd) > 0)
					{
						description = com.ms.vjsharp.lang.StringImpl.substring(sourceString, indexEnd, endIndex);
					}
					problemDescription.problemDesciption = description;
				}
				else
				{
					// This branch is reached when Warning: comes before entid. If there is no
					// entid at all, there is no handle to attach the warning to, so the section is
					// dropped by returning -1.
					if (indexEntid < 0)
					{
						problemDescription.problemEndIndex = - 1;
						return;
					}
					int indexStart = nextDigit(sourceString, indexEntid + ENTID_OFFSET);
					int indexEnd = nextNonDigit(sourceString, indexStart);
					temp = com.ms.vjsharp.lang.StringImpl.substring(sourceString, indexStart, indexEnd);
					int problemEntityHandle = java.lang.Integer.parseInt(temp);
					problemDescription.problemEntityHandle = problemEntityHandle;
					// Here the next marker is searched from the end of the digits, without the
					// three-character skip.
					int endIndex = nextProblemStartIndex(indexEnd, sourceString);
					if (endIndex < 0)
					{
						endIndex = sourceLength - 1;
					}
					problemDescription.problemEndIndex = endIndex;
					System.String description = "";
					if ((endIndex - indexEnd) > 0)
					{
						description = com.ms.vjsharp.lang.StringImpl.substring(sourceString, indexEnd, endIndex);
					}
					// The text from Warning: up to entid is kept and placed ahead of the text
					// after the handle. For "Warning: gap entid 9 open entid 3", the handle is 9,
					// the warning text is "Warning: gap ", the following text is " open ", and the
					// stored description is ": Warning: gap  open ".
					System.String previousWarning = "";
					if ((indexEntid - indexWarning) > 0)
					{
						previousWarning = com.ms.vjsharp.lang.StringImpl.substring(sourceString, indexWarning, indexEntid);
					}
					problemDescription.problemDesciption = ": " + previousWarning + description;
				}
			}
		}
		
		/// <summary>
		/// Splits the kernel report into per-entity descriptions. With no marker anywhere, the
		/// whole text becomes the prefix after a localized heading, so an empty report gives just
		/// the heading. Text before the first marker is appended to the existing prefix. Each
		/// section's handle becomes an adapter, possibly null, added with its text. currentIndex
		/// jumps to the section end, so the loop stops at the last character or when a section
		/// reports -1.
		/// </summary>
		private static void  translateDescripArray(System.String sourceString, com.renvonix.topology.CheckTopologyDescription checkTopologyDescription, ACISPartAdapter partAdapter, bool haveProblemTopology)
		{
			try
			{
				int strLength = com.ms.vjsharp.lang.StringImpl.length(sourceString);
				
				// Some basic error checking if initial Warning or Entid are not found then output the whole string as is.
				int currentIndex = 0;
				int startIndex = nextProblemStartIndex(currentIndex, sourceString);
				if (startIndex == - 1)
				{
					checkTopologyDescription.setPrefix(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TOPOLOGY") + sourceString);
					return ;
				}
				else if (startIndex > 0)
				{
					checkTopologyDescription.setPrefix(checkTopologyDescription.getPrefix() + com.ms.vjsharp.lang.StringImpl.substring(sourceString, currentIndex, startIndex));
				}
				currentIndex = startIndex;
				ProblemDescription tempProblemDescription = new ProblemDescription();
				while (currentIndex < (strLength - 1))
				{
					extractProblemDescription(currentIndex, sourceString, strLength, tempProblemDescription);
					int endIndex = tempProblemDescription.problemEndIndex;
					if (endIndex < 0)
					{
						currentIndex = strLength - 1;
					}
					else
					{
						// The handle parsed from the text is first mapped to its basic entity, the
						// same step checkEntity applies to list entries, so both paths yield
						// adapters of the same kinds.
						int entityHandle = getAcisContext().getBasicEntity(tempProblemDescription.problemEntityHandle);
						com.renvonix.topology.ITopologyObject problemTopObj = getTopologyObject(entityHandle, partAdapter);
						checkTopologyDescription.addObjectDescription(problemTopObj, tempProblemDescription.problemDesciption);
						currentIndex = endIndex;
					}
				}
			}
			catch (System.Exception)
			{
				// Any parse failure, such as a marker with no number after it, discards every
				// collected description and leaves only a localized notice in the prefix.
				checkTopologyDescription.clear();
				checkTopologyDescription.setPrefix(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_ERRORWARN_DETAILS_NOT"));
				return ;
			}
		}
		
		/// <summary>
		/// Index of the first digit at or after startIndex, or -1 if there is none.
		/// </summary>
		private static int nextDigit(System.String sourceString, int startIndex)
		{
			for (int i = startIndex; i < com.ms.vjsharp.lang.StringImpl.length(sourceString); i++)
			{
				if (java.lang.Character.isDigit(com.ms.vjsharp.lang.StringImpl.charAt(sourceString, i)))
				{
					return i;
				}
			}
			return - 1;
		}
		
		/// <summary>
		/// Index of the first non-digit at or after startIndex, or -1 when the digits run to the
		/// end of the string.
		/// </summary>
		private static int nextNonDigit(System.String sourceString, int startIndex)
		{
			for (int i = startIndex; i < com.ms.vjsharp.lang.StringImpl.length(sourceString); i++)
			{
				if (!java.lang.Character.isDigit(com.ms.vjsharp.lang.StringImpl.charAt(sourceString, i)))
				{
					return i;
				}
			}
			return - 1;
		}
		
		/// <summary>
		/// Wraps a handle in the adapter for its kind, testing edge, face, vertex and body in that
		/// order; handle 0 and any other kind give null. Each call makes the adapter through that
		/// class's newInstance.
		/// </summary>
		private static com.renvonix.topology.ITopologyObject getTopologyObject(int entity_handle, ACISPartAdapter partAdapter)
		{
			ACISUTILSLib.IACISPart acisPart = partAdapter.getPart();
			if (entity_handle == 0)
			{
				return null;
			}
			else if (acisPart.entityIsEdge(entity_handle))
			{
				return ACISEdgeAdapter.newInstance(partAdapter, entity_handle);
			}
			else if (acisPart.entityIsFace(entity_handle))
			{
				return ACISFaceAdapter.newInstance(partAdapter, entity_handle);
			}
			else if (acisPart.entityIsVertex(entity_handle))
			{
				return ACISVertexAdapter.newInstance(partAdapter, entity_handle);
			}
			else if (acisPart.entityIsBody(entity_handle))
			{
				return ACISBodyAdapter.newInstance(partAdapter, entity_handle);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Decodes a kernel figure definition into a 3D figure by passing a null plane. Types 4 and
		/// 5 have no 3D form and return null after a failed assertion; the null passes through the
		/// cast.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.renvonix.geometry.FigureXYZ generateFigureXYZ(int figureType, double[] figureDefinitionData)
		{
			com.renvonix.geometry.Figure tempFigure = null;
			
			tempFigure = generateFigureFromDefinitionData(null, figureType, figureDefinitionData);
			
			com.renvonix.geometry.FigureXYZ returnValue = (com.renvonix.geometry.FigureXYZ) tempFigure;
			
			return returnValue;
		}
		
		
		/// <summary>
		/// Decodes into a figure in the plane's UV coordinates. The cast expects a UV figure or
		/// null, which is what each branch of the decoder returns when a plane is given.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.renvonix.geometry.FigureUV generateFigureUV(com.renvonix.geometry.PlaneXYZ projectionPlane, int figureType, double[] figureDefinitionData)
		{
			com.renvonix.geometry.Figure tempFigure = null;
			tempFigure = generateFigureFromDefinitionData(projectionPlane, figureType, figureDefinitionData);
			return (com.renvonix.geometry.FigureUV) tempFigure;
		}
		
		/// <summary>
		/// A non-null projectionPlane selects UV output, and every 3D point read from
		/// figureDefinitionData is then mapped with mapXYZtoUV; with a null plane, the 3D figure is
		/// built. figureType selects the record layout: 1 point, 2 line, 3 circle or ellipse, 4
		/// interpolated point run, 5 composite, 6 B-spline.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static com.renvonix.geometry.Figure generateFigureFromDefinitionData(com.renvonix.geometry.PlaneXYZ projectionPlane, int figureType, double[] figureDefinitionData)
		{
			try
			{
				bool returnUV = false;
				
				if (projectionPlane != null)
				{
					returnUV = true;
				}
				
				com.renvonix.geometry.PointXYZ point1 = null;
				com.renvonix.geometry.PointUV tempUV = null;
				com.renvonix.geometry.PointXYZ startPointXYZ = null;
				com.renvonix.geometry.PointXYZ endPointXYZ = null;
				com.renvonix.geometry.PointUV startPointUV = null;
				com.renvonix.geometry.PointUV endPointUV = null;
				
				switch (figureType)
				{
					// Type 1 is one point, three values. In UV it becomes a zero-length LineUV
					// from the point to itself; in 3D it becomes a NodeXYZ.
					case 1:
					{
						com.renvonix.utils.ErrorHandling.assert(figureDefinitionData.Length == 3);
						point1 = new com.renvonix.geometry.PointXYZ(figureDefinitionData[0], figureDefinitionData[1], figureDefinitionData[2]);
						if (returnUV)
						{
							tempUV = projectionPlane.mapXYZtoUV(point1);
							return new com.renvonix.geometry.LineUV(tempUV, tempUV);
						}
						return new com.renvonix.geometry.NodeXYZ(point1);
					}
					// Type 2 is a line: start x, y, z, then end x, y, z.
					case 2:
					{
						com.renvonix.utils.ErrorHandling.assert(figureDefinitionData.Length == 6);
						startPointXYZ = new com.renvonix.geometry.PointXYZ(figureDefinitionData[0], figureDefinitionData[1], figureDefinitionData[2]);
						endPointXYZ = new com.renvonix.geometry.PointXYZ(figureDefinitionData[3], figureDefinitionData[4], figureDefinitionData[5]);
						if (returnUV)
						{
							startPointUV = projectionPlane.mapXYZtoUV(startPointXYZ);
							endPointUV = projectionPlane.mapXYZtoUV(endPointXYZ);
							return new com.renvonix.geometry.LineUV(startPointUV, endPointUV);
						}
						return new com.renvonix.geometry.LineXYZ(startPointXYZ, endPointXYZ);
					}
					// Type 3 holds 17 values, the length written as OPCODE_DESIGN_BOOLEAN. The
					// slots are start 0-2, end 3-5, center 6-8, major-axis vector 9-11, major
					// radius 12, minor value 13, and normal 14-16. The minor value is compared
					// with 1.0 and later scales the minor-axis vector, so it acts as a
					// minor-to-major ratio. A value within 1e-6 of 1 gives a circle or arc, a
					// value below 1 gives an ellipse or elliptical arc, and a value above 1 falls
					// through to null.
					case 3:
					{
						com.renvonix.utils.ErrorHandling.assert(figureDefinitionData.Length == OPCODE_DESIGN_BOOLEAN);
						com.renvonix.geometry.PointXYZ centerXYZ = null;
						com.renvonix.geometry.PointUV centerUV = null;
						startPointXYZ = new com.renvonix.geometry.PointXYZ(figureDefinitionData[0], figureDefinitionData[1], figureDefinitionData[2]);
						endPointXYZ = new com.renvonix.geometry.PointXYZ(figureDefinitionData[3], figureDefinitionData[4], figureDefinitionData[5]);
						centerXYZ = new com.renvonix.geometry.PointXYZ(figureDefinitionData[6], figureDefinitionData[7], figureDefinitionData[8]);
						if (returnUV)
						{
							startPointUV = projectionPlane.mapXYZtoUV(startPointXYZ);
							endPointUV = projectionPlane.mapXYZtoUV(endPointXYZ);
							centerUV = projectionPlane.mapXYZtoUV(centerXYZ);
						}
						double majRadius = figureDefinitionData[OPCODE_DRAFT];
						double minRadius = figureDefinitionData[OPCODE_REMOVE_FACES];
						com.renvonix.geometry.VectorXYZ normal = new com.renvonix.geometry.VectorXYZ(figureDefinitionData[OPCODE_OFFSET_FACES], figureDefinitionData[OPCODE_MOVE_FACES], figureDefinitionData[OPCODE_HELIX]);
						com.renvonix.geometry.VectorXYZ majRadXYZ = new com.renvonix.geometry.VectorXYZ(figureDefinitionData[9], figureDefinitionData[OPCODE_SHELL], figureDefinitionData[OPCODE_BLEND_VERTEX]);
						if (System.Math.Abs(minRadius - 1.0) < 0.000001)
						{
							// Equal start and end points mean a closed curve. In 3D the circle is
							// built on a plane through the center, set up from the normal and the
							// major-axis vector, with radius majRadius, and its center is then set
							// explicitly.
							if (startPointXYZ.Equals(endPointXYZ))
							{
								if (returnUV)
								{
									return new com.renvonix.geometry.CircleUV(centerUV, startPointUV);
								}
								else
								{
									com.renvonix.geometry.PlaneXYZ plane = new com.renvonix.geometry.PlaneXYZ(centerXYZ, normal, majRadXYZ);
									com.renvonix.geometry.CircleXYZ circleXYZ = new com.renvonix.geometry.CircleXYZ(plane, majRadius);
									circleXYZ.setCenter(centerXYZ);
									return circleXYZ;
								}
							}
							else
							{
								if (returnUV)
								{
									com.renvonix.geometry.VectorUV v1 = new com.renvonix.geometry.VectorUV(centerUV, startPointUV);
									com.renvonix.geometry.VectorUV v2 = new com.renvonix.geometry.VectorUV(centerUV, endPointUV);
									// The UV arc is drawn only when the radius exceeds 1e-6 and
									// the angle at the center between start and end also exceeds
									// 1e-6 radians; otherwise a straight LineUV joins the two
									// points. With center (0,0), start (1,0) and end (0,1), the
									// angle is about 1.571, so the result is an arc.
									if (majRadius > 0.000001 && System.Math.Acos(v1.dotProduct(v2) / (v1.getLength() * v2.getLength())) > 0.000001)
									{
										return new com.renvonix.geometry.CircularArcUV(centerUV, startPointUV, endPointUV, true);
									}
									else
									{
										return new com.renvonix.geometry.LineUV(startPointUV, endPointUV);
									}
								}
								else
								{
									// The 3D branch always builds the arc, with no degeneracy
									// test.
									return new com.renvonix.geometry.CircularArcXYZ(centerXYZ, startPointXYZ, endPointXYZ, normal, true);
								}
							}
						}
						else if (minRadius < 1.0)
						{
							com.renvonix.geometry.PointUV majAxisUV = null;
							com.renvonix.geometry.PointUV minAxisUV = null;
							majRadXYZ = new com.renvonix.geometry.VectorXYZ(figureDefinitionData[9], figureDefinitionData[OPCODE_SHELL], figureDefinitionData[OPCODE_BLEND_VERTEX]);
							// The minor axis is the normal crossed with the major vector, then
							// scaled by the ratio. With normal (0,0,1), major (2,0,0) and ratio
							// 0.5, the cross product is (0,2,0) and the minor vector is (0,1,0);
							// the axis end points are the center plus each vector.
							com.renvonix.geometry.VectorXYZ minRadXYZ = normal.crossProduct(majRadXYZ).scale(minRadius);
							com.renvonix.geometry.PointXYZ majAxisXYZ = centerXYZ.add(majRadXYZ.asPoint());
							com.renvonix.geometry.PointXYZ minAxisXYZ = centerXYZ.add(minRadXYZ.asPoint());
							if (returnUV)
							{
								majAxisUV = projectionPlane.mapXYZtoUV(majAxisXYZ);
								minAxisUV = projectionPlane.mapXYZtoUV(minAxisXYZ);
							}
							
							if (startPointXYZ.Equals(endPointXYZ))
							{
								if (returnUV)
								{
									return new com.renvonix.geometry.EllipseUV(centerUV, majAxisUV, minAxisUV);
								}
								else
								{
									return new com.renvonix.geometry.EllipseXYZ(centerXYZ, majAxisXYZ, minAxisXYZ);
								}
							}
							else
							{
								if (returnUV)
								{
									com.renvonix.geometry.VectorUV v1 = new com.renvonix.geometry.VectorUV(centerUV, startPointUV);
									com.renvonix.geometry.VectorUV v2 = new com.renvonix.geometry.VectorUV(centerUV, endPointUV);
									// By operator precedence this reads as (majRadius <= 1e-6 and
									// majRadius * minRadius <= 1e-6) or angle <= 1e-6. A tiny
									// radius, or a near-zero angle between start and end, gives a
									// straight LineUV instead of an elliptical arc.
									if (majRadius <= 0.000001 && majRadius * minRadius <= 0.000001 || System.Math.Acos(v1.dotProduct(v2) / (v1.getLength() * v2.getLength())) <= 0.000001)
									{
										return new com.renvonix.geometry.LineUV(startPointUV, endPointUV);
									}
									else
									{
										return new com.renvonix.geometry.EllipticalArcUV(centerUV, majAxisUV, minAxisUV, startPointUV, endPointUV, true);
									}
								}
								else
								{
									return new com.renvonix.geometry.EllipticalArcXYZ(centerXYZ, majAxisXYZ, minAxisXYZ, startPointXYZ, endPointXYZ, true);
								}
							}
						}
						// Reached when minRadius is neither within 1e-6 of 1 nor below 1; no
						// figure is built for that case.
						return null;
					}
					// Type 4 is a flat run of x, y, z triples turned into an interpolating curve
					// in UV; it has no 3D form.
					case 4:
					{
						if (!returnUV)
						{
							com.renvonix.utils.ErrorHandling.assert(false, "ACISEntityAdapter.generateFigureUV() Case 4 Failure ");
							return null;
						}
						com.fenvovio.jgl.Sequence points = new com.fenvovio.jgl.Array();
						int tempPointIndex = 0;
						com.renvonix.geometry.PointXYZ prevUV = com.renvonix.geometry.PointXYZ.ORIGIN_XYZ;
						bool firstPoint = true;
						// A point is dropped when the sum of its absolute coordinate differences
						// from the last kept point is below 0.0002; the first point is always
						// kept. For (0,0,0), (0.0001,0,0), (1,0,0), the second point differs by
						// 0.0001 and is skipped, leaving two points. If the length is not a
						// multiple of three, the triple read runs past the end and throws, and
						// that exception is wrapped.
						while (tempPointIndex < figureDefinitionData.Length)
						{
							point1 = new com.renvonix.geometry.PointXYZ(figureDefinitionData[tempPointIndex++], figureDefinitionData[tempPointIndex++], figureDefinitionData[tempPointIndex++]);
							if (firstPoint == true)
							{
								firstPoint = false;
							}
							else if ((System.Math.Abs(point1.x - prevUV.x) + System.Math.Abs(point1.y - prevUV.y) + System.Math.Abs(point1.z - prevUV.z)) < 0.00019999999999999998)
							{
								continue;
							}
                                // Only kept points are projected. prevUV holds the last kept point
                                // in 3D, because the repeat test compares 3D coordinates.
                                points.add(projectionPlane.mapXYZtoUV(point1));
							prevUV = point1;
						}
						// The projected points are flattened into u, v pairs, two doubles per
						// point, in insertion order.
						double[] tempPts = new double[points.size() * 2];
						int ptsIndex = 0;
						com.fenvovio.jgl.ForwardIterator enumPoints = points.start();
						while (enumPoints.hasMoreElements())
						{
							com.renvonix.geometry.PointUV pointUV = (com.renvonix.geometry.PointUV)enumPoints.@get();
							tempPts[ptsIndex] = pointUV.u;
							tempPts[ptsIndex + 1] = pointUV.v;
							ptsIndex += 2;
							enumPoints.advance();
						}
						com.renvonix.geometry.FigureUV f = null;
						// Interpolates a degree-3 B-spline through the pairs, with the four
						// optional arguments null. If that returns null, the points are printed to
						// standard output and kept as a SplineUV instead.
						f = com.renvonix.utils.CalculatorUV.getSingleton().createBSplineByInterpolation(tempPts, 3, null, null, null, null);
						if (f == null)
						{
							// BSPLINE failed .. so create a SplineUV - shouldnt happen
							java.lang.System.@out.println("Points" + points.size() + "  " + points.ToString());
							f = new com.renvonix.geometry.SplineUV();
							((com.renvonix.geometry.SplineUV) f).addPoints(points);
						}
						com.renvonix.utils.ErrorHandling.assert(f != null, "ACISEntityAdapter.generateFigureUV() Case 4 Failure ");
						return f;
					}
					// Type 5 is a run of records, each a code, a size, then size values; each
					// record is decoded with a recursive generateFigureUV call and added to one
					// composite in order. For example, [2, 6, six values, 1, 3, three values]
					// gives a line followed by a zero-length point line, with defPos advancing by
					// 2 + 6 and then 2 + 3. Codes and sizes are read from doubles through
					// doubleToInt.
					case 5:
					{
						if (!returnUV)
						{
							com.renvonix.utils.ErrorHandling.assert(false, "ACISEntityAdapter.generateFigureUV() Case 5 Failure ");
							return null;
						}
						com.renvonix.geometry.CompositeFigureUV tempComposite = new com.renvonix.geometry.CompositeFigureUV();
						int defPos = 0;
						while (defPos < figureDefinitionData.Length)
						{
							int figCode = com.ms.vjsharp.util.Utilities.doubleToInt(figureDefinitionData[defPos++]);
							int figSize = com.ms.vjsharp.util.Utilities.doubleToInt(figureDefinitionData[defPos++]);
							double[] figDef = new double[figSize];
							for (int k = 0; k < figSize; k++)
							{
								figDef[k] = figureDefinitionData[defPos + k];
							}
							com.renvonix.geometry.FigureUV tempFigUV = generateFigureUV(projectionPlane, figCode, figDef);
							tempComposite.addFigure(tempFigUV);
							defPos += figSize;
						}
						return tempComposite;
					}
					case 6:
					{
						// B-spline definition: degree, open flags, rational flag, point count, knot count,
						// then the points, the knots and (for rational curves) the weights
						int tDegree = new java.lang.Double(figureDefinitionData[0]).intValue();
						// Slot 1 is read as the open-end flag and slot 2 as the open-start flag.
						// The curve constructors below take open-start before open-end, and each
						// flag counts as set when it is greater than 0.
						double tOpenEnd = figureDefinitionData[1];
						double tOpenStart = figureDefinitionData[2];
						double tRational = figureDefinitionData[3];
						int numOfPoints = new java.lang.Double(figureDefinitionData[4]).intValue();
						int numOfKnots = new java.lang.Double(figureDefinitionData[5]).intValue();
						// Point data starts at index 6, with three values per point, then the
						// knots, then one weight per point when the curve is rational. Degree 3
						// with 4 points and 8 knots, not rational, needs 6 + 12 + 8 = 26 values.
						int index = 6;
						int j1 = 0;
						com.fenvovio.jgl.Sequence tmpPointVector = new com.fenvovio.jgl.Array();
						for (j1 = 0; j1 < numOfPoints; j1++)
						{
							com.renvonix.geometry.PointXYZ tmpPoint = new com.renvonix.geometry.PointXYZ(figureDefinitionData[index], figureDefinitionData[index + 1], figureDefinitionData[index + 2]);
							if (returnUV)
							{
                                    tmpPointVector.add(projectionPlane.mapXYZtoUV(tmpPoint));
							}
							else
							{
                                    tmpPointVector.add(tmpPoint);
							}
							index += 3;
						}
						// UV output stores two doubles per point and 3D output three.
						int tmpSize = (!returnUV) ? tmpPointVector.size() * 3 : tmpPointVector.size() * 2;
						double[] points = new double[tmpSize];
						
						j1 = 0;
						com.fenvovio.jgl.ForwardIterator tempI = tmpPointVector.start();
						while (tempI.hasMoreElements())
						{
							if (returnUV)
							{
								com.renvonix.geometry.PointUV pointUV = (com.renvonix.geometry.PointUV)tempI.@get();
								points[j1] = pointUV.u;
								points[j1 + 1] = pointUV.v;
								j1 += 2;
							}
							else
							{
								com.renvonix.geometry.PointXYZ tempXYZ = (com.renvonix.geometry.PointXYZ)tempI.@get();
								points[j1] = tempXYZ.x;
								points[j1 + 1] = tempXYZ.y;
								points[j1 + 2] = tempXYZ.z;
								j1 += 3;
							}
							tempI.advance();
						}
						double[] knots = new double[numOfKnots];
						for (j1 = 0; j1 < numOfKnots; j1++)
						{
							knots[j1] = figureDefinitionData[index];
							index++;
						}
						double[] weights = null;
						// Weights are read only when the rational flag is above 0; otherwise null
						// is passed and the constructor receives no weights.
						if (tRational > 0)
						{
							weights = new double[numOfPoints];
							for (j1 = 0; j1 < numOfPoints; j1++)
							{
								weights[j1] = figureDefinitionData[index];
								index++;
							}
						}
						
						if (returnUV)
						{
							return new com.renvonix.geometry.BSplineCurveUV(tDegree, tOpenStart > 0, tOpenEnd > 0, numOfPoints, points, weights, knots);
						}
						else
						{
							return new com.renvonix.geometry.BSplineCurveXYZ(tDegree, tOpenStart > 0, tOpenEnd > 0, numOfPoints, points, weights, knots);
						}
					}
				}
				
				// An unknown figureType asserts false and, if execution continues, returns a
				// degenerate figure at the origin: a zero-length LineUV in UV mode or a NodeXYZ in
				// 3D.
				com.renvonix.utils.ErrorHandling.assert(false, "Unknown geometry type");
				point1 = new com.renvonix.geometry.PointXYZ(0, 0, 0);
				if (returnUV)
				{
					tempUV = projectionPlane.mapXYZtoUV(point1);
					return new com.renvonix.geometry.LineUV(tempUV, tempUV);
				}
				else
				{
					return new com.renvonix.geometry.NodeXYZ(point1);
				}
			}
			catch (System.Exception ex)
			{
				// Any exception while decoding, such as an index past the end of a short array or
				// a failure in a mapping or curve constructor, is rethrown as
				// ACISRuntimeException.
				throw new ACISRuntimeException(ex);
			}
		}
		
		/// <summary>
		/// Always false here, and setIsSectioned ignores its argument, so the flag cannot be
		/// changed on this class.
		/// </summary>
		public virtual bool isSectioned()
		{
			return false;
		}
		
		public virtual void  setIsSectioned(bool isSectioned)
		{
		}
		
		/// <summary>
		/// Runs the same kernel check and bucketing as checkEntity, with these differences. The
		/// error list is walked without first testing its handle, and the report bytes are
		/// converted to a string unconditionally. translateDescripArray is told there is no problem
		/// topology. The prefix becomes a fixed English summary of "label,count" lines with no
		/// flagged counts, and on failure it clears in the same way but with a fixed English
		/// message.
		/// </summary>
		public static void  checkProperties(ACISPartAdapter partAdapter, int entityToCheck, int checkLevel, com.fenvovio.jgl.Sequence badTopologyObjects, com.renvonix.topology.CheckTopologyDescription checkTopologyDescription)
		{
			try
			{
				int[] errorListArray;
				errorListArray = new int[1];
				System.Array nextEntityArray;
				nextEntityArray = new sbyte[0];
				int nextEntity = - 1;
				
				getAcisContext().entityCheck(entityToCheck, checkLevel, ref errorListArray[0], ref nextEntityArray);
				
				com.fenvovio.jgl.Array allEdgeVector = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Array allFaceVector = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Array allVertexVector = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Array allBodyVector = new com.fenvovio.jgl.Array();
				// take the entity_handle's and get the Java ACIS Domain objects
				getAcisContext().listInit(errorListArray[0]);
				while ((nextEntity = getAcisContext().listGetNext(errorListArray[0])) != 0)
				{
					int errorDomain = getAcisContext().getBasicEntity(nextEntity);
					
					com.renvonix.topology.ITopologyObject topObj = getTopologyObject(errorDomain, partAdapter);
					if (topObj != null)
					{
						if (topObj is ACISEdgeAdapter)
						{
							if (!allEdgeVector.contains(topObj))
							{
								((com.fenvovio.jgl.Container) allEdgeVector).add(topObj);
							}
						}
						else if (topObj is ACISFaceAdapter)
						{
							if (!allFaceVector.contains(topObj))
							{
								((com.fenvovio.jgl.Container) allFaceVector).add(topObj);
							}
						}
						else if (topObj is ACISVertexAdapter)
						{
							if (!allVertexVector.contains(topObj))
							{
								((com.fenvovio.jgl.Container) allVertexVector).add(topObj);
							}
						}
						else
						{
							if (!allBodyVector.contains(topObj))
							{
								((com.fenvovio.jgl.Container) allBodyVector).add(topObj);
							}
						}
					}
				}
				// Appended in the same face, edge, vertex, body order as in checkEntity.
				com.fenvovio.jgl.ForwardIterator faceIterator = allFaceVector.start();
				while (!faceIterator.atEnd())
				{
                    badTopologyObjects.add((com.renvonix.topology.ITopologyObject)faceIterator.@get());
					faceIterator.advance();
				}

				com.fenvovio.jgl.ForwardIterator edgeIterator = allEdgeVector.start();
				while (!edgeIterator.atEnd())
				{
                    badTopologyObjects.add((com.renvonix.topology.ITopologyObject)edgeIterator.@get());
					edgeIterator.advance();
				}
				
				com.fenvovio.jgl.ForwardIterator vertexIterator = allVertexVector.start();
				while (!vertexIterator.atEnd())
				{
                    badTopologyObjects.add((com.renvonix.topology.ITopologyObject)vertexIterator.@get());
					vertexIterator.advance();
				}

				com.fenvovio.jgl.ForwardIterator bodyIterator = allBodyVector.start();
				while (!bodyIterator.atEnd())
				{
                    badTopologyObjects.add((com.renvonix.topology.ITopologyObject)bodyIterator.@get());
					bodyIterator.advance();
				}
				// get the error description string
				sbyte[] tempArray = (sbyte[]) nextEntityArray;
				System.String errorDescriptionString = com.ms.vjsharp.lang.StringImpl.createString(tempArray);
				bool haveProblemTopology = false;
				
				// Parse the desStr and extract Description for each fault node.  Populate the checkTopologyDescription object.
				translateDescripArray(errorDescriptionString, checkTopologyDescription, partAdapter, haveProblemTopology);
				
				// Set Topology Summery to object prefix
				com.renvonix.topology.TopologySummary summary = getTopologySummary(entityToCheck, 377517331, partAdapter);
				// The summary lists eleven kinds, one per line, each label and kernel count
				// separated by a comma, under a two-line heading.
				System.String topologyString = "Topology Summary:\n" + "-----------------\n" + "Bodies" + "," + summary.getBodyCount() + "\n" + "Faces" + "," + summary.getFaceCount() + "\n" + "Edges" + "," + summary.getEdgeCount() + "\n" + "Vertices" + "," + summary.getVertexCount() + "\n" + "Lumps" + "," + summary.getLumpCount() + "\n" + "Shells" + "," + summary.getShellCount() + "\n" + "Loops" + "," + summary.getLoopCount() + "\n" + "Coedges" + "," + summary.getCoedgeCount() + "\n" + "TEdges" + "," + summary.getTEdgeCount() + "\n" + "TVertices" + "," + summary.getTVertexCount() + "\n" + "TCoedges" + "," + summary.getTCoedgeCount() + "\n";
				checkTopologyDescription.setPrefix(topologyString);
			}
			catch (System.Exception ex)
			{
				System.Exception error = ex;
				
				checkTopologyDescription.clear();
				checkTopologyDescription.setPrefix("Check part operation failed.  Try again using a lower accuracy setting");
				checkTopologyDescription.setErrorOccurred(true);
		
				// Remove all bad ftdata from the Check/Heal update
				badTopologyObjects.clear();
			}
		}
		
		
		
		/// <summary>
		/// Lays a full autograph out one field a line: it is a row of autograph sets "[...]",
		/// each a row of autographs "(type,ordinal[,state,sub-state][,op-code]...)" whose opdata
		/// holds nested sets or ",value" items.
		/// </summary>
		public static System.String formatFullAutographString(System.String fullAutographString, System.String prefix)
		{
			// Tokenizes with returnDelims set, so brackets and commas come back as tokens among
			// the numbers. Each top-level set must start with [; the loop stops at the end of
			// input or at the first token that is not [. nestIndex is a one-element array shared
			// by reference through the recursion. It is raised before every set, autograph and
			// opdata block and never lowered, so the number ending each line is a running block
			// count rather than a depth, and each block's opening and closing lines show the same
			// number.
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(fullAutographString, BEGIN_AUTOGRAPH_SET_TOKEN + END_AUTOGRAPH_SET_TOKEN + BEGIN_AUTOGRAPH_TOKEN + END_AUTOGRAPH_TOKEN + ",", true);
			int[] nestIndex = new int[1];
			System.String returnValue = prefix;
			// Trace for "[(514,2)]": set 1 opens with number 1, autograph 1 with 2, and its opdata
			// with 3. The vertex has no state or op-code fields, the opdata loop meets ) at once,
			// and the set closes on ].
			int autographSetIndex = 0;
			while (stringTokenizer.hasMoreTokens() && com.ms.vjsharp.lang.StringImpl.equals(stringTokenizer.nextToken(), BEGIN_AUTOGRAPH_SET_TOKEN))
			{
				autographSetIndex += 1;
				nestIndex[0] = nestIndex[0] + 1;
				returnValue = returnValue + formatAutographSetString(stringTokenizer, autographSetIndex, "", nestIndex);
			}
			return returnValue;
		}

		private static System.String formatOrdinalIndex(int ordinalIndex)
		{
			// A negative ordinal marks an entity that has no place in its owner's list.
			return ordinalIndex < 0 ? "NONE" : java.lang.Integer.toString(ordinalIndex);
		}

		private static System.String formatSubStateID(int subStateID)
		{
			return subStateID < 0 ? "NONE" : java.lang.Integer.toString(subStateID);
		}

		private static System.String formatOpdataValue(System.String value)
		{
			return "Value        : " + value;
		}

		/// <summary>
		/// Formats one set after its [ has been consumed: a header line, then each autograph that
		/// starts with (, then a footer when the set ends on ]. token keeps the last token read, so
		/// the footer check sees what stopped the loop.
		/// </summary>
		private static System.String formatAutographSetString(java.util.StringTokenizer stringTokenizer, int autographSetIndex, System.String prefixString, int[] nestIndex)
		{
			int nestingIndex = nestIndex[0];
            System.String workingString1 = prefixString + "+AUTOGRAPH SET [" + autographSetIndex + "]";
			workingString1 = padString(workingString1, nestingIndex);
			
			System.String returnValue = workingString1;
			
			int autographIndex = 0;
			System.String token = null;
			while (stringTokenizer.hasMoreTokens() && com.ms.vjsharp.lang.StringImpl.equals(token = stringTokenizer.nextToken(), BEGIN_AUTOGRAPH_TOKEN))
			{
				autographIndex += 1;
				nestIndex[0] = nestIndex[0] + 1;
				System.String tempString = formatAutographString(stringTokenizer, autographIndex, prefixString + ".  ", nestIndex);
				returnValue = returnValue + tempString;
			}
			
			System.String workingString2;
			if (com.ms.vjsharp.lang.StringImpl.equals(token, END_AUTOGRAPH_SET_TOKEN))
			{
				workingString2 = prefixString + "-AUTOGRAPH SET [" + autographSetIndex + "]";
				workingString2 = padString(workingString2, nestingIndex);
				returnValue = returnValue + workingString2;
			}
			else
			{
				// Any other stopping token discards everything built for this set and returns a
				// single marker line, which the caller appends like normal output.
				returnValue = "%%%%%%%% SYNTEX ERROR IN AUTOGRAPH SET STRING %%%%%%%%\n";
			}
			
			return returnValue;
		}
		
		
		/// <summary>
		/// Reads fields in a fixed order after the ( token: type, ordinal, then state and sub-state
		/// for faces, then op-code for every type except vertex, then the opdata block up to ).
		/// Each field is preceded by a separator token that is read into tempItem and not checked.
		/// "(512,1,10,0,1)" shows FACE, ordinal 1, state 10, sub-state 0 and op-code SPLIT_FACE;
		/// the edge "(513,3,6)" shows EDGE, 3 and CHAMFER_EDGE.
		/// </summary>
		private static System.String formatAutographString(java.util.StringTokenizer stringTokenizer, int autographIndex, System.String prefixString, int[] nestIndex)
		{
			int nestingIndex = nestIndex[0];
			
            System.String returnValue = prefixString + "+AUTOGRAPH [" + autographIndex + "]";
			returnValue = padString(returnValue, nestingIndex);
			
			System.String tempItem;
			System.String item = stringTokenizer.nextToken();
			// A non-numeric field makes the Integer constructor throw NumberFormatException, and
			// nothing in the formatter catches it.
			java.lang.Integer topologyTypeObject = new java.lang.Integer(item);
			int topologyType = topologyTypeObject.intValue();
            System.String tempString = returnValue + prefixString + ".  " + "Topology Type: " + getTopologyTypeString(topologyType) + "\n";
			returnValue = tempString;
			tempItem = stringTokenizer.nextToken();
			item = stringTokenizer.nextToken();
			java.lang.Integer ordinalIndexObject = new java.lang.Integer(item);
			int ordinalIndex = ordinalIndexObject.intValue();
            tempString = returnValue + prefixString + ".  " + "Ordinal Index: " + formatOrdinalIndex(ordinalIndex) + "\n";
			returnValue = tempString;
			
			if (topologyType == FACE_TOPOLOGY_TYPE)
			{
				tempItem = stringTokenizer.nextToken();
				item = stringTokenizer.nextToken();
				java.lang.Integer stateIDObject = new java.lang.Integer(item);
				int stateID = stateIDObject.intValue();
                tempString = returnValue + prefixString + ".  " + "State ID     : " + stateID + "\n";
				returnValue = tempString;
				tempItem = stringTokenizer.nextToken();
				item = stringTokenizer.nextToken();
				java.lang.Integer subStateIDObject = new java.lang.Integer(item);
				int subStateID = subStateIDObject.intValue();
                tempString = returnValue + prefixString + ".  " + "Sub-State ID : " + formatSubStateID(subStateID) + "\n";
				returnValue = tempString;
			}
			
			if (topologyType != VERTEX_TOPOLOGY_TYPE)
			{
				tempItem = stringTokenizer.nextToken();
				item = stringTokenizer.nextToken();
				java.lang.Integer opCodeObject = new java.lang.Integer(item);
				int opCode = opCodeObject.intValue();
                tempString = returnValue + prefixString + ".  " + "Op-Code      : " + getOpcodeString(opCode) + "\n";
				returnValue = tempString;
			}
			
			// The opdata block gets its own running number, taken after the autograph's.
			nestIndex[0] = nestIndex[0] + 1;
            tempString = returnValue + formatOpDataString(stringTokenizer, prefixString + ".  ", nestIndex);
			returnValue = tempString;
            tempString = prefixString + "-AUTOGRAPH [" + autographIndex + "]";
			tempString = padString(tempString, nestingIndex);
			returnValue = returnValue + tempString;
			
			return returnValue;
		}
		
		
		/// <summary>
		/// Formats the opdata that follows an autograph's fixed fields. Each [ starts a nested set
		/// that is formatted recursively, each comma is followed by one value token printed as a
		/// Value line, and the block must end on ). nextToken is called without a hasMoreTokens
		/// check, so a string that ends early throws NoSuchElementException.
		/// </summary>
		private static System.String formatOpDataString(java.util.StringTokenizer stringTokenizer, System.String prefixString, int[] nestIndex)
		{
			int nestingIndex = nestIndex[0];
            System.String workingString1 = prefixString + "+Opdata :";
			workingString1 = padString(workingString1, nestingIndex);
			
			System.String returnValue = workingString1;
			
			int autographSetIndex = 0;
			System.String token;
			while (com.ms.vjsharp.lang.StringImpl.equals(token = stringTokenizer.nextToken(), BEGIN_AUTOGRAPH_SET_TOKEN) || com.ms.vjsharp.lang.StringImpl.equals(token, ","))
			{
				if (com.ms.vjsharp.lang.StringImpl.equals(token, BEGIN_AUTOGRAPH_SET_TOKEN))
				{
					autographSetIndex += 1;
					nestIndex[0] = nestIndex[0] + 1;
                    System.String tempString = formatAutographSetString(stringTokenizer, autographSetIndex, prefixString + ".  ", nestIndex);
					returnValue = returnValue + tempString;
				}
				else
				{
					token = stringTokenizer.nextToken();
                    // Example: the opdata ",2.5)" gives one line ending in "Value        : 2.5",
                    // followed by the closing -Opdata line.
                    System.String tempString = returnValue + prefixString + ".  " + formatOpdataValue(token) + "\n";
					returnValue = tempString;
				}
			}
			
			System.String workingString2;
			if (com.ms.vjsharp.lang.StringImpl.equals(token, END_AUTOGRAPH_TOKEN))
			{
                workingString2 = prefixString + "-Opdata";
				workingString2 = padString(workingString2, nestingIndex);
				returnValue = returnValue + workingString2;
			}
			else
			{
				// A token other than ) discards the opdata text built so far and returns a marker
				// line in its place.
				returnValue = "%%%%%%%% SYNTEX ERROR IN AUTOGRAPH STRING %%%%%%%%\n";
			}
			
			return returnValue;
		}
		
		/// <summary>
		/// A label of up to 75 characters is padded with spaces to 76, then a space and the running
		/// number are added; the 18-character label "+AUTOGRAPH SET [1]" with number 1 becomes a
		/// 78-character line. Longer labels get only the newline and no number.
		/// </summary>
		private static System.String padString(System.String targetString, int nestingIndex)
		{
			if (com.ms.vjsharp.lang.StringImpl.length(targetString) > (FORMATED_AUTOGRAPAH_WIDTH - 5))
			{
                System.String returnValue = targetString + "\n";
				return returnValue;
			}
			
            System.String workingString = targetString + PADDING_STRING;
			workingString = com.ms.vjsharp.lang.StringImpl.substring(workingString, 0, FORMATED_AUTOGRAPAH_WIDTH - 4);
            System.String returnValue2 = workingString + " " + nestingIndex + "\n";
			return returnValue2;
		}
		
		/// <summary>
		/// Names the three topology codes; any other code prints as UNKNOWN rather than throwing.
		/// </summary>
		private static System.String getTopologyTypeString(int topologyType)
		{
			switch (topologyType)
			{
				case FACE_TOPOLOGY_TYPE:
					return "FACE";
				case EDGE_TOPOLOGY_TYPE:
					return "EDGE";
				case VERTEX_TOPOLOGY_TYPE:
					return "VERTEX";
				default:
					return "UNKNOWN";
			}
		}
		
		/// <summary>
		/// Maps op-code values to their names; values outside the two defined ranges print as
		/// UNKNOWN.
		/// </summary>
		private static System.String getOpcodeString(int opCode)
		{
			switch (opCode)
			{
				case OPCODE_UNDEFINED:
					return "UNDEFINED";
				case OPCODE_SPLIT_FACE:
					return "SPLIT_FACE";
				case OPCODE_MERGE_FACE:
					return "MERGE_FACE";
				case OPCODE_SWEEP_ALONG_VECTOR:
					return "SWEEP_ALONG_VECTOR";
				case OPCODE_SWEEP_ALONG_PATH:
					return "SWEEP_ALONG_PATH";
				case OPCODE_SWEEP_AROUND_AXIS:
					return "SWEEP_AROUND_AXIS";
				case OPCODE_CHAMFER_EDGE:
					return "CHAMFER_EDGE";
				case OPCODE_FILLET_EDGE:
					return "FILLET_EDGE";
				case OPCODE_CHAMFER_VERTEX:
					return "CHAMFER_VERTEX";
				case OPCODE_LOFT:
					return "LOFT";
				case OPCODE_SHELL:
					return "SHELL";
				case OPCODE_BLEND_VERTEX:
					return "BLEND_VERTEX";
				case OPCODE_DRAFT:
					return "DRAFT";
				case OPCODE_REMOVE_FACES:
					return "REMOVE_FACES";
				case OPCODE_OFFSET_FACES:
					return "OFFSET_FACES";
				case OPCODE_MOVE_FACES:
					return "MOVE_FACES";
				case OPCODE_HELIX:
					return "HELIX";
				case OPCODE_DESIGN_BOOLEAN:
					return "DESIGN_BOOLEAN";
				case OPCODE_TRIMMODEL:
					return "TRIMMODEL";
				case OPCODE_INSERT_SURFACE:
					return "INSERT_SURFACE";
				case OPCODE_THICKEN_SURFACE:
					return "THICKEN_SURFACE";
				case OPCODE_SM_TAB:
					return "SM_TAB";
				case OPCODE_SM_FLANGE:
					return "SM_FLANGE";
				case OPCODE_SM_DIMPLE:
					return "SM_DIMPLE";
				case OPCODE_SM_CORNERSEAM:
					return "SM_CORNERSEAM";
				case OPCODE_SM_UNBEND:
					return "SM_UNBEND";
				case OPCODE_SM_REBEND:
					return "SM_REBEND";
				default:
					return "UNKNOWN";
			}
		}
		
		/// <summary>
		/// This class keeps no reference to the context; each static helper asks the package
		/// singleton for it at the moment of the call.
		/// </summary>
		private static ACISUTILSLib.IACISContext getAcisContext()
		{
			return com.renvonix.acis.ACISPackage.getSingleton().getContext();
		}
		
		/// <summary>
		/// The object from base.MemberwiseClone is a shallow copy holding the same part reference
		/// and handle, so it compares equal to the original.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Mutable holder that translateDescripArray creates once and that
		/// extractProblemDescription overwrites for each report section.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class ProblemDescription
		{
			/// <summary>
			/// Handle parsed from the digits after entid, before it is mapped to its basic entity.
			/// </summary>
			public int problemEntityHandle;
			/// <summary>
			/// Text attached to that handle; when Warning: comes first, it begins with ": "
			/// followed by the warning text.
			/// </summary>
			public System.String problemDesciption;
			/// <summary>
			/// Index where the next section starts, the last index of the report when no section
			/// follows, or -1 when no usable section was found.
			/// </summary>
			public int problemEndIndex;

			[com.ms.vjsharp.cor.JavaFlags(2)]
			public ProblemDescription()
			{
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
