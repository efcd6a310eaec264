/*
 * An assembly operation with a settable pattern seed, an element count and an element Sequence. It
 * also gives inclusion Sequences for the active configuration, for one boxed configuration ID, or
 * for all configurations.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.fenvovio.jgl;



[JavaInterfaces("1;com/renvonix/design/IDesignAssemblyOperation;")]
[JavaInterface()]
public interface IComponentPatternOperation : IDesignAssemblyOperation
{
	IPatternable getPatternSeed();

	int getNumberOfElements();

	Sequence getPatternElements();

	Sequence getInclusionsForActiveConfig();

	Sequence getInclusionsForConfiguration(java.lang.Integer configID);

	Sequence getInclusionsForAllConfigurations();


	void setPatternSeed(IPatternable newPatternSeed);
}
} //end of namespace com.renvonix.design
