// Stand-in for the mesh persistence COM interop library (MESHPERSISTUTILSLib), written for this project: a pool that saves a part's display mesh with named values to a stream and reads them back.
namespace MESHPERSISTUTILSLib
{
	public interface IMeshPersistPool
	{
		void addNamedInts(string nameKey, ref System.Array values);
		void addNamedDoubles(string nameKey, ref System.Array values);
		void addNamedStrings(string nameKey, ref System.Array values);
		void saveToIStream(int meshProviderHandle, int meshFactoryHandle, int noOfFaces, ref System.Array faceIDs, int noOfEdges, ref System.Array edgeIDs, int noOfVertices, object stream);
		void endSave();
		void initialize(object stream);
		void unInitialize();
		int getMeshFactoryHandle();
		int getNoOfFaces();
		int getNoOfEdges();
		int getNoOfVertices();
		int getFirstFaceID();
		int getFirstEdgeID();
		void getNamedInts(string nameKey, ref System.Array values);
		void getNamedDoubles(string nameKey, ref System.Array values);
		void getNamedStrings(string nameKey, ref System.Array values);
		void deleteMeshFactorys(ref System.Array meshFactoryHandles);
	}
}
