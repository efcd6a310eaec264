/*
 * Declares one replicated operation, through IReplicatedMethods, that carries a whole dimension
 * edit in a single call. It takes Sequences of edited dimensions, primary and dual annotations,
 * styles and suppress-line bits, plus an ordered map of added styles.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	using Sequence = com.fenvovio.jgl.Sequence;
	using OrderedMap = com.fenvovio.jgl.OrderedMap;
	using IReplicatedMethods = com.renvonix.net.collaboration.IReplicatedMethods;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
	public interface IModifyDimensionSession
		: com.renvonix.net.collaboration.IReplicatedMethods
	{
		void modifyDimension(com.fenvovio.jgl.Sequence editedBlockDimensions, com.fenvovio.jgl.Sequence newPrimaryAnnotations, com.fenvovio.jgl.Sequence newDualAnnotations, com.fenvovio.jgl.Sequence newDimensionStyles, com.fenvovio.jgl.Sequence newSuppressLineBits, com.fenvovio.jgl.OrderedMap addedDimensionStyles);
	}
}
