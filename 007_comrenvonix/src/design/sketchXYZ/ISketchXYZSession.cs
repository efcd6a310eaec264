/*
 * Declares the full contract of a sketch session, combining the edit, change, remote-observation
 * and replicated-method interfaces with three int result codes, two observation adjectives, and a
 * set of query and construction methods. The queries, such as findConstraints and
 * findPrimitivesRelatedTo, take reference figures or primitives and return untyped Sequences, so
 * callers cast the elements they read. The construction methods, such as newReferenceAxis and
 * newReferencePoint, return reference objects of the kinds the methods of
 * ISketchXYZSessionReplicated accept. Because that interface is a base, an implementer must supply
 * its methods too, and a caller holding an ISketchXYZSession can call them directly.
 */
namespace com.renvonix.design.sketchXYZ
{
	public interface ISketchXYZSession
			: com.renvonix.utils.IStandardEditHandler, com.renvonix.utils.IStandardChangeHandler, com.renvonix.net.IRemoteObservable, ISketchXYZSessionReplicated
	{
		/// Constants
		public const int SUCCESS = 0;
		/// <summary>
		/// These codes are const, so their values 0, 1 and 2 are copied into every calling assembly
		/// at build time. Changing one means rebuilding its callers, and the three must stay
		/// distinct to be told apart.
		/// </summary>
		public const int DCM_FAILURE = 1;
		public const int DESIGN_FAILURE = 2;

		/// Observation Adjectives
		public static readonly com.renvonix.utils.ObservationAdjective FIX_GEOMETRY = new com.renvonix.utils.ObservationAdjective();
		/// <summary>
		/// FIX_GEOMETRY and UNFIX_GEOMETRY are two separate objects, each created once when the
		/// interface's static fields are initialized. Because the fields are readonly, every reader
		/// gets the same two references.
		/// </summary>
		public static readonly com.renvonix.utils.ObservationAdjective UNFIX_GEOMETRY = new com.renvonix.utils.ObservationAdjective();

		bool canConstrainAngle(com.renvonix.constraint.IReferenceAxisXYZ refStart, com.renvonix.constraint.IReferenceAxisXYZ refEnd);

		bool canConstrainDistance(com.renvonix.constraint.IReferenceFigureXYZ refStart, com.renvonix.constraint.IReferenceFigureXYZ refEnd);

		bool canConstrainRadius(com.renvonix.constraint.IReferenceCircleXYZ refCircle);

		void cancel();

		/// <summary>
		/// The item Sequence and int type match addSketchRelations in the replicated base. This
		/// second overload adds helpPoints, as the longer addSketchRelations overload does.
		/// </summary>
		bool checkSketchRelations(int type, com.fenvovio.jgl.Sequence items);

		bool checkSketchRelations(int type, com.fenvovio.jgl.Sequence items, com.fenvovio.jgl.Sequence helpPoints);

		void commit();

		/// <summary>
		/// An implementer must provide both commit forms, and the signature does not fix which
		/// allowEmpty value the parameterless form uses.
		/// </summary>
		void commit(bool allowEmpty);

		com.fenvovio.jgl.Sequence findConstraints(com.renvonix.constraint.IReferenceFigureXYZ figureA);

		com.fenvovio.jgl.Sequence findConstraints(com.renvonix.constraint.IReferenceFigureXYZ refA, com.renvonix.constraint.IReferenceFigureXYZ refB);

		com.fenvovio.jgl.Sequence findExternalConstraints(IPrimitiveXYZ primitive);

		/// <summary>
		/// One overload starts from an IPrimitiveXYZ and this one from a reference figure. Both
		/// return a Sequence whose element type the signature does not state.
		/// </summary>
		com.fenvovio.jgl.Sequence findExternalConstraints(com.renvonix.constraint.IReferenceFigureXYZ figure);

		IFigurePrimitiveXYZ findNodePrimitive(com.renvonix.constraint.IReferencePointXYZ refPoint);

		IPrimitiveXYZ findPrimitiveForObject(com.renvonix.net.IRemote context, com.renvonix.net.IRemote source, bool display, bool rememberAssociation, bool isHelper);

		/// <summary>
		/// This overload adds an int primitiveID after source. In both forms, the three trailing
		/// bools (display, rememberAssociation, isHelper) share a type, so passing them in the
		/// wrong order still compiles; named arguments guard against that.
		/// </summary>
		IPrimitiveXYZ findPrimitiveForObject(com.renvonix.net.IRemote context, com.renvonix.net.IRemote source, int primitiveID, bool display, bool rememberAssociation, bool isHelper);

		IFigurePrimitiveXYZ findPrimitiveForPrimaryReferenceGeometry(com.renvonix.constraint.IReferenceFigureXYZ primaryRefGeom);

		IPrimitiveXYZ findPrimitiveWithEdgeEndAxisProducer(
				com.renvonix.net.IRemote context,
				com.renvonix.net.IRemote source,
				com.renvonix.geometry.PointXYZ pickPoint,
				bool display,
				bool rememberAssociation,
				bool isHelper);

		com.fenvovio.jgl.Sequence findPrimitivesRelatedTo(com.renvonix.constraint.IReferenceFigureXYZ referenceFigure);

		com.fenvovio.jgl.Sequence getConstraints();

		int getConstraintBalance();

		ISketchXYZ getSketch();

		IDesignSketchXYZ getDesignSketch();

		string getGeometryStatus(com.renvonix.constraint.IReferenceFigureXYZ figure);

		com.renvonix.engineering.IEngineeringSession getParameterSession();

		com.renvonix.engineering.IEngineeringSession getParameterSession(IDimensionPrimitiveXYZ dimension);

		com.fenvovio.jgl.Sequence getReferencePoints();

		com.renvonix.geometry.TransformXYZ getTransform();

		bool hasNormalPrimitiveXYZChanged(int index);

		bool hasEqualSizeConstraint(IFigurePrimitiveXYZ blockPrimitive);

		bool hasMidPointConstraint(IFigurePrimitiveXYZ blockPrimitive);

		IFigurePrimitiveXYZ newPrimitiveForObject(
				com.renvonix.design.IMember member,
				com.renvonix.net.IRemote source,
				com.renvonix.geometry.PointXYZ hitPoint,
				bool display,
				bool rememberAssociation,
				bool isHelper,
				IDesignSketch sketchUV);

		/// <summary>
		/// This takes the same parameters as newPrimitiveForObject plus a trailing forceInSolution
		/// flag, again after a run of bools that are easy to swap.
		/// </summary>
		IFigurePrimitiveXYZ newPrimitiveNodeForObject(
				com.renvonix.design.IMember member,
				com.renvonix.net.IRemote source,
				com.renvonix.geometry.PointXYZ hitPoint,
				bool display,
				bool rememberAssociation,
				bool isHelper,
				IDesignSketch sketchUV,
				bool forceInSolution);

		com.renvonix.constraint.IReferenceAxisXYZ newReferenceAxis(com.renvonix.geometry.PointXYZ start, com.renvonix.geometry.PointXYZ end);

		/// <summary>
		/// newReferenceAxis can be built from two points or from one AxisXYZ. Either way it returns
		/// an IReferenceAxisXYZ, the type canConstrainAngle takes.
		/// </summary>
		com.renvonix.constraint.IReferenceAxisXYZ newReferenceAxis(com.renvonix.geometry.AxisXYZ axis);

		/// <summary>
		/// The replicated base declares this same signature, so this declaration hides the
		/// inherited one. A single public method in an implementing class satisfies both.
		/// </summary>
		com.renvonix.constraint.IReferencePointXYZ newReferencePoint(com.renvonix.geometry.PointXYZ point);

		void printTransactionCount();
	}
}
