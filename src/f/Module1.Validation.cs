using System;
namespace f
{
	internal partial class Module1
	{
		/// <summary>
		/// The pseudo-random state that SetSeed stores and ku steps.
		/// </summary>
		internal static uint gw;
		/// <summary>
		/// Shift amounts of the MD5 steps: four per round, used in turn.
		/// </summary>
		internal static readonly byte[] Md5Shifts = { 7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21 };
		internal static int ku()
		{
			// A linear congruential step. Bits 16..30 of the new state give 0..32767.
			gw = gw * 214013 + 2531011;
			return (int)((gw >> 16) & 32767);
		}
		/// <summary>
		/// Folds each character of text, case-folded, into value and returns it. A null text
		/// leaves value unchanged.
		/// </summary>
		internal unsafe static int ky(int value, sbyte* text)
		{
			if (text != null)
			{
				while (*text != 0)
				{
					value = value * 31 + ToLower((byte)*text);
					text += 1;
				}
			}
			return value;
		}
		internal unsafe static int kz(int hash, sbyte* namekey, sbyte* special)
		{
			return ky(ky(hash, namekey), special);
		}
		/// <summary>
		/// Copies at most length - 1 characters of text into buffer and then a zero. With foldCase
		/// nonzero, each character is case-folded.
		/// </summary>
		internal unsafe static void CopyText(sbyte* text, byte* buffer, short length, int foldCase)
		{
			short count = 0;
			while (count < length - 1 && *text != 0)
			{
				byte character = (byte)*text;
				*buffer = (foldCase != 0) ? ToLower(character) : character;
				buffer += 1;
				text += 1;
				count = (short)(count + 1);
			}
			*buffer = 0;
		}
		/// <summary>
		/// Makes target hold a copy of the used bytes of source.
		/// </summary>
		internal unsafe static void CopyBlock(MemoryBlock* target, MemoryBlock* source)
		{
			int size = GetUsedSize(source);
			ResizeBlock(target, size, 0);
			// ResizeBlock keeps the old used length, so the used end is set to the new size.
			*(int*)((byte*)target + 4) = *(int*)target + size;
			byte* to = GetBytes(target);
			byte* from = GetBytes(source);
			while (size != 0)
			{
				size -= 1;
				to[size] = from[size];
			}
		}
		/// <summary>
		/// Adds length bytes of input to the digest. Each 64-byte block is transformed as the
		/// buffer at offset 24 fills, and the rest waits there.
		/// </summary>
		internal unsafe static void UpdateMd5(MD5_CONTEXT* context, byte* input, uint length)
		{
			uint* count = (uint*)((byte*)context + 16);
			byte* buffer = (byte*)context + 24;
			uint index = (count[0] >> 3) & 63;
			// The bit count is 64 bits wide: a carry out of the low word goes into the high word.
			uint bits = length << 3;
			count[0] = count[0] + bits;
			if (count[0] < bits)
			{
				count[1] = count[1] + 1;
			}
			count[1] = count[1] + (length >> 29);
			while (length != 0)
			{
				length -= 1;
				buffer[index] = *input;
				input += 1;
				index += 1;
				if (index == 64)
				{
					TransformMd5(context, buffer);
					index = 0;
				}
			}
		}
		/// <summary>
		/// Pads the message and appends its bit count, then writes the 16-byte digest, first
		/// state word first.
		/// </summary>
		internal unsafe static void FinalMd5(byte* digest, MD5_CONTEXT* context)
		{
			byte* bits = stackalloc byte[8];
			byte pad = 128;
			// The bit count is saved first, since the padding adds to it.
			EncodeWords(bits, (uint*)((byte*)context + 16), 8);
			// One 0x80 byte, then zeros until 56 bytes of the block are filled, leaving 8 for the
			// bit count.
			do
			{
				UpdateMd5(context, &pad, 1);
				pad = 0;
			}
			while (((*(uint*)((byte*)context + 16) >> 3) & 63) != 56);
			UpdateMd5(context, bits, 8);
			EncodeWords(digest, (uint*)context, 16);
		}
		/// <summary>
		/// Runs the 64 steps of RFC 1321 on one 64-byte block and adds the result to the state
		/// words.
		/// </summary>
		internal unsafe static void TransformMd5(MD5_CONTEXT* context, byte* block)
		{
			uint* state = (uint*)context;
			uint* words = stackalloc uint[16];
			DecodeWords(words, block, 64);
			uint a = state[0];
			uint b = state[1];
			uint c = state[2];
			uint d = state[3];
			int step = 0;
			do
			{
				uint mixed;
				int word;
				// Each round of 16 steps has its own function and order of message words.
				if (step < 16)
				{
					mixed = (b & c) | (~b & d);
					word = step;
				}
				else if (step < 32)
				{
					mixed = (d & b) | (~d & c);
					word = (5 * step + 1) & 15;
				}
				else if (step < 48)
				{
					mixed = b ^ c ^ d;
					word = (3 * step + 5) & 15;
				}
				else
				{
					mixed = c ^ (b | ~d);
					word = (7 * step) & 15;
				}
				// The constant of step i is the integer part of 2^32 * |sin(i + 1)|.
				uint sum = a + mixed + (uint)(Math.Abs(Math.Sin(step + 1)) * 4294967296.0) + words[word];
				int shift = Md5Shifts[(step >> 4) * 4 + (step & 3)];
				a = d;
				d = c;
				c = b;
				b = b + ((sum << shift) | (sum >> (32 - shift)));
				step += 1;
			}
			while (step < 64);
			state[0] = state[0] + a;
			state[1] = state[1] + b;
			state[2] = state[2] + c;
			state[3] = state[3] + d;
		}
		/// <summary>
		/// Returns the worth of a digit (0..9) or a case-folded letter (a..z, 10..35), or -1 for
		/// any other character.
		/// </summary>
		internal static int SymbolValue(int character)
		{
			if (isdigit(character) != 0)
			{
				return character - 48;
			}
			if (isalpha(character) != 0)
			{
				return character - 87;
			}
			return -1;
		}
		/// <summary>
		/// Returns the expiry day number that serialNumber carries when it was made for the key
		/// number of its prefix and keys, else 0. Any key may be null.
		/// </summary>
		internal unsafe static int ValidateSerialNumber(sbyte* serialNumber, sbyte* nameBasedKey, sbyte* extraDataKey, sbyte* publisherKey)
		{
			byte* buffer = stackalloc byte[64];
			ushort length = GetLength(serialNumber);
			// A null or empty serial number, or one that does not fit the buffer, is refused.
			if (length == 0 || length >= 64)
			{
				return 0;
			}
			CopyToBuffer(buffer, serialNumber, 64);
			sbyte* dash = strchr((sbyte*)buffer, 45);
			if (dash == null || dash == (sbyte*)buffer)
			{
				return 0;
			}
			// A zero in place of the first '-' ends the prefix.
			*dash = 0;
			ushort keyNumber = MakeKeyNumber((sbyte*)buffer, nameBasedKey, extraDataKey);
			SetSeed((ushort)ky(keyNumber, publisherKey));
			ulong number = 0;
			short count = 0;
			sbyte* current = dash + 1;
			while (*current != 0)
			{
				int character = *current;
				current += 1;
				if (character == 45)
				{
					continue;
				}
				int value = SymbolValue(character);
				count = (short)(count + 1);
				if (value < 0 || count > 7)
				{
					return 0;
				}
				// Each symbol was scrambled by adding the next random number modulo 36.
				value = (value + 36 - NextRandom() % 36) % 36;
				number = number * 36 + (ulong)value;
			}
			// The high 16 bits are the expiry day number, the low 16 the key number the serial
			// number was made for.
			if (count != 7 || number > 0xFFFFFFFF || (ushort)number != keyNumber)
			{
				return 0;
			}
			return (int)(number >> 16);
		}
		/// <summary>
		/// Returns 1 when activationKey is the MD5 digest of the serial number, the publisher ID,
		/// the activation ID and this machine's two words, written as 32 hexadecimal digits.
		/// Every '-' in the key is skipped. Anything else, or a null or empty argument, gives 0.
		/// </summary>
		internal unsafe static int ValidateActivation(sbyte* serialNumber, sbyte* publisherID, sbyte* activationID, sbyte* activationKey)
		{
			ushort serialLength = GetLength(serialNumber);
			ushort publisherLength = GetLength(publisherID);
			ushort activationLength = GetLength(activationID);
			if (serialLength == 0 || publisherLength == 0 || activationLength == 0 || GetLength(activationKey) == 0)
			{
				return 0;
			}
			MD5_CONTEXT context;
			_MEMORYSTATUS status;
			sbyte* root = stackalloc sbyte[260];
			uint* words = stackalloc uint[2];
			byte* machine = stackalloc byte[8];
			byte* digest = stackalloc byte[16];
			// The machine's first word is the volume serial number of the Windows drive, whose
			// root is the first three characters of the Windows folder, such as C:\.
			GetWindowsDirectoryA(root, 260);
			root[3] = 0;
			words[0] = 0;
			GetVolumeInformationA(root, null, 0, words, null, null, null, 0);
			status.dwLength = (uint)sizeof(_MEMORYSTATUS);
			GlobalMemoryStatus(&status);
			words[1] = status.dwTotalPhys;
			EncodeWords(machine, words, 8);
			InitMd5(&context);
			UpdateMd5(&context, (byte*)serialNumber, serialLength);
			UpdateMd5(&context, (byte*)publisherID, publisherLength);
			UpdateMd5(&context, (byte*)activationID, activationLength);
			UpdateMd5(&context, machine, 8);
			FinalMd5(digest, &context);
			short count = 0;
			while (*activationKey != 0)
			{
				byte character = ToLower((byte)*activationKey);
				activationKey += 1;
				if (character == 45)
				{
					continue;
				}
				// A hexadecimal digit is a symbol worth less than 16.
				int value = SymbolValue(character);
				if (value < 0 || value > 15 || count >= 32)
				{
					return 0;
				}
				// Digit 2n is the high half of digest byte n, digit 2n + 1 its low half.
				int expected = digest[count >> 1];
				expected = ((count & 1) == 0) ? expected >> 4 : expected & 15;
				if (value != expected)
				{
					return 0;
				}
				count = (short)(count + 1);
			}
			return (count == 32) ? 1 : 0;
		}
	}
}
