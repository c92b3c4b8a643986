using System;
using System.Collections;

namespace AtomConfigurator
{
    public static class BitOperations
    {
        /// <summary>
        /// Swap the values stored at the Most Significant byte and the Least significant byte of the original value
        /// </summary>
        /// <param name="v">Original value</param>
        /// <returns>New value</returns>
        public static Int16 SwapInt16(Int16 v)
        {
            // The mask after >> 8 drops the copied sign bit of a negative v. 0x1234 becomes
            // 0x3412.
            return (Int16)(((v & 0xff) << 8) | ((v >> 8) & 0xff));
        }

        /// <summary>
        /// Swap the values stored at the Most Significant byte and the Least significant byte of the original value
        /// </summary>
        /// <param name="v">Original value</param>
        /// <returns>New value</returns>
        public static UInt16 SwapUInt16(UInt16 v)
        {
            return (UInt16)(((v & 0xff) << 8) | ((v >> 8) & 0xff));
        }

        /// <summary>
        /// Swap the values stored at the Most Significant byte and the Least significant byte of the original value
        /// </summary>
        /// <param name="v">Original value</param>
        /// <returns>New value</returns>
        public static Int32 SwapInt32(Int32 v)
        {
            // Swaps the bytes within each half and then swaps the halves, reversing all four
            // bytes: 0x11223344 becomes 0x44332211. The 0xffff masks stop the sign of a negative
            // half from spilling into the other half.
            return (Int32)(((SwapInt16((Int16)v) & 0xffff) << 0x10) | (SwapInt16((Int16)(v >> 0x10)) & 0xffff));
        }

        /// <summary>
        /// Swap the values stored at the Most Significant byte and the Least significant byte of the original value
        /// </summary>
        /// <param name="v">Original value</param>
        /// <returns>New value</returns>
        public static UInt32 SwapUInt32(UInt32 v)
        {
            return (UInt32)(((SwapUInt16((UInt16)v) & 0xffff) << 0x10) | (SwapUInt16((UInt16)(v >> 0x10)) & 0xffff));
        }

        /// <summary>
        /// Swap the values stored at the Most Significant byte and the Least significant byte of the original value
        /// </summary>
        /// <param name="v">Original value</param>
        /// <returns>New value</returns>
        public static Int64 SwapInt64(Int64 v)
        {
            // The 0xffffffffL masks keep sign extension of the Int32 halves out of the upper 32
            // bits.
            return (Int64)(((SwapInt32((Int32)v) & 0xffffffffL) << 0x20) | (SwapInt32((Int32)(v >> 0x20)) & 0xffffffffL));
        }

        /// <summary>
        /// Swap the values stored at the Most Significant byte and the Least significant byte of the original value
        /// </summary>
        /// <param name="v">Original value</param>
        /// <returns>New value</returns>
        public static UInt64 SwapUInt64(UInt64 v)
        {
            return (UInt64)(((SwapUInt32((UInt32)v) & 0xffffffffL) << 0x20) | (SwapUInt32((UInt32)(v >> 0x20)) & 0xffffffffL));
        }

        /// <summary>
        /// Join two 16-bit ushorts to build a 32-bit integer
        /// </summary>
        /// <param name="firstHalf">Ushort value for the first half of the original value</param>
        /// <param name="secondHalf">Second half of the original value</param>
        /// <returns>Original value recovered</returns>
        public static Int32 ShortsToInteger(UInt16 firstHalf, UInt16 secondHalf)
        {
            // Shifts bind tighter than & and & binds tighter than |, so this is (firstHalf << 16)
            // | secondHalf; 0x1234 and 0xABCD give 0x1234ABCD. A first half of 0x8000 or more
            // gives a negative result.
            return (Int32)((Int32)firstHalf << 16 | (Int32)secondHalf & 0x0000FFFF);
        }

        /// <summary>
        /// Explode a 32 bit integer into two ushorts
        /// </summary>
        /// <param name="original">Value to be splitted</param>
        /// <returns>Original value splitted into two ushorts</returns>
        public static UInt16[] IntegerToShorts(Int32 original)
        {
            // Inverse of ShortsToInteger: the high half comes first in the array.
            return new UInt16[] { (UInt16)(original >> 16), (UInt16)(original & 0X0000FFFF) };
        }

        /// <summary>
        /// Explode a 16 bit short into two bytes
        /// </summary>
        /// <param name="original">Value to be splitted</param>
        /// <returns>Original value splitted into two bytes</returns>
        public static byte[] ShortToBytes(UInt16 original)
        {
            // High byte first; BytesToShort rebuilds the value from the same order.
            return new byte[] { (byte)(original >> 8), (byte)(original & 0x00FF) };
        }

        /// <summary>
        /// Join two 8-bits into one 16-bit value
        /// </summary>
        /// <param name="b1">Most significant bits of the result</param>
        /// <param name="b2">Least significant bits of the result</param>
        /// <returns>Joined value</returns>
        public static UInt16 BytesToShort(byte b1, byte b2)
        {
            return (UInt16)((b1 << 8) | b2);
        }

        /// <summary>
        /// Convert an array of bits to the corresponding Byte value
        /// </summary>
        /// <param name="bits">Array of bits containing 8 or less bits values</param>
        /// <returns>Byte corresponding to the original sequence of bits</returns>
        public static Byte ConvertToByte(BitArray bits)
        {
            if (bits.Count > 8)
                throw new ArgumentException("ConvertToByte can only work with a BitArray containing a maximum of 8 values");

            // bits[0] becomes the least significant bit, so {true, false, true} gives 5. An empty
            // BitArray gives 0.
            Byte result = 0;

            for (Byte byteIndex = 0; byteIndex < bits.Count; byteIndex++)
                if (bits[byteIndex])
                    result |= (Byte)(1 << byteIndex);
            return result;
        }

        /// <summary>
        /// Returns the bit value at the position specified. Position numbers begin with 0 for the right bit of a byte while 7 is for the left one
        /// </summary>
        /// <param name="number">Original number where the bit is</param>
        /// <param name="position">Bit position to retrieve</param>
        /// <returns>Bit value at the specified position</returns>
        public static byte getBit(uint number, byte position)
        {
            // A shift on uint uses only the low 5 bits of the count, so position 32 reads bit 0
            // and position 33 reads bit 1.
            uint bit = (uint)1 << position;
            return (byte)((number & bit) >> position);
        }

        /// <summary>
        /// Sets the bit at the specified position if the value is 0, this function clears the bit
        /// </summary>
        /// <param name="number">Number to be clear</param>
        /// <param name="position">Specific rightmost position where the bit will be set. Position numbers begin with 0 for the right bit of a integer while 31 is for the left one</param>
        /// <param name="bitToBePlaced">Value of the bit to be placed, a value of 0 will clear the bit</param>
        /// <returns>Number with the new bit placed</returns>
        public static uint setBit(uint number, byte position, byte bitToBePlaced)
        {
            // The same shift rule as getBit applies, so positions above 31 wrap.
            uint bit = (uint)1 << position;
            uint result = (uint)0;

            //Decide based on bitToBePlaced: If set bit or clear bit
            if (bitToBePlaced == (byte)1)
            { // Set bit
                result = (uint)(number | bit);
            }
            else if (bitToBePlaced == (byte)0)
            { // Clear bit
                result = (uint)(number & ~bit);
            }
            else throw new ArgumentException("There must be 0 or 1 as values of the bit to be placed");

            return result;
        }

        /// <summary>
        /// Change the values of the bits in the Positions 1 and 2
        /// </summary>
        /// <param name="number">Original number where the bits will be exchanged</param>
        /// <param name="position1">Position to be exchanged with Position2. Position numbers begin with 0 for the right bit of a byte while 31 is for the left one</param>
        /// <param name="position2">Position to be exchanged with Position1</param>
        /// <returns>Number with the bit positions already exchanged</returns>
        public static uint exchangeBits(uint number, byte position1, byte position2)
        {
            uint result = number;

            // The bit at position1 is saved because the first setBit overwrites it.
            byte bit = getBit(number, position1);

            result = setBit(result, position1, getBit(result, position2));
            result = setBit(result, position2, bit);
            return result;
        }

        /// <summary>
        /// Invert the bits from Position0 to the last 1 to the right
        /// </summary>
        /// <param name="number">Number where the bits will be inverted</param>
        /// <returns>Number with the original bits inverted</returns>
        public static uint invertBits(uint number)
        {
            // Flips every bit from 0 up to the highest set bit, so 0b1011 gives 0b0100 and the
            // highest set bit always ends up 0. For input 0 the search stops at last = 0, so 0
            // becomes 1.
            uint result = number;
            byte last = 31; // Last 1 value in the byte

            //Get the last 1 value
            for (; getBit(result, last) != 1 && last > 0; last--) { }

            //Exchange to the last position both the bits in the original value and in the result value
            //If the value is 0 turn it on and if it's 1 turn it off
            for (byte pos = 0; pos <= last; pos++)
            {
                if (getBit(result, pos) == 0)
                    result = setBit(result, pos, 1);
                else
                    result = setBit(result, pos, 0);
            }

            return result;
        }

        /// <summary>
        /// Invert the order of the bits from Position0 to the last 1 to the right
        /// </summary>
        /// <param name="number">Number where the bits will be reversed</param>
        /// <returns>Number with the original bits reversed</returns>
        public static uint reverseBits(uint number)
        {
            uint result = number;
            byte last = 31; // Last 1 value in the byte

            //Get the last 1 value
            for (; getBit(result, last) != 1 && last > 0; last--) { }

            // For odd last the pairs meet exactly: last = 3 swaps bit 0 with bit 3 and bit 1 with
            // bit 2. For even last the final step swaps the middle bit with itself. 0b1101 becomes
            // 0b1011, and 0 stays 0.
            byte middle = (byte)(last / 2);

            //Exchange to the middle the bits in both the original value and in the result value
            for (byte pos = 0; pos <= middle; pos++)
                result = exchangeBits(result, pos, (byte)(last - pos));

            return result;
        }

    }
}
