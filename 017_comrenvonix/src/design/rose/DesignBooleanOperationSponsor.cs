using System;

using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.repository;
using com.fenvovio.jgl;


namespace com.renvonix.design.rose {


/// <summary>
/// Converts boolean operations together with the dedicated workspace that holds their assembly
/// bodies.
/// </summary>
public sealed class DesignBooleanOperationSponsor : BooleanOperationSponsor
{
    public DesignBooleanOperationSponsor(STEPConverter converter) 
        : base(converter, java.lang.Class.FromType(typeof(DesignBooleanOperation)), ("DesignBooleanOperation"))
    { /* boilerplate */ }
    
    // DesignComponentsponsor overrides
    
    public override void exportObject(RoseObject entity, System.Object source)
    {   
        base.exportObject(entity, source);
        DesignBooleanOperation boolOp = (DesignBooleanOperation)source;
        DesignWorkspace ownedDesignWorkspace = (DesignWorkspace)boolOp.getAssemblyWorkspace();
        // For boolean operations created while a subassembly was being edited (loaded) in place:
        // we fail if the dedicated workspace is called AssemblyInplaceEditBodies.  
        // Because at LOAD time we will conspire to rename this workspace to be the name of the owner again
		// the failure happens.  We need to make sure that the name of the workspace is the name of the op, to 
		// bypass the rename-on-load.

        String name = boolOp.getState().getName();
        // Renames the dedicated workspace to the operation's name before it is exported.
        ownedDesignWorkspace.setProperty("name", name);
        entity.putObject(getExportObject(ownedDesignWorkspace), "dedicatedAssemblyWorkspace");
    }
    
    public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator opcode)
    {
        DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
        DesignWorkspace importWorkspace = designWorkspaceSponsor.getCurrentImportWorkspace();
        
        
        DesignWorkspace dedicatedWorkspace;
        
        bool convertingIncludedWorkspace = getConverter().isConvertingIncludedWorkspace();
        // The included-workspace flag is forced on while the dedicated workspace is rebuilt, then
        // set back to its previous value.
        getConverter().setConvertingIncludedWorkspace(true);
        if  (getConverter() is CommonWorkspaceConverter) {
            CommonWorkspaceConverter converter = (CommonWorkspaceConverter)getConverter();
            
            RoseObject xWorkspace = entity.getObject("dedicatedAssemblyWorkspace");
            RoseObject xDesign = xWorkspace.getObject("design");
            RoseObject xProfile = xWorkspace.getObject("properties");
            Profile profile = (Profile) getImportObject(xProfile);
            String key = (String) profile.getValue("name");
            RepositoryVersionReference tempReference = getConverter().newTemporaryVersion(key);
            // The dedicated workspace is rebuilt against a temporary version reference keyed by
            // its stored name.
            tempReference.setItemType(2);
            dedicatedWorkspace = converter.newExportedDesignWorkspace(xDesign, xProfile, tempReference, false);
        } else dedicatedWorkspace = null;
        getConverter().setConvertingIncludedWorkspace(convertingIncludedWorkspace);
        // force the convert back to the original workspace.    
        designWorkspaceSponsor.setCurrentImportWorkspace(importWorkspace);

        // Make sure that the auto-inclusions from this dedicated workspace have
        // the correct owning workspace.
        if (dedicatedWorkspace != null) {
            DesignAssembly dedicatedAssembly = (DesignAssembly)dedicatedWorkspace.getOwnedDesignLocal();
            dedicatedAssembly.replaceVersionOfBlankInclusions(importWorkspace.getCurrentVersion(), null);
        }
        
        
        
        return new DesignBooleanOperation(importWorkspace, dedicatedWorkspace, opcode);
        
    }
    

}; // DesignBooleanOperationSponsor
} // namespace com.renvonix.design.rose
