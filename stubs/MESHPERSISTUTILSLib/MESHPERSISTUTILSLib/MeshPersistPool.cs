// Stand-in for the mesh persistence COM interop library (MESHPERSISTUTILSLib), written for this project: the coclass interface.
namespace MESHPERSISTUTILSLib
{
	public interface MeshPersistPool : IMeshPersistPool
	{
	}
}
