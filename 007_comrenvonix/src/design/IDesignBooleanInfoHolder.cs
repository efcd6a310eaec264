/*
 * Mutable holder for the state of a design Boolean, read and written through paired getters and
 * setters. It keeps the operation, the editing, committed, in-workspace and return-to-root flags,
 * plus read-only links to a dedicated assembly, a parent part, a name and an int Boolean operator.
 */
using System;
namespace com.renvonix.design
{
	
	
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IDesignBooleanInfoHolder
	{
		IDesignAssembly getDedicatedAssembly();
		
		IDesignPart getParentPart();
		
		bool isEditing();
		
		void setIsEditing(bool isEditing);
		
		IDesignOperation getOperation();
		
		void setOperation(IDesignOperation operation);
		
		System.String getName();
		
		int getBooleanOperator();
		
		bool isInDesignBooleanWorkspace();
		
		void setIsInDesignBooleanWorkspace(bool isInDesignBooleanWorkspace);
		
		bool isCommited();
		
		void setIsCommited(bool isCommited);
		
		bool isReturnToRoot();
		
		void setIsReturnToRoot(bool isReturnToRoot);
	}
}
