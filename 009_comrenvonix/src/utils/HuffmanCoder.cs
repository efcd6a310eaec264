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
		
		/// <summary>
		/// Huffman-codes the bytes: the original length and the count of each byte value that
		/// occurs, then the codes, most significant bit first. decodeByteArray builds the same
		/// tree from the counts.
		/// </summary>
		public static sbyte[] encodeByteArray(sbyte[] data)
		{
			int[] counts = new int[256];
			foreach (sbyte b in data)
			{
				counts[b & 0xff]++;
			}
			OccurrenceNode[] leaves = buildTree(counts);
			System.IO.MemoryStream output = new System.IO.MemoryStream();
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(output);
			writer.Write(data.Length);
			int used = 0;
			for (int i = 0; i < 256; i++)
			{
				if (counts[i] > 0)
				{
					used++;
				}
			}
			writer.Write((short)used);
			for (int i = 0; i < 256; i++)
			{
				if (counts[i] > 0)
				{
					writer.Write((byte)i);
					writer.Write(counts[i]);
				}
			}
			int bits = 0;
			int bitCount = 0;
			foreach (sbyte b in data)
			{
				OccurrenceNode leaf = leaves[b & 0xff];
				for (int i = leaf.bitCodeLength - 1; i >= 0; i--)
				{
					bits = (bits << 1) | ((leaf.bitCode >> i) & 1);
					if (++bitCount == 8)
					{
						writer.Write((byte)bits);
						bits = 0;
						bitCount = 0;
					}
				}
			}
			if (bitCount > 0)
			{
				writer.Write((byte)(bits << (8 - bitCount)));
			}
			writer.Flush();
			return (sbyte[])(System.Array)output.ToArray();
		}

		public static sbyte[] decodeByteArray(sbyte[] encoded)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream((byte[])(System.Array)encoded));
			int length = reader.ReadInt32();
			int used = reader.ReadInt16();
			int[] counts = new int[256];
			for (int i = 0; i < used; i++)
			{
				int value = reader.ReadByte();
				counts[value] = reader.ReadInt32();
			}
			OccurrenceNode[] leaves = buildTree(counts);
			System.Collections.Generic.Dictionary<long, int> symbols = new System.Collections.Generic.Dictionary<long, int>();
			for (int i = 0; i < 256; i++)
			{
				if (leaves[i] != null)
				{
					symbols[((long)leaves[i].bitCodeLength << 32) | (uint)leaves[i].bitCode] = i;
				}
			}
			sbyte[] data = new sbyte[length];
			int code = 0;
			int codeLength = 0;
			int done = 0;
			while (done < length)
			{
				int packedByte = reader.ReadByte();
				for (int i = 7; i >= 0 && done < length; i--)
				{
					code = (code << 1) | ((packedByte >> i) & 1);
					codeLength++;
					int symbol;
					if (symbols.TryGetValue(((long)codeLength << 32) | (uint)code, out symbol))
					{
						data[done++] = (sbyte)symbol;
						code = 0;
						codeLength = 0;
					}
				}
			}
			return data;
		}

		/// <summary>
		/// Joins the two rarest nodes until one tree is left (ties go to the lower byte value, so
		/// both sides build the same tree) and gives each occurring byte its leaf with its code. A
		/// single distinct byte gets the one-bit code 0.
		/// </summary>
		private static OccurrenceNode[] buildTree(int[] counts)
		{
			OccurrenceNode[] leaves = new OccurrenceNode[256];
			System.Collections.Generic.List<OccurrenceNode> nodes = new System.Collections.Generic.List<OccurrenceNode>();
			for (int i = 0; i < 256; i++)
			{
				if (counts[i] > 0)
				{
					leaves[i] = new OccurrenceNode(false);
					leaves[i].count = counts[i];
					nodes.Add(leaves[i]);
				}
			}
			if (nodes.Count == 1)
			{
				OccurrenceNode root = new OccurrenceNode(true);
				nodes[0].parent = root;
				nodes[0].branchBit = 0;
			}
			while (nodes.Count > 1)
			{
				int first = rarest(nodes, -1);
				int second = rarest(nodes, first);
				OccurrenceNode branch = new OccurrenceNode(nodes.Count == 2);
				branch.count = nodes[first].count + nodes[second].count;
				nodes[first].parent = branch;
				nodes[first].branchBit = 0;
				nodes[second].parent = branch;
				nodes[second].branchBit = 1;
				nodes[System.Math.Min(first, second)] = branch;
				nodes.RemoveAt(System.Math.Max(first, second));
			}
			foreach (OccurrenceNode leaf in leaves)
			{
				if (leaf != null)
				{
					leaf.determineBitCode();
				}
			}
			return leaves;
		}

		private static int rarest(System.Collections.Generic.List<OccurrenceNode> nodes, int skip)
		{
			int best = -1;
			for (int i = 0; i < nodes.Count; i++)
			{
				if (i != skip && (best == -1 || nodes[i].count < nodes[best].count))
				{
					best = i;
				}
			}
			return best;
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
			
			/// <summary>
			/// A node's code is its parent's code followed by its own branch bit; the root has the
			/// empty code. Parents are worked out first.
			/// </summary>
			public virtual void  determineBitCode(bool isTopLevel)
			{
				if (parent == null)
				{
					return;
				}
				if (!parent.haveDeterminedBitCode())
				{
					parent.determineBitCode(false);
				}
				bitCode = (parent.bitCode << 1) | branchBit;
				bitCodeLength = parent.bitCodeLength + 1;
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
