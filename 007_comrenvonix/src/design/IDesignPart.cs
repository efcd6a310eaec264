/*
 * Declares a part design that exposes its solid, section and flattened sheet-metal bodies, its
 * surfaces and extents, per-configuration color data, a dedicated assembly setting, and history
 * and state dumps.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesign;")]
    [com.ms.vjsharp.cor.JavaInterface()]
	public interface IDesignPart : com.renvonix.design.IDesign
	{
		
		/// <summary>
		/// Clearing the section body is a separate call from reading it through getSectionBody.
		/// </summary>
		void  clearSectionBody();
		
		com.renvonix.topology.ISolidBody getSectionBody();
		
		com.renvonix.topology.ISolidBody getSolidBody();
		
		/// <summary>
		/// The modelling kernel's tolerance for the part's topology: points closer than this are
		/// the same point.
		/// </summary>
		double getEntityTolerance();
		
		/// <summary>
		/// The configuration id is a boxed Integer, so null is a legal argument; the color lookups
		/// below take the same type.
		/// </summary>
		com.renvonix.topology.ISolidBody getSolidBodyForConfiguration(java.lang.Integer configurationId);
		
		bool isSolidBodyAvailable();
		
		com.renvonix.design.ISheetMetalAnchor getSheetMetalAnchor();
		
		bool isSheetMetalPart();
		
		bool isCatalogFeaturePart();
		
		/// <summary>
		/// These two sheet-metal members are the only ones here that declare TopologyException
		/// through the attribute.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		com.renvonix.topology.ISolidBody getSMBodyFlattenCopy();
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		void  clearSMFlattenBody(com.renvonix.topology.ISolidBody body);
		
		bool isFlattenableSheetMetalPart();
		
		com.fenvovio.jgl.Sequence getSurfaces();
		
		com.fenvovio.jgl.Sequence getSurfaces(bool includeSuppressed, bool includePending);
		
		bool isHidingFeatureColors(java.lang.Integer configurationID);
		
		com.fenvovio.jgl.HashMap getConfigOverridenColorMap(java.lang.Integer configID);
		
		void  setCurrentDedicatedAssembly(com.renvonix.design.IDesignAssembly dedicatedAssembly);
		
		com.renvonix.design.IDesignAssembly getCurrentDedicatedAssembly();
		
		com.renvonix.geometry.ExtentXYZ getExtentsForState(int stateID);
		
		com.renvonix.geometry.ExtentXYZ getSurfaceExtents();
		
		void  dumpHistory(bool includeDeltaStates, bool includeBulletinBoards, bool includeBulletins, bool includeBulletinDescriptions);
		
		void  dumpStates();
		
		bool getPreservePreV91Flanges();
		
		void  setPreservePreV91Flanges(bool value);
	}
}
