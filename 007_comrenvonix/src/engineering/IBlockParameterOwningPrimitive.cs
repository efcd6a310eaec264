/*
 * Extends IBlockPrimitive with parameter enumeration, restoring parameters from a before-edit
 * primitive through a session, removal that returns a Restorer, and setting the owning definition.
 */
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.net;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public interface IBlockParameterOwningPrimitive : IBlockPrimitive
	{
		java.util.Enumeration getParameters();
		
		void restoreParameters(IBlockParameterOwningPrimitive beforeEditPrimitive, 
		    IBlockDefinitionSession sesssion);
		
		Restorer remove();

		Restorer remove(bool isRemovingParamterOwner);
		
		void setDefinition(IBlockDefinition definition);
	}
}
