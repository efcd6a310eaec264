using java.io;
using com.ms.wfc.ui;
using com.ms.vjsharp;
namespace com.renvonix.utils
{
	/// <summary>  Provides a coder for Huffman coding.
	/// </summary>
	public partial class HuffmanCoder
	{
		
		public HuffmanCoder()
		{
		}
		
		private partial class OccurrenceNode
		{
			public bool isMaster;
			public int count;
			public OccurrenceNode parent;
			public int branchBit;
			
			/// <summary>
			/// The code and its length are built together; a length of zero means not yet
			/// determined.
			/// </summary>
			public int bitCode;
			public int bitCodeLength;
			
			public bool haveWrittenKey;
			/// <summary> Constructor allows for distinction between leaves and branches.
			/// </summary>
			public OccurrenceNode(bool isMaster)
			{
				this.isMaster = isMaster;
			}
			
			/// <summary>  Recursive node bit code determination, first-pass, code base.
			/// </summary>
			public virtual void  determineBitCode()
			{
				// The top-level call passes true to start the recursion.
				determineBitCode(true);
			}
			
			/// <summary> if a tree still hasn't determined its bit code, return false.
			/// </summary>
			public virtual bool haveDeterminedBitCode()
			{
				// The length is zero until a code is assigned, so any nonzero length means the
				// code is set.
				return !(bitCodeLength == 0);
			}
		}
	}
}
