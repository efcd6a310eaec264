using System;
using java.lang;
using System.Runtime.CompilerServices;

        using com.ms.vjsharp.lang;
namespace com.renvonix.utils{
	
	/// <summary> This is a class for building or accessing data in terms of bits rather than bytes.<p>
	/// 
	/// There are a well-defined set of access methods for putting bits into the byte array
	/// building it up (appendBits()) or retrieving bits from the byte array (getBits()).
	/// 
	/// </summary>
	public class BitBuffer
	{
		
		private const int BUFFER_BLOCK_SIZE = 1024;
		
		/// <summary>
		/// BITMASKS[n] has the low n bits set, for n from 0 to 8, so one table lookup gives the
		/// mask for any bit count within a byte.
		/// </summary>
		private static readonly int[] BITMASKS = new int[]{0, 1, 3, 7, 15, 31, 63, 127, 255};
		
		private sbyte[] buffer;
		
		private int bitLength = 0;
		
		/// <summary> Instantiate a buffer for appending bits </summary>
		public BitBuffer():base()
		{
		}
		
		/// <summary> Instantiate a buffer for accessing the bits of the provided byte array </summary>
		/// <param name="buffer">the buffer in which bits will be stored or retrieved</param>
		/// <param name="bitLength">the number of possible bits that can be accessed (should b buffer.length*8 or less)</param>
		public BitBuffer(sbyte[] buffer, int bitLength):base()
		{
			// Callers can open a window onto fewer bits than the array holds, but never more. For
			// example, a 2-byte array allows at most 16 bits.
			if (buffer == null || bitLength < 0 || buffer.Length * 8 < bitLength)
				throw new RuntimeException("BitBuffer.<init>: Invalid parameter");
			this.buffer = buffer;
			this.bitLength = bitLength;
		}
		
		/// <summary> Appends the right-most bits in value to the end of the buffer</summary>
		/// <param name="bits">the bits to append in the 'bitCount' low order bits of 'bits'</param>
		/// <param name="bitCount">the number of bits to append from the right end of 'bits'</param>
		public virtual void  appendBits(int bits, int bitCount)
		{
			// Bits are packed most-significant first within each byte. For example, appending 3
			// bits of 0b101 to an empty buffer gives the byte 0xA0. Only the low bitCount bits of
			// 'bits' are written, and they are ORed into bytes that are assumed to be zero.
			ensureCapacity(bitLength + bitCount);
			int b1 = bitLength / 8;
			int b2 = (bitLength + bitCount - 1) / 8;
			// b1Bits is the number of free bits left in the first byte touched. It is 8 when
			// bitLength is on a byte boundary.
			int b1Bits = 8 - bitLength % 8;
			int sNeg = bitCount;
			
			for (int i = b1; i <= b2; i++)
			{
				int sItem;
				//	move i in turn over each bit holding byte
				sItem = buffer[i] & 0xFF;
				
				//	the bits will go into sByte from the bottom up, with shifted
				//	bit values correspond to the rightmost bit in val
				//	shift one value left to move val to left of right-most bit and zero fill
				int s1Neg = sNeg - b1Bits;
				//	shift right to move val to match open (zero) bits
				int s1 = s1Neg <= 0?bits << -s1Neg:(int) ((uint) bits >> s1Neg);
				
				//	the visible bits in sItem are in low order bit positions in bitsAvailable.
				//	the maximum number of shifts down of those bits
				int shiftDownLimit = System.Math.Max(0, b1Bits - bitCount);
				//	the number of bit positions we will write to
				int sSel = BITMASKS[b1Bits] - BITMASKS[shiftDownLimit];
				//	create up to 8 bit mask with s1 bits in sSel bit locations
				int s2 = s1 & sSel;
				//	OR new value into old byte bits
				sItem |= s2;
				buffer[i] = (sbyte) sItem;
				// After the first byte, every later byte is filled from bit 7, so b1Bits becomes
				// 8.
				sNeg -= b1Bits;
				b1Bits = 8;
			}
			bitLength += bitCount;
		}
		
		/// <summary> Gets the number of bits that are currently contained in the buffer. </summary>
		/// <returns>the number of bits in the buffer
		/// </returns>
		public virtual int getBitLength()
		{
			return bitLength;
		}
		
		/// <summary> Gets bits from the buffer.</summary>
		/// <param name="beginAtBit">the bit position from which to start retrieving bits</param>
		/// <param name="bitCount">the number of bits to retrieve</param>
		/// <returns>the retrieved bits in the bitCount low order bits</returns>
		public virtual int getBits(int beginAtBit, int bitCount)
		{
			// The read must lie entirely within bitLength. A zero-length read still needs
			// beginAtBit to be less than bitLength, so an empty buffer always throws.
			if (beginAtBit < 0 || beginAtBit >= bitLength || bitCount < 0 || beginAtBit + bitCount > bitLength)
				throw new RuntimeException("BitBuffer.getBits: Invalid parameter");
			int result = 0;
			// accumulate each bit in turn
			if (bitCount > 0)
			{
				int b1 = beginAtBit / 8;
				int b2 = (beginAtBit + bitCount - 1) / 8;
				int b1Bits = 8 - (beginAtBit % 8);
				int sNeg = bitCount;
				
				for (int ii = b1; ii <= b2; ii++)
				{
					int sItem;
					
					// move i in turn over each bit holding byte
					sItem = buffer[ii] & 0xFF;
					{
						
						int shiftDownLimit = System.Math.Max(0, b1Bits - bitCount);
						int sSel = BITMASKS[b1Bits] - BITMASKS[shiftDownLimit];
						//	select bits from this item
						int s1 = sItem & sSel;
						int s1Neg = sNeg - b1Bits;
						// This works in reverse of appendBits: the selected bits of each byte are
						// shifted into place and ORed into the result, first byte highest. Reading
						// bits 0-2 of 0xA0 gives 5.
						int s1Value = s1Neg <= 0?(int) ((uint) s1 >> - s1Neg):s1 << s1Neg;
						
						//	accumulate the shifted bit
						result |= s1Value;
						sNeg -= b1Bits;
						b1Bits = 8;
					}
				}
			}
			return result;
		}
		
		/// <summary> Moves the current bit insertion point in the buffer by the specified amount. </summary>
		/// <param name="bitCount">the number of bits by which to move the buffer pointer</param>
		public virtual void  skipBits(int bitCount)
		{
			if (bitCount < 0)
				throw new RuntimeException("BitBuffer.skipBits: Invalid parameter");
			ensureCapacity(bitLength + bitCount);
			// Skipped bits keep whatever the buffer holds there; in space newly grown by
			// ensureCapacity they are zero.
			bitLength += bitCount;
		}
		
		/// <summary> Returns a copy of the internal array. </summary>
		public virtual sbyte[] toByteArray()
		{
			int n;
			sbyte[] result;
			
			if (buffer == null)
			{
				n = 0;
				result = new sbyte[n];
			}
			else
			{
				// Round up number of bytes to make byte array
				n = (bitLength + 7) / 8;
				int size = n;
				
				if (size < 0)
					throw new NegativeArraySizeException();
				result = new sbyte[n];
				{
					System.Array.Copy(buffer, 0, result, 0, result.Length);
				}
			}
			
			return result;
		}
		
		/// <summary> Ensure that the buffer has sufficiennt capacity.</summary>
		/// <param name="requiredBitLength">the number of bits required in the buffer</param>
		private void  ensureCapacity(int requiredBitLength)
		{
			// Bits are rounded up to bytes, and bytes up to a multiple of 1024. For example, 1025
			// bytes grow to 2048, which keeps copying to once per block.
			int reqBytes = (requiredBitLength + 7) / 8;
			if (buffer == null || buffer.Length < reqBytes)
			{
				// Allocate space in chunks so we don't do too much byte copying
				int newSize = BUFFER_BLOCK_SIZE * ((reqBytes + BUFFER_BLOCK_SIZE - 1) / BUFFER_BLOCK_SIZE);
				int size = newSize;
				
				if (size < 0)
					throw new NegativeArraySizeException();
				sbyte[] newBuf = new sbyte[newSize];
				if (buffer != null)
				{
					// The old contents are copied in full so that bits already appended survive
					// the growth.
					System.Array.Copy(buffer, 0, newBuf, 0, buffer.Length);
				}
				buffer = newBuf;
			}
		}
	}
}
