using System;


using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.design.ops;
using com.renvonix.design.server;



namespace com.renvonix.design.rose {


/// <summary>
/// Base for assembly operation sponsors; subclasses create the concrete operation through
/// newImportDesignAssemblyOperation.
/// </summary>
public abstract class DesignAssemblyOperationSponsor : DesignOperationSponsor
{
    public DesignAssemblyOperationSponsor(STEPConverter converter, java.lang.Class SponsorClass, System.String entityName)
		: base(converter, SponsorClass, entityName)
    { /* boilerplate */ }
    
    // DesignComponentsponsor overrides
    
    public override void exportObject(RoseObject entity, System.Object source)
    {   
        base.exportObject(entity, source);
    }

	public override DesignOperation newImportDesignOperation(RoseObject entity)
	{
		return newImportDesignAssemblyOperation(entity);
	}
	
	
	// Abstracts
	public abstract DesignAssemblyOperation newImportDesignAssemblyOperation(RoseObject entity);

	
	
	///////////////////////////////////////////////////////
	// Helper functions	
	public virtual OperationTargetProxy ensureOperationTargetProxy(System.Object importedObject)
	{
		if (importedObject is OperationTargetProxy)
		{
			return (OperationTargetProxy)importedObject;
		}
		else if (importedObject is MateTargetImportHelper)
		{
			MateTargetImportHelper helper = (MateTargetImportHelper)importedObject;
			// A MateTargetImportHelper is turned into a proxy carrying its member, proxied target
			// and half space, and keeps the target's state ID.
			OperationTargetProxy operationTarget = new OperationTargetProxy(helper.getMember(), helper.getTarget().getProxiedTarget(), helper.getHalfSpace());
			operationTarget.setStateID(helper.getTarget().getStateID());
			return operationTarget;
		}
		else
		{
			// Rare, but it can happen.
			// This can happen when importing a design saved BEFORE the operation target change.
			// In this case, we've had to use an operation target proxy with a null member.  Do the same here.
			return new OperationTargetProxy(null);
		}
	}
	
}; // DesignAssemblyOperationSponsor
} // namespace com.renvonix.design.rose
