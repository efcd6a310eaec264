/** ***********************************************
 *  Class:  IVariableSource
 *
 *  Description:
 *    An interface to define the public method the variable source
 *    should support in order that the equation variable tokens
 *    can be mapped onto the applications own variable representation
 *	  and the value associated with it.
 */

using System;

namespace com.renvonix.constraint.server
{
	/// <summary>
	/// Implemented by the application to map a variable name from an equation onto its own Variable
	/// object.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IVariableSource
    {
        /// <summary>
        /// Looks up the Variable that matches a variable token name in an equation.
        /// </summary>
        Variable findVariable(String name);
    }
}
