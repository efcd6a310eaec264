// Stand-in for the ROSE STEP engine's COM interop library (ROSEUTILSLib), written for this project: the engine's designs, instances and aggregates, reached by integer handles (0 means none).
namespace ROSEUTILSLib
{
	public interface IROSEInterface
	{
		void initialize(string homeDirectoryPath, string roamingProductDataPath, string aadServerPath, int options);
		void initializeErrorReporter(int enable);
		void initializeSTACIS(int design);
		int findDesign(string filename);
		int newDesign(string filename, string schemaName);
		int useDesign(string filename, string schemaName);
		void saveDesign(int design);
		void emptyYourself(int design);
		void setFormat(int design, string formatName);
		int identifyFile(int design);
		int getSchemaCount(int aggregate);
		string getIndexedSchemaName(int aggregate, int index);
		void resetTranslationLog();
		object getTranslationLog();
		int newInstance(int design, string entityName);
		int newAggregate(int design, string aggregateName);
		int findObject(int design, string entityName);
		int findAggregate(int design, string entityName);
		int findtopologyObject(int topologyHandle);
		string getEntityName(int design, int instance);
		string getAttribute(int design, int instance);
		void addBoolean(int design, int aggregate, bool value);
		void addDouble(int design, int aggregate, double value);
		void addInteger(int design, int aggregate, int value);
		void addObject(int design, int aggregate, int instance);
		void addString(int design, int aggregate, string value);
		int getIndexCount(int design, int aggregate);
		bool getIndexedBoolean(int design, int aggregate, int index);
		double getIndexedDouble(int design, int aggregate, int index);
		int getIndexedInteger(int design, int aggregate, int index);
		int getIndexedObject(int design, int aggregate, int index, ref string entityName);
		string getIndexedString(int design, int aggregate, int index);
		void putBoolean(int design, int instance, bool value, string attributeName);
		void putDouble(int design, int instance, double value, string attributeName);
		void putInteger(int design, int instance, int value, string attributeName);
		void putObject(int design, int instance, int value, string attributeName);
		void putString(int design, int instance, string value, string attributeName);
		bool getNamedBoolean(int design, int instance, string attributeName);
		double getNamedDouble(int design, int instance, string attributeName);
		int getNamedInteger(int design, int instance, string attributeName);
		int getNamedObject(int design, int instance, string attributeName, ref string entityName);
		string getNamedString(int design, int instance, string attributeName);
		void setCentroid(int design, int shapeDefinitionRepresentation, double x, double y, double z);
		void setSurfaceArea(int design, int shapeDefinitionRepresentation, double surfaceArea);
		void setVolume(int design, int shapeDefinitionRepresentation, double volume);
		void setUnits(int shapeRepresentation, int lengthUnit, int angleUnits);
		int retrieveCentroid(int design, int shapeDefinitionRepresentation);
		double retrieveSurfaceArea(int design, int shapeDefinitionRepresentation);
		double retrieveVolume(int design, int shapeDefinitionRepresentation);
	}
}
