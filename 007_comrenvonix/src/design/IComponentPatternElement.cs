/*
 * Pairs an IDesignInclusion with a TransformXYZ through two getters, with no base interface.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;

[JavaInterface()]
public interface IComponentPatternElement
{
	IDesignInclusion getInclusion();

	TransformXYZ getTransform();
}
} //end of namespace com.renvonix.design
