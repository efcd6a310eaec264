/*
 * One lofted transition: a boxed type code and the two loftable profiles it lies between.
 */
namespace com.renvonix.design.SM
{
	using com.renvonix.parametrics;
	using com.renvonix.topology;
	using java.lang;
    using com.renvonix.utils;
	
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ILoftedTransition
	{
		java.lang.Integer getType();
		
		com.renvonix.topology.ILoftable getProfile1();
		
		com.renvonix.topology.ILoftable getProfile2();
	}
}
