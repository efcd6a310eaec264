/*
 * Creates IMatingInference objects from two MatingInstance ends, a visitor and a type code. The
 * second overload also receives an existing inference.
 */
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.client;
using com.fenvovio.jgl;
 /* SystemProbe */

namespace com.renvonix.design.client
{
	/// <summary>
	///  Class: com.renvonix.design.client.IMatingInferenceFactory
	/// </summary>

	[JavaInterface]
	public interface IMatingInferenceFactory
	{

		// Interface methods
		IMatingInference newInference (MatingInstance first, MatingInstance second, MatingInstanceVisitor visitor, int type);
		IMatingInference newInference (IMatingInference oldInference, MatingInstance first, MatingInstance second, MatingInstanceVisitor visitor, int type);
	}
}
