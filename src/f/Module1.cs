/*
 * Gives the class native helpers. It declares bindings to kernel32, advapi32 and msvcrt for
 * sleeping, registry, volume, memory-status, time, heap and C string calls, and wraps some of
 * them. Raw memory blocks and text buffers share one layout: three 32-bit addresses for the start,
 * the end of the used bytes and the end of the allocation. They are allocated with realloc, sized
 * to a power of two at least 1.25 times the request, and released with free. Multi-word unsigned
 * numbers are stored as a count word followed by that many 32-bit digits, least significant first,
 * and are copied, shifted, compared, measured, multiplied and divided one digit at a time. Smaller
 * helpers convert between bytes and words, prepare a hash context, count days and derive key
 * numbers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace f
{
	internal partial class Module1
	{
		/// <summary>
		/// Every binding below skips the runtime's unmanaged-code security check, and the "A" entry
		/// points take byte strings as sbyte pointers.
		/// </summary>
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
		public static extern void Sleep(uint milliseconds);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strlen", SetLastError = true)]
		public static extern unsafe uint strlen(sbyte* text);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "lstrcpyA", SetLastError = true)]
		public static extern unsafe sbyte* lstrcpyA(sbyte* target, sbyte* source);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegCloseKey", SetLastError = true)]
		public static extern unsafe int RegCloseKey(HKEY__* key);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isdigit", SetLastError = true)]
		public static extern int isdigit(int character);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegOpenKeyExA", SetLastError = true)]
		public static extern unsafe int RegOpenKeyExA(HKEY__* key, sbyte* subKey, uint options, uint desiredAccess, HKEY__** result);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isalpha", SetLastError = true)]
		public static extern int isalpha(int character);
		/// <summary>
		/// The name and class length arguments are in/out: the caller passes the buffer size and
		/// receives the length written.
		/// </summary>
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegEnumKeyExA", SetLastError = true)]
		public static extern unsafe int RegEnumKeyExA(HKEY__* key, uint index, sbyte* name, uint* nameLength, uint* reserved, sbyte* className, uint* classNameLength, _FILETIME* lastWriteTime);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetVolumeInformationA", SetLastError = true)]
		public static extern unsafe int GetVolumeInformationA(sbyte* rootPath, sbyte* volumeName, uint volumeNameSize, uint* serialNumber, uint* maximumComponentLength, uint* fileSystemFlags, sbyte* fileSystemName, uint fileSystemNameSize);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("advapi32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegQueryValueExA", SetLastError = true)]
		public static extern unsafe int RegQueryValueExA(HKEY__* key, sbyte* valueName, uint* reserved, uint* type, byte* data, uint* dataLength);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetWindowsDirectoryA", SetLastError = true)]
		public static extern unsafe uint GetWindowsDirectoryA(sbyte* buffer, uint size);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strchr", SetLastError = true)]
		public static extern unsafe sbyte* NativeStrchr(sbyte* text, int character);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strstr", SetLastError = true)]
		public static extern unsafe sbyte* NativeStrstr(sbyte* text, sbyte* part);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GlobalMemoryStatus", SetLastError = true)]
		public static extern unsafe void GlobalMemoryStatus(_MEMORYSTATUS* status);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_time64", SetLastError = true)]
		public static extern unsafe long _time64(long* time);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "realloc", SetLastError = true)]
		public static extern unsafe void* realloc(void* memory, uint size);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_ltoa_s", SetLastError = true)]
		public static extern unsafe int _ltoa_s(int value, sbyte* buffer, uint size, int radix);
		[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
		public static extern unsafe void free(void* memory);
		internal unsafe static string CopyToString(sbyte* source, int maximum)
		{
			// Reads bytes up to the first zero byte, as measured by strlen, and converts them as
			// ANSI text.
			return Marshal.PtrToStringAnsi((IntPtr)source, (int)strlen(source));
		}
		internal unsafe static sbyte* strchr(sbyte* text, int character)
		{
			return NativeStrchr(text, character);
		}
		internal unsafe static sbyte* strstr(sbyte* text, sbyte* part)
		{
			return NativeStrstr(text, part);
		}
		internal unsafe static void FreeText(TextBuffer* text)
		{
			// The buffer address is the first field of a TextBuffer; the field is left as it is
			// after the free.
			void* buffer = *(void**)text;
			if (buffer != null)
			{
				free(buffer);
			}
		}
		internal unsafe static long GetTime(long* time)
		{
			return _time64(time);
		}
		internal static byte ToLower(byte @byte)
		{
			// Adding 191 wraps within a byte, so only 65 to 90 ('A' to 'Z') land in 0..25; for
			// example 'A' (65) becomes 0 and is returned as 97 ('a'), while 'a' (97) becomes 32
			// and is returned unchanged.
			if ((byte)(@byte + 191) <= 25u)
			{
				return (byte)(@byte + 32);
			}
			return @byte;
		}
		internal unsafe static ushort GetLength(sbyte* @string)
		{
			// A null pointer or an empty string gives 0, and the ushort count wraps past 65535.
			ushort length = 0;
			if (@string != null && *@string != 0)
			{
				do
				{
					@string += 1;
					length = (ushort)(length + 1);
				}
				while (*@string != 0);
			}
			return length;
		}
		/// <summary>
		/// Returns 1 when the first length bytes of both strings match, or when length is 0;
		/// returns 0 on a null pointer, on a mismatch, or when either string ends before length
		/// bytes were compared, even if both end together.
		/// </summary>
		internal unsafe static int CompareText(sbyte* target, sbyte* source, ushort length)
		{
			if (source != null && target != null)
			{
				if (length != 0)
				{
					while (true)
					{
						// Adding 65535 to a ushort subtracts one. With "abc", "abd" and length 2,
						// the first pass leaves 1 and matches 'a', and the second leaves 0,
						// matches 'b' and returns 1.
						length = (ushort)(length + 65535u);
						sbyte sourceChar = *source;
						if (sourceChar == 0)
						{
							break;
						}
						sbyte targetChar = *target;
						if (targetChar == 0)
						{
							break;
						}
						target += 1;
						source += 1;
						if (sourceChar != targetChar)
						{
							return 0;
						}
						if (length == 0)
						{
							return 1;
						}
					}
					return 0;
				}
				return 1;
			}
			return 0;
		}
		internal static void SetSeed(ushort seed)
		{
			// Stores the seed in gw.
			gw = seed;
		}
		internal static ushort NextRandom()
		{
			// Keeps only the low 16 bits of what ku returns.
			return (ushort)ku();
		}
		internal unsafe static ushort MakeKeyNumber(sbyte* prefix, sbyte* namekey, sbyte* special)
		{
			// Masking to 15 bits gives 0..32767, so the result lies in 6007..38774 and always fits
			// a ushort.
			return (ushort)((kz(ky(0, prefix), namekey, special) & 32767) + 6007);
		}
		internal static byte ShiftByte(byte @byte, short amount)
		{
			// A positive amount shifts left and drops bits past the byte; a negative one shifts
			// right by its magnitude, so 0xF0 with -3 gives 0x1E.
			if (amount > 0)
			{
				return (byte)(@byte << (amount & 255));
			}
			if (amount < 0)
			{
				return (byte)((uint)@byte >> ((byte)(-amount) & 0x1F));
			}
			return @byte;
		}
		internal unsafe static void CopyToBuffer(byte* buffer, sbyte* @string, short length)
		{
			// Passes the string as source and the byte buffer as target, with a final flag of 1.
			CopyText(@string, buffer, length, 1);
		}
		internal unsafe static short Today()
		{
			// Whole days since the time origin (86400 seconds each, truncated), less a fixed
			// offset of 10957 days.
			return (short)(_time64(null) / 86400 - 10957);
		}
		internal unsafe static MemoryBlock* InitBlock(MemoryBlock* block)
		{
			*(int*)((byte*)block + 8) = 0;
			*(int*)((byte*)block + 4) = 0;
			*(int*)block = 0;
			// All three addresses are zero, so the block holds no memory and is empty.
			return block;
		}
		internal unsafe static MemoryBlock* InitBlock(MemoryBlock* block, int size)
		{
			*(int*)((byte*)block + 8) = 0;
			*(int*)((byte*)block + 4) = 0;
			*(int*)block = 0;
			// Capacity is the smallest power of two, at least 4, that reaches size plus a quarter;
			// size 10 wants 12, so capacity goes 4, 8, 16.
			int capacity = 4;
			int wanted = (size >> 2) + size;
			if (4 < wanted)
			{
				do
				{
					capacity *= 2;
				}
				while (capacity < wanted);
			}
			// Holds for any nonzero capacity; realloc with a null address allocates fresh memory.
			if (0 < capacity || 0 > capacity)
			{
				void* memory = realloc(null, (uint)capacity);
				*(int*)block = (int)memory;
				*(int*)((byte*)block + 8) = (int)memory + capacity;
			}
			// For a positive capacity the used end equals the start, so the new block is empty.
			int used = (0 < capacity) ? 0 : capacity;
			*(int*)((byte*)block + 4) = *(int*)block + used;
			return block;
		}
		internal unsafe static void FreeBlock(MemoryBlock* block)
		{
			// The start address is the allocation; the block fields are left unchanged.
			void* memory = *(void**)block;
			if (memory != null)
			{
				free(memory);
			}
		}
		internal static int GrowSize(int size)
		{
			// The same rule as InitBlock: size 100 wants 125 and gives 128, and sizes up to 3 give
			// 4.
			int result = 4;
			size = (size >> 2) + size;
			if (4 < size)
			{
				do
				{
					result *= 2;
				}
				while (result < size);
			}
			return result;
		}
		internal unsafe static int ResizeBlock(MemoryBlock* block, int size, int exact)
		{
			int capacity;
			// A zero exact flag rounds up with the growth rule, any other value uses size as
			// given.
			if (exact == 0)
			{
				int grown = 4;
				int wanted = (size >> 2) + size;
				if (4 < wanted)
				{
					do
					{
						grown *= 2;
					}
					while (grown < wanted);
				}
				capacity = grown;
			}
			else
			{
				capacity = size;
			}
			int begin = *(int*)block;
			int allocated = *(int*)((byte*)block + 8) - begin;
			int used = *(int*)((byte*)block + 4) - begin;
			// Reallocates when an exact size differs from the allocation, when the allocation is
			// too small, or when a quarter of it still exceeds the new capacity. For example, 64
			// bytes with size 3 gives capacity 4 and shrinks, but size 10 gives 16, 64 >> 2 is not
			// above 16, and the memory is kept.
			if ((exact != 0 && allocated != capacity) || (allocated < capacity || allocated >> 2 > capacity))
			{
				void* memory = realloc((void*)begin, (uint)capacity);
				*(int*)block = (int)memory;
				*(int*)((byte*)block + 8) = (int)memory + capacity;
			}
			// The used range is clamped to the new capacity even when no reallocation took place,
			// and the allocation end then stays where it was.
			int kept = ((used < capacity) ? used : capacity);
			*(int*)((byte*)block + 4) = *(int*)block + kept;
			return 1;
		}
		internal unsafe static int IsBlockFull(MemoryBlock* block)
		{
			// Returns 1 when the used end has reached the allocation end, so no byte is free.
			return (*(int*)((byte*)block + 4) == *(int*)((byte*)block + 8)) ? 1 : 0;
		}
		internal unsafe static int GetUsedSize(MemoryBlock* memory)
		{
			// Used bytes are the distance from the start address to the used end.
			return *(int*)((byte*)memory + 4) - *(int*)memory;
		}
		internal unsafe static byte* GetBytes(MemoryBlock* memory)
		{
			return *(byte**)memory;
		}
		internal unsafe static sbyte* GetChars(MemoryBlock* memory)
		{
			return *(sbyte**)memory;
		}
		internal unsafe static TextBuffer* AssignText(TextBuffer* target, TextBuffer* source)
		{
			// Relies on TextBuffer having the same three-address layout as MemoryBlock.
			CopyBlock((MemoryBlock*)target, (MemoryBlock*)source);
			return target;
		}
		internal unsafe static int GetUsedSize(TextBuffer* @string)
		{
			// Counts one byte fewer than the used range, leaving out its last byte.
			return *(int*)((byte*)@string + 4) - *(int*)@string - 1;
		}
		internal unsafe static byte* GetBytes(TextBuffer* @string)
		{
			return *(byte**)@string;
		}
		internal unsafe static sbyte* GetChars(TextBuffer* @string)
		{
			return *(sbyte**)@string;
		}
		internal unsafe static void EncodeWords(byte* output, uint* input, ushort length)
		{
			ushort index = 0;
			ushort offset = 0;
			// Length is in bytes, and whole 4-byte words are written until it is covered, so a
			// length of 6 writes 8 bytes.
			if (0 < length)
			{
				do
				{
					byte* word = (byte*)(input + index);
					byte* target = output + offset;
					// Bytes are copied in memory order, which on a little-endian machine puts each
					// word's low byte first.
					target[0] = word[0];
					target[1] = word[1];
					target[2] = word[2];
					target[3] = word[3];
					index = (ushort)(index + 1);
					offset = (ushort)(offset + 4);
				}
				while (offset < length);
			}
		}
		internal unsafe static void DecodeWords(uint* output, byte* input, ushort length)
		{
			ushort index = 0;
			ushort offset = 0;
			if (0 < length)
			{
				do
				{
					byte* source = input + offset;
					// Builds each word with source[0] as the lowest byte, so 64 input bytes give
					// 16 words; this reverses EncodeWords on a little-endian machine.
					output[index] = (uint)(((source[3] << 8 | source[2]) << 8 | source[1]) << 8 | source[0]);
					index = (ushort)(index + 1);
					offset = (ushort)(offset + 4);
				}
				while (offset < length);
			}
		}
		internal unsafe static void InitMd5(MD5_CONTEXT* context)
		{
			*(int*)((byte*)context + 20) = 0;
			*(int*)((byte*)context + 16) = 0;
			*(int*)context = 1732584193;
			*(int*)((byte*)context + 4) = -271733879;
			*(int*)((byte*)context + 8) = -1732584194;
			*(int*)((byte*)context + 12) = 271733878;
		}
		internal unsafe static void SetToDigit(uint* number, uint digit)
		{
			// The count becomes 1 even when the digit is 0.
			number[0] = 1;
			number[1] = digit;
		}
		internal unsafe static void CopyNumber(uint* target, uint* source)
		{
			// Copies the count word and then exactly that many digits, so the target needs room
			// for count + 1 words.
			uint count = *source;
			*target = count;
			short remaining = (short)count;
			target += 1;
			source += 1;
			if (remaining != 0)
			{
				do
				{
					remaining = (short)(remaining - 1);
					*target = *source;
					target += 1;
					source += 1;
				}
				while (remaining != 0);
			}
		}
		internal unsafe static short CountBits(uint* number)
		{
			uint count = *number;
			if (count != 0)
			{
				// The full lower digits contribute 32 bits each, and the loop adds the bit length
				// of the top digit; count 2 with top digit 5 gives 32 + 3 = 35.
				short bits = (short)((short)(count - 1) * 32);
				uint top = number[count];
				if (top != 0)
				{
					do
					{
						bits = (short)(bits + 1);
						top >>= 1;
					}
					while (top != 0);
				}
				return bits;
			}
			return 0;
		}
		internal unsafe static short CountBytes(uint* number)
		{
			uint count = *number;
			if (count != 0)
			{
				short bytes = (short)((short)count << 2);
				// Byte 4 × count + 3 is the highest byte of the top digit, because the count
				// occupies bytes 0 to 3 and digit k occupies bytes 4k to 4k + 3.
				sbyte* current = (sbyte*)((byte*)number + bytes + 3);
				// Steps down past zero bytes; one digit 0x0000ABCD gives 4, then 3, then stops at
				// 0xAB and returns 2.
				if (*current == 0)
				{
					do
					{
						current -= 1;
						bytes = (short)(bytes - 1);
					}
					while (*current == 0);
				}
				return bytes;
			}
			return 0;
		}
		internal unsafe static void MultiplyDigits(uint* result, uint left, uint right)
		{
			// Forms the 64-bit product from 16-bit halves, putting the low word in result[0] and
			// the high word in result[1].
			uint leftLow = left & 0xFFFF;
			uint rightLow = right & 0xFFFF;
			uint leftHigh = left >> 16;
			uint rightHigh = right >> 16;
			uint cross = leftHigh * rightLow;
			uint low = rightLow * leftLow;
			result[0] = low;
			uint high = rightHigh * leftHigh;
			result[1] = high;
			uint middle = rightHigh * leftLow + cross;
			// If the two cross products overflowed, the lost carry sits at bit 48 of the product,
			// which is 65536 in the high word.
			if (middle < cross)
			{
				result[1] = high + 65536;
			}
			uint shifted = middle << 16;
			uint sum = shifted + low;
			result[0] = sum;
			// A wrapped low sum carries one into the high word; the upper half of the middle term
			// is added last.
			if (sum < shifted)
			{
				result[1] = result[1] + 1;
			}
			result[1] = result[1] + (middle >> 16);
		}
		internal static uint ToDigit(uint inDigit)
		{
			return inDigit;
		}
		internal unsafe static void CopyWholeNumber(uint* outNumber, uint* inNumber)
		{
			// Always copies 66 words, the count slot and 65 digits, whatever the count says.
			short remaining = 66;
			do
			{
				remaining = (short)(remaining - 1);
				*outNumber = *inNumber;
				outNumber += 1;
				inNumber += 1;
			}
			while (remaining != 0);
		}
		internal unsafe static void ShiftLeft(uint* result, uint* number, short bits)
		{
			// A zero shift takes the plain copy path because C# masks shift counts to 5 bits, so a
			// word shifted right by 32 - 0 would come back unchanged instead of 0.
			if (bits != 0)
			{
				uint* countSlot = result;
				result += 1;
				uint carry = 0;
				short reverse = (short)(32 - bits);
				short count = (short)*number;
				number += 1;
				*countSlot = (uint)count;
				if (count != 0)
				{
					do
					{
						count = (short)(count - 1);
						*result = (*number << bits) | carry;
						carry = *number >> reverse;
						result += 1;
						number += 1;
					}
					while (count != 0);
					if (carry != 0)
					{
						*countSlot = *countSlot + 1;
						*result = carry;
					}
				}
			}
			else
			{
				uint count = *number;
				*result = count;
				short remaining = (short)count;
				uint* target = result + 1;
				uint* source = number + 1;
				if (remaining != 0)
				{
					do
					{
						remaining = (short)(remaining - 1);
						*target = *source;
						target += 1;
						source += 1;
					}
					while (remaining != 0);
				}
			}
		}
		internal unsafe static void ShiftRight(uint* result, uint* number, short bits)
		{
			if (bits != 0)
			{
				uint* countSlot = result;
				short reverse = (short)(32 - bits);
				short count = (short)*number;
				*result = (uint)count;
				if (count != 0)
				{
					// Works from the top digit down, so each lower digit receives the bits dropped
					// from the digit above it.
					result += count;
					number += count;
					uint top = *number >> bits;
					*result = top;
					// When the top digit empties, the count drops by one; that digit is still
					// written as zero.
					if (top == 0)
					{
						*countSlot = *countSlot - 1;
					}
					uint carry = *number << reverse;
					result -= 1;
					number -= 1;
					count = (short)(count - 1);
					if (count != 0)
					{
						do
						{
							count = (short)(count - 1);
							*result = (*number >> bits) | carry;
							carry = *number << reverse;
							result -= 1;
							number -= 1;
						}
						while (count != 0);
					}
				}
			}
			else
			{
				uint count = *number;
				*result = count;
				short remaining = (short)count;
				uint* target = result + 1;
				uint* source = number + 1;
				if (remaining != 0)
				{
					do
					{
						remaining = (short)(remaining - 1);
						*target = *source;
						target += 1;
						source += 1;
					}
					while (remaining != 0);
				}
			}
		}
		internal unsafe static short CompareDigits(uint* left, uint* right, uint* stop)
		{
			// Both pointers start at the most significant digit and move down until right passes
			// stop; returns 1 only if left is smaller at the first differing digit, so equal
			// digits give 0.
			while (right >= stop)
			{
				uint leftDigit = *left;
				uint rightDigit = *right;
				if (leftDigit < rightDigit)
				{
					return 1;
				}
				if (leftDigit > rightDigit)
				{
					return 0;
				}
				left -= 1;
				right -= 1;
			}
			return 0;
		}
		internal unsafe static short CompareNumbers(uint* left, uint* right)
		{
			short leftCount = (short)*left;
			short rightCount = (short)*right;
			// A larger count is ranked larger without looking at digits, so a zero top digit would
			// make the order wrong.
			if (leftCount > rightCount)
			{
				return 1;
			}
			if (leftCount < rightCount)
			{
				return -1;
			}
			// Both pointers move to the top digit, and digits are then compared downward; the
			// result is 1, -1 or 0.
			left += leftCount;
			right += leftCount;
			while (leftCount != 0)
			{
				leftCount = (short)(leftCount - 1);
				uint leftDigit = *left;
				uint rightDigit = *right;
				if (leftDigit > rightDigit)
				{
					return 1;
				}
				if (leftDigit < rightDigit)
				{
					return -1;
				}
				left -= 1;
				right -= 1;
			}
			return 0;
		}
		internal unsafe static void DivideDigits(uint* result, uint* number, uint divisor)
		{
			// Divides the 64-bit value formed by number[0] (low) and number[1] (high) by a 32-bit
			// divisor, finding the quotient in two 16-bit halves.
			uint low = number[0];
			uint high = number[1];
			uint divisorLow = divisor & 0xFFFF;
			uint divisorHigh = divisor >> 16;
			uint estimate;
			if (divisorHigh < 65535)
			{
				// Dividing by the divisor's top half plus one can only underestimate, and the loop
				// below corrects the shortfall.
				estimate = high / (divisorHigh + 1);
			}
			else
			{
				estimate = high >> 16;
			}
			uint quotientHigh = estimate;
			uint product = estimate * divisorLow;
			uint shiftedProduct = product << 16;
			// A borrow from the low word is taken from the high word before estimate × divisor ×
			// 65536 is subtracted.
			if (low < shiftedProduct)
			{
				high = high - 1;
			}
			high = high - (estimate * divisorHigh + (product >> 16));
			low = low - shiftedProduct;
			// Raises the upper quotient half while the remainder is still at least divisor ×
			// 65536.
			while (high > divisorHigh || (high == divisorHigh && low >= divisorLow << 16))
			{
				product = divisorLow << 16;
				if (low < product)
				{
					high = high - 1;
				}
				high = high - divisorHigh;
				low = low - product;
				quotientHigh = quotientHigh + 1;
			}
			uint lowEstimate;
			if (divisorHigh < 65535)
			{
				lowEstimate = ((low >> 16) + high * 65536) / (divisorHigh + 1);
			}
			else
			{
				lowEstimate = high & 0xFFFF;
			}
			uint quotientLow = lowEstimate;
			uint lowProduct = lowEstimate * divisorLow;
			if (low < lowProduct)
			{
				high = high - 1;
			}
			low = low - lowProduct;
			uint highProduct = lowEstimate * divisorHigh;
			uint shiftedHigh = highProduct << 16;
			if (low < shiftedHigh)
			{
				high = high - 1;
			}
			high = high - (highProduct >> 16);
			low = low - shiftedHigh;
			// Subtracts the divisor until the remainder is below it, borrowing from the high word
			// when needed. For 2^32 divided by 0x10000, the first estimate is 0, one correction
			// makes the upper half 1, the lower half stays 0, and the result is 65536.
			while (true)
			{
				if (high == 0)
				{
					if (low < divisor)
					{
						break;
					}
				}
				else
				{
					if (low < divisor)
					{
						high = high - 1;
					}
				}
				low = low - divisor;
				quotientLow = quotientLow + 1;
			}
			*result = quotientHigh * 65536 + quotientLow;
		}
	}
}
