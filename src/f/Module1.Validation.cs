using System;
namespace f
{
	internal partial class Module1
	{
		/// <summary>
		/// The pseudo-random state that SetSeed stores and ku steps.
		/// </summary>
		internal static uint gw;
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
		/// Copies at most length - 1 characters of text into buffer and then a zero. With flag
		/// nonzero, each character is case-folded.
		/// </summary>
		internal unsafe static void YXKHNW(sbyte* text, byte* buffer, short length, int flag)
		{
			short count = 0;
			while (count < length - 1 && *text != 0)
			{
				byte character = (byte)*text;
				*buffer = (flag != 0) ? ToLower(character) : character;
				buffer += 1;
				text += 1;
				count = (short)(count + 1);
			}
			*buffer = 0;
		}
		/// <summary>
		/// Makes target hold a copy of the used bytes of source.
		/// </summary>
		internal unsafe static void lo(MemoryBlock* target, MemoryBlock* source)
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
				int value;
				// Digits are worth 0..9 and the case-folded letters a..z 10..35.
				if (isdigit(character) != 0)
				{
					value = character - 48;
				}
				else if (isalpha(character) != 0)
				{
					value = character - 87;
				}
				else
				{
					return 0;
				}
				count = (short)(count + 1);
				if (count > 7)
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
		internal unsafe static int ValidateActivation(sbyte* serialNumber, sbyte* publisherID, sbyte* activationID, sbyte* activationKey)
		{
			throw new NotImplementedException();
		}
	}
}
