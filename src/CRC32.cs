namespace StripPhoric
{
	/// <summary>
	/// The CRC-32 that PNG chunks carry (reflected polynomial 0xEDB88320).
	/// </summary>
	public class CRC32
	{
		private static uint[] table;

		static CRC32()
		{
			table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
		}

		public static uint calc(byte[] data)
		{
			return update(0, data);
		}

		/// <summary>
		/// Continues a finished CRC: update(calc(a), b) equals the CRC of a followed by b.
		/// </summary>
		public static uint update(uint crc, byte[] data)
		{
			uint c = crc ^ 0xFFFFFFFF;
			foreach (byte b in data)
				c = table[(c ^ b) & 0xFF] ^ (c >> 8);
			return c ^ 0xFFFFFFFF;
		}
	}
}
