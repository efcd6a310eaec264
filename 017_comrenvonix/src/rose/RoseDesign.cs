/*
 * Opens, creates or reuses a ROSE design and gives access to its objects and aggregates. Each of
 * the three static factories first reinitializes the shared ROSE interface, pushes the
 * error-reporter setting and clears the translation log. It then wraps the returned design handle,
 * throwing RoseException when that handle is 0. newDesign also starts the body translator's cache,
 * which saveDesign clears, so a body translated twice between those calls gives one brep. Instance
 * methods pass the design handle with object handles to ROSE and turn a 0 handle into null or an
 * exception.
 */
using System;

namespace com.renvonix.rose
{
	using System;
	
	public sealed class RoseDesign : RoseAdapter
	{
		private RoseDesign(int ID, System.String name, System.Object source):base(ID, name, source)
		{
		}
		
		/// <summary>
		/// The name stays null, and the file name is kept as the source.
		/// </summary>
		public static RoseDesign findDesign(System.String filename)
		{
			initializeDesign();
			int designID = ROSE.findDesign(filename);
			if (designID == 0)
				throw new RoseException("File not found or invalid format.", false);
			return new RoseDesign(designID, null, filename);
		}
		
		
		public static RoseDesign newDesign(System.String filename, System.String schemaName)
		{
			initializeDesign();
			int designID = ROSE.newDesign(filename, schemaName);
			if (designID == 0)
				throw new RoseException("Failed creating ROSE design: " + schemaName + " (" + filename + ")", false);
			
			// Starts the cache that lets a body translated twice give one brep until saveDesign
			// clears it.
			RoseAcisBodyTranslator.initialize();
			
			return new RoseDesign(designID, schemaName, filename);
		}
		
		
		public static RoseDesign useDesign(System.String filename, System.String schemaName)
		{
			initializeDesign();
			int designID = ROSE.useDesign(filename, schemaName);
			if (designID == 0)
				throw new RoseException("Failed using ROSE design (" + filename + ")", false);
			return new RoseDesign(designID, null, filename);
		}

		public void  addCentroid(RoseObject shapeDefinitionRepresentation, double centroidX, double centroidY, double centroidZ)
		{
			ROSE.setCentroid(ID, shapeDefinitionRepresentation.ID, centroidX, centroidY, centroidZ);
		}
		
		
		public void  addSurfaceArea(RoseObject shapeDefinitionRepresentation, double surfaceArea)
		{
			ROSE.setSurfaceArea(ID, shapeDefinitionRepresentation.ID, surfaceArea);
		}


		public void  addVolume(RoseObject shapeDefinitionRepresentation, double volume)
		{
			ROSE.setVolume(ID, shapeDefinitionRepresentation.ID, volume);
		}
		
		
		public void  createUnits(RoseObject shapeRepresentation, int lengthUnit, int angleUnits)
		{
			ROSE.setUnits(shapeRepresentation.ID, lengthUnit, angleUnits);
		}
		
		
		public void  emptyYourself()
		{
			ROSE.emptyYourself(ID);
		}
		
		
		/// <summary>
		/// Returns null both when the aggregate is missing and when its element count is below 1.
		/// </summary>
		public RoseAggregate findAggregate(System.String entityName)
		{
			int aggregateID = ROSE.findAggregate(ID, entityName);
			
			return ROSE.getIndexCount(ID, aggregateID) < 1?null:new RoseAggregate(this, aggregateID, entityName);
		}
		
		
		public RoseObject findObject(System.String entityName)
		{
			int objectID = ROSE.findObject(ID, entityName);
			return objectID == 0?null:new RoseObject(this, objectID, ROSE.getEntityName(ID, objectID), null);
		}
		
		
		public RoseObject findRoseTopologyObject(com.renvonix.topology.ITopologyObject acisEntity)
		{
			// Looks the entity up by hash code: a string's hash when the entity is a string,
			// otherwise its object hash.
			int objectID = ROSE.findtopologyObject(!((System.Object) acisEntity is System.String)?com.ms.vjsharp.lang.ObjectImpl.hashCode(acisEntity) :com.ms.vjsharp.lang.StringImpl.hashCode((System.String) (System.Object) acisEntity));
			return objectID == 0?null:new RoseObject(this, objectID, ROSE.getEntityName(ID, objectID), null);
		}


		public void  initializeSTACIS()
		{
            ROSE.initializeSTACIS(ID);
		}
		
		
		/// <summary>
		/// E.g. typeName "Point" gives the aggregate type "ArrayOfPoint"; the list and set forms
		/// below use "ListOf" and "SetOf" the same way.
		/// </summary>
		public RoseAggregate newAggregate(System.String typeName)
		{
			System.String aggregationName = "ArrayOf" + typeName;
			int aggregateID = ROSE.newAggregate(ID, aggregationName);
			if (aggregateID == 0)
				throw new RoseException("Failed creating ROSE aggregate: " + aggregationName, false);
			return new RoseAggregate(this, aggregateID, aggregationName);
		}
		
		
		public RoseAggregate newListAggregation(System.String typeName)
		{
			System.String aggregationName = "ListOf" + typeName;
			int aggregateID = ROSE.newAggregate(ID, aggregationName);
			if (aggregateID == 0)
				throw new RoseException("Failed creating ROSE aggregate: " + aggregationName, false);
			return new RoseAggregate(this, aggregateID, aggregationName);
		}
		
		
		public RoseAggregate newSetAggregation(System.String typeName)
		{
			System.String aggregationName = "SetOf" + typeName;
			int aggregateID = ROSE.newAggregate(ID, aggregationName);
			if (aggregateID == 0)
				throw new RoseException("Failed creating ROSE aggregate: " + aggregationName, false);
			return new RoseAggregate(this, aggregateID, aggregationName);
		}
		
		
		/// <summary>
		/// The source is kept only on the wrapper and is not sent to ROSE.
		/// </summary>
		public RoseObject newInstance(System.String entityName, System.Object source)
		{
			int instanceID = ROSE.newInstance(ID, entityName);
			if (instanceID == 0)
				throw new RoseException("Failed creating ROSE instance: " + entityName, false);
			return new RoseObject(this, instanceID, entityName, source);
		}
		
		
		public RoseObject retrieveCentroid(RoseObject shapeDefRep)
		{
			int centroidID = ROSE.retrieveCentroid(ID, shapeDefRep.ID);
			return (centroidID == 0?null:new RoseObject(this, centroidID, ROSE.getEntityName(ID, centroidID), null));
		}
		
		
		public double retrieveSurfaceArea(RoseObject shapeDefRep)
		{
			return ROSE.retrieveSurfaceArea(ID, shapeDefRep.ID);
		}
		
		
		public double retrieveVolume(RoseObject shapeDefRep)
		{
			return ROSE.retrieveVolume(ID, shapeDefRep.ID);
		}

		/// <summary>
		/// Clears the translator cache after saving, so a later design never receives breps cached
		/// for this one.
		/// </summary>
		public void  saveDesign()
		{
			ROSE.saveDesign(ID);
			RoseAcisBodyTranslator.clear();
		}
		
		
		public void  setFormat(System.String formatName)
		{
			ROSE.setFormat(ID, formatName);
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.fenvovio.jgl.Sequence getSchemas()
		{
			RoseDesign design = this;
			RoseAggregate schemas = design.identifyFile();
			com.fenvovio.jgl.Sequence schemasList = new com.fenvovio.jgl.Array();
			int countSchemas = schemas.getSchemaCount();
			for (int indexSchema = 0; indexSchema < countSchemas; indexSchema++)
			{
				schemasList.add(schemas.getIndexedSchemaName(indexSchema));
			}
			return schemasList;
		}
		
		private RoseAggregate identifyFile()
		{
			int aggregateID = ROSE.identifyFile(ID);
			return new RoseAggregate(this, aggregateID, "SchemasAggregate");
		}
		
		public static void resetTranslationLog()
		{
			ROSE.resetTranslationLog();
		}
		
		/// <summary>
		/// Returns null when ROSE gives no log or an empty byte array; otherwise the bytes become a
		/// string.
		/// </summary>
		public static System.String getTranslationLog()
		{
			System.String reportedLog = null;
			System.Object aLog = ROSE.getTranslationLog();
			if (aLog != null)
			{
				sbyte[] bytes = (sbyte[]) aLog;
				if (bytes != null && bytes.Length > 0)
					reportedLog = com.ms.vjsharp.lang.StringImpl.createString(bytes);
			}
			return reportedLog; 
		}
		

		/// <summary>
		/// Order matters: the interface must exist before the error-reporter setting and the log
		/// reset can reach it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static void  initializeDesign()
		{
			initialize();
			RoseFactory.enableErrorReporter();
			
			resetTranslationLog();
		}
	}
}
