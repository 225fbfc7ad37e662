/*
 * Holds one PNG chunk and handles its serialized form, all big-endian: a length, the four-byte
 * type id, the data, and a CRC over the type and data. The stream constructor rejects a negative
 * length or a CRC mismatch, and `write` recomputes the CRC.
 */
using System.IO;

namespace StripPhoric
{
	public class PNGChunk
	{
		public const uint IHDR = 0x49484452;
		public const uint PLTE = 0x504C5445;
		public const uint tRNS = 0x74524E53;
		public const uint IDAT = 0x49444154;
		public const uint IEND = 0x49454E44;
		public const uint gAMA = 0x67414D41;
		public const uint cHRM = 0x6348524D;
		public const uint pHYs = 0x70485973;
		
		uint id;
		byte[] data;
		
		public PNGChunk(uint id, byte[] data)
		{
			this.id = id;
			// Null data becomes an empty array, so `write` and `calcCRC` always have a valid
			// length.
			this.data = data == null ? new byte[0] : data;
		}
		
		public PNGChunk(DataStream ds)
		{
			int length = ds.ReadInt32();
			if (length < 0)
				throw new System.Exception("Invalid chunk length");
			id = ds.ReadUInt32();
			data = new byte[length];
			ds.ReadBytes(data, 0, length);
			uint crc = ds.ReadUInt32();
			
			if (calcCRC() != crc)
				throw new System.Exception("Invalid CRC");
		}
		
		public uint ID
		{
			get { return id; }
		}
		
		public byte[] Data
		{
			get { return data; }
		}
		
		public uint calcCRC()
		{
			MemoryStream ms = new MemoryStream();
			DataStream ds = new DataStream(ms, DataStream.Endian.BIG);
			
			// The id is serialized big-endian, so the CRC covers the type bytes in file order,
			// followed by the data.
			ds.WriteUInt32(id);
			uint crc = CRC32.calc(ms.ToArray());
			crc = CRC32.update(crc, data);
			return crc;
		}
		
		public void write(DataStream ds)
		{
			ds.WriteInt32(data.Length);
			ds.WriteUInt32(id);
			ds.WriteBytes(data, 0, data.Length);
			ds.WriteUInt32(calcCRC());
		}
	}
}
