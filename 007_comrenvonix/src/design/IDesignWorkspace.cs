using System;

namespace com.renvonix.design
{
   /// <summary>
   /// This interface is used to represent Worksplces of the Document Object Model(DOM) designs
   /// </summary>
	 [com.ms.vjsharp.cor.JavaInterface]
	 [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IEngineeringWorkspace;")]
	 public interface IDesignWorkspace:renvonix.engineering.IEngineeringWorkspace
	 {
	 //get design object for this workspace
	 /// <summary>
	 /// Returns the design object owned by this workspace
	 /// </summary>
	/// <returns>IDesign</returns>
	IDesign getOwnedDesign();

	 // Get the IDesignSession object associated with this IDesignWorkspace
	 /// <summary>
	 /// Gets the Design Session for this Document Object Model(DOM) workspace
	 /// </summary>
	/// <returns>IDesignSession</returns>
	IDesignSession getDesignSession();

	 /// <summary>
	 /// Export the part to a BOM file (Bill of Materials)
	 /// </summary>
	/// <param name="filename">String value representing the BOM filename based on the current design's filename</param>
	/// <returns>boolean</returns>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
	bool exportBOMData(string filename);

	 /// <summary>
	 /// Export the design to an AP 203 STEP (Standard for the Exchange of Product Model) file
	 /// </summary>
	/// <param name="filename">String value representing the filename</param>
	void exportToAP203(string filename);

	 /// <summary>
	 /// Export the design to an AP 214 STEP (Standard for the Exchange of Product Model) file
	 /// </summary>
	/// <param name="filename">String value representing the filename</param>
	/// <param name="saveMassOnExport">boolean</param>
	void exportToAP214(string filename, bool saveMassOnExport);

	 /// <summary>
	 /// Export the design to an  IGES(Initial Graphic Exchange Specification) byte array representation
	 /// </summary>
	/// <param name="igesOptions">IgesOptions Object</param>
	/// <returns>sbyte[]</returns>
	sbyte[] exportToIGESByteArray(renvonix.topology.IgesOptions igesOptions);

	 /// <summary>
	 /// Export the design to an IGES File
	 /// </summary>
	/// <param name="tempName">String value representing the filename</param>
	/// <param name="igesOptions">IgesOptions object</param>
	/// <param name="includeSurfaces">boolean</param>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	void exportToIGESFile(string tempName, renvonix.topology.IgesOptions igesOptions, bool includeSurfaces);

	 /// <summary>
	 /// Export the design to a SAT (ACIS Solid Modeling) file using a byte array representation
	 /// </summary>
	/// <param name="version">integer</param>
	/// <returns>sbyte[]</returns>
	sbyte[] exportToSATByteArray(int version);

	 /// <summary>
	 /// Export the design to a SAT (ACIS Solid Modeling) file using a byte array representation
	 /// </summary>
	/// <param name="saveColorAttribute">boolean</param>
	/// <param name="includeSurfaces">boolean</param>
	/// <param name="version">integer</param>
	/// <returns>sbyte[]</returns>
	sbyte[] exportToSATByteArray(int version, bool saveColorAttribute, bool includeSurfaces);

	 /// <summary>
	 /// Export the design to an old SAT File format
	 /// </summary>
	/// <param name="tempName">String value representing the filename</param>
	/// <param name="saveColorAttribute">boolean</param>
	/// <param name="includeSurfaces">boolean</param>
	/// <param name="version">integer</param>
	[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
	void exportToSATFile(string tempName, int version, bool saveColorAttribute, bool includeSurfaces);

	 /// <summary>
	 /// Saves as STEP file
	 /// </summary>
	/// <param name="filename">String</param>
	/// <param name="meshProviderHandle">int</param>
	void saveToSTEP(string filename, int meshProviderHandle);

	 /// <summary>
	 /// Export the design to a STL (Standard Tessellation Language) File
	 /// </summary>
	/// <param name="filename">String value representing the filename</param>
	/// <param name="maxCellSize">double</param>
	/// <param name="normalDeviation">double</param>
	/// <param name="surfaceDeviation">double</param>
	void exportToSTLFile(string filename, double maxCellSize, double normalDeviation, double surfaceDeviation);

	 /// <summary>
	 /// Find a Guid that corresponds to a remote object.  If the createNew flag is set true
	 /// then a new Guid will be created for this remote object
	 /// </summary>
	/// <param name="remoteObject">IRemote</param>
	/// <param name="createNew">boolean</param>
	/// <returns>Guid</returns>
	renvonix.utils.Guid findGuidForRemote(renvonix.net.IRemote remoteObject, bool createNew);

	 /// <summary>
	 /// Find a remote object that corresponds to the supplied Guid
	 /// </summary>
	/// <returns>IRemote</returns>
	renvonix.net.IRemote findRemoteObject(renvonix.utils.Guid inputGuid);

	 /// <summary>
	 /// Finds the ITopologyObject in this workspace from its string representation.
	 /// </summary>
	/// <param name="signature">signature representation of the topology</param>
	/// <returns>ITopologyObject</returns>
	renvonix.topology.ITopologyObject findTopologyObjectFromString(string signature, java.lang.Integer configID);

	 /// <summary>
	 /// Convert the Topologuy String Handle into a translated String value that is passable between IDesignWorkspaces
	 /// </summary>
	/// <param name="signature">String</param>
	/// <returns>String</returns>
	string translateProxyString(string signature);

	 /// <summary>
	 /// Finds the ITopologyObject in this workspace from its string representation
	 /// with some additional optional parameters to fine tune the search if initial search isn't unique
	 /// </summary>
	/// <param name="signature">signature representation of the topology</param>
	/// <param name="findInBody">the body in which to search for this topology, can be null</param>
	/// <returns>ITopologyObject</returns>
	renvonix.topology.ITopologyObject findTopologyObject(string signature, renvonix.topology.ISolidBody findInBody);


	 /// <summary>
	/// Finds the ITopologyObject in this workspace from its string representation
	/// with some additional optional parameters to fine tune the search if initial search isn't unique
	/// </summary>
	/// <param name="signature">signature representation of the topology</param>
	/// <param name="configurationId">the configuration in which to search for this topology, can be null</param>
	/// <param name="findInBody">the body in which to search for this topology, can be null</param>
	/// <returns>ITopologyObject</returns>
   	renvonix.topology.ITopologyObject findTopologyObject(string signature, java.lang.Integer configurationId, renvonix.topology.ISolidBody findInBody);


	 /// <summary>
	 ///  Get the conversion log buffer created during this workspace's autograph
	 /// </summary>
	/// <returns>StringBuffer</returns>
	java.lang.StringBuffer getConversionLogBuffer();

	 /// <summary>
	 /// get the minute-resolution time stamp of this workspace instance
	 /// </summary>
	/// <returns>int</returns>
	int getTimeStamp();

   }
}
