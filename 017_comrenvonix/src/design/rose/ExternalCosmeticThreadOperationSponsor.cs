/*
 * Sponsor for ExternalCosmeticThreadOperation built on MultipleEdgeOperationSponsor. The base
 * handles the shared edge-operation data, and this class adds thread length, chamfer flag, callout
 * text and the thread info bag. It supplies the minor diameter parameter through
 * getSetbackOverride, and on import receives setback and target proxies as arguments, combining
 * them with its own fields and the current import workspace.
 */
using com.renvonix.parametrics.server;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.fenvovio.jgl;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
public class ExternalCosmeticThreadOperationSponsor : MultipleEdgeOperationSponsor {
  // constructor
  public ExternalCosmeticThreadOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(ExternalCosmeticThreadOperation)), "ExternalCosmeticThreadOperation") {
  }

  public sealed override void exportObject(RoseObject entity, object source) {
    // Base data is written first; this class then adds its own keys to the same entity.
    base.exportObject(entity, source);

    // export 
    ExternalCosmeticThreadOperation threadOp = (ExternalCosmeticThreadOperation) source;
	
    RoseObject length = getExportObject(threadOp.getThreadLength());
	entity.putObject(length, "threadLength");

	bool createChamfer = threadOp.getCreateChamfer();
	entity.putBoolean(createChamfer, "createChamfer");

	string calloutString = threadOp.getCalloutString();
	entity.putString(calloutString, "calloutString");

    RoseObject threadInfo = getExportObject(threadOp.getThreadInfoBag());
	entity.putObject(threadInfo, "threadInfoBag");
  }


  public sealed override DoubleParameter getSetbackOverride(object source ) {		
	  // The operation's minor diameter parameter is returned as the setback value, cast to
	  // DoubleParameter.
	  return (DoubleParameter) ((ExternalCosmeticThreadOperation) source).getMinorDiameter();
  }

  public sealed override MultipleEdgeOperation newImportMultipleEdgeOperation( RoseObject entity, 
	DoubleParameter setback, Sequence targetProxies)
  {
    DoubleParameter threadLength = (DoubleParameter) getImportObject(entity.getObject("threadLength"));
	bool createChamfer = entity.getBoolean("createChamfer");
	string calloutString = entity.getString("calloutString");
	ExternalCosmeticThreadInfoBag threadInfo = (ExternalCosmeticThreadInfoBag)
		getImportObject(entity.getObject("threadInfoBag"));
	ExternalCosmeticThreadInfoBag thread = threadInfo;
    
	// The workspace is not stored in the entity; it is whatever import workspace the
	// DesignWorkspace sponsor currently holds.
	DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
    DesignWorkspace workspace = sponsor.getCurrentImportWorkspace();

    // The setback received as an argument is passed through unchanged alongside the values read
    // above.
    MultipleEdgeOperation threadOp = new ExternalCosmeticThreadOperation(workspace, 
        targetProxies, setback, threadLength, createChamfer, calloutString, thread);
    return threadOp;
  }

}
}
