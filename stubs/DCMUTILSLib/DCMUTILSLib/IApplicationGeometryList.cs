// Stand-in for the DCM solver's COM interop library (DCMUTILSLib), written for this project: a named list of geometries that the application hands to the solver.
namespace DCMUTILSLib
{
	public interface IApplicationGeometryList
	{
		int getReference();
		void setReference(int reference);
		int getType();
		string getListName();
	}
}
