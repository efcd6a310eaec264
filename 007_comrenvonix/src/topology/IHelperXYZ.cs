/*
 * Collects geometry and file services that belong to no single topology object: distances and
 * lengths, figure offsetting, helix point data, file import into entity wrappers, vertex normals
 * and per-workspace autograph tables. The file-type codes are plain values 0 to 2, while each BIT_
 * option is a separate bit.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]public interface IHelperXYZ
	{
		public const int FILETYPE_SAT = 0;
		public const int FILETYPE_IGES = 1;
		public const int FILETYPE_STEP = 2;
		/// <summary>
		/// BIT_ values are powers of two from 1 to 64, so any combination fits in the low seven
		/// bits; text mode plus heal is 1 | 16 = 17.
		/// </summary>
		public const int BIT_ISTEXTMODE = 1;
		public const int BIT_RESTOREATTRIBUTES = 2;
		public const int BIT_STITCHSURFACES = 4;
		public const int BIT_UNSTITCHSOLIDS = 8;
		public const int BIT_HEAL = 16;
		public const int BIT_MAKETOLERANT = 32;
		public const int BIT_RETURNCONVERSIONLOG = 64;
		/// <summary>
		/// Returns the distance; point1 and point2 are caller-allocated arrays the implementation
		/// can fill, as only one value comes back as the result.
		/// </summary>
		double getDistance(com.renvonix.geometry.FigureUV figure1, com.renvonix.geometry.FigureUV figure2, com.renvonix.geometry.PointUV[] point1, com.renvonix.geometry.PointUV[] point2);
		
		double getDistance(ITopologyObject entity1, com.renvonix.geometry.TransformXYZ transform1, ITopologyObject entity2, com.renvonix.geometry.TransformXYZ transform2, com.renvonix.geometry.PointXYZ[] pos1, com.renvonix.geometry.PointXYZ[] pos2);
		
		double getFigurePointDistance(com.renvonix.geometry.FigureUV figure, com.renvonix.geometry.PointUV point, com.renvonix.geometry.PointUV[] point1);
		
		double getLength(com.renvonix.geometry.FigureUV figure);
		
		/// <summary>
		/// The two offset overloads take one figure or a sequence of figures; both declare
		/// TopologyException and return a sequence.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		com.fenvovio.jgl.Sequence offset(com.renvonix.geometry.FigureUV figure, double offset, int gapType);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		com.fenvovio.jgl.Sequence offset(com.fenvovio.jgl.Sequence figures, double offset, int gapType);
		
		com.renvonix.geometry.PolyLineXYZ getHelixFigureData(com.renvonix.geometry.PointXYZ axisPoint, com.renvonix.geometry.VectorXYZ axisVector, com.renvonix.geometry.PointXYZ startPoint, bool handedness, bool reversed, int inputType, double height, double revolutions, int pitchType, double startPitch, double endPitch, double pitchRatio, double taperAngle, int startConditionType, double startTransitionAngle, double startFlatAngle, int endConditionType, double endTransitionAngle, double endFlatAngle);
		
		/// <summary>
		/// Declares two checked exceptions, TopologyException and IOException, so callers handle
		/// both.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/renvonix/topology/TopologyException;java/io/IOException;")]
		com.fenvovio.jgl.Sequence getEntityStringWrappersFromFile(string fileName, com.renvonix.engineering.InsertSurfaceOperationOptions insertSurfaceOptions, IgesOptions igesOptions, double conversionFactor, java.lang.StringBuffer conversionLogBuffer, com.renvonix.engineering.ImportFileOperationReport importFileReport);
		
		IEntityStringWrapper createWrapperForSolidbody(ISolidBody body, int units);
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		int getNormalsAtVertices(ITopologyObject topologyObject, int options, com.renvonix.geometry.PointXYZ[][] ppPoints, com.renvonix.geometry.VectorXYZ[][] ppVectors);
		
		string formatFullAutographString(string fullAutographString, string prefix);
		
		/// <summary>
		/// Every autograph-table call takes a workspaceID, so each workspace's tables are handled
		/// separately.
		/// </summary>
		void restoreAutographTablesFromFile(string fileName, int workspaceID);
		
		void resetAutographTablesFromFile(string fileName, int workspaceID);
		
		bool autographTablesLoaded(int workspaceID);
		
		void cleanAutographTables(int workspaceID);
		
		double getTolerance();
	}
}
