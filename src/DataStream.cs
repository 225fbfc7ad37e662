using System;
using System.IO;

namespace StripPhoric
{
	public class DataStream
	{
		public enum Endian { BIG, LITTLE }

		Stream stream;
		Endian endian;

		public DataStream(Stream stream, Endian endian)
		{
			this.stream = stream;
			this.endian = endian;
		}

		public void ReadBytes(byte[] buffer, int offset, int count)
		{
			// Stream.Read may return fewer bytes than asked, so keep reading until count is
			// filled; a zero read before that means the stream ended.
			while (count > 0)
			{
				int read = stream.Read(buffer, offset, count);
				if (read <= 0)
					throw new EndOfStreamException();
				offset += read;
				count -= read;
			}
		}

		public void WriteBytes(byte[] buffer, int offset, int count)
		{
			stream.Write(buffer, offset, count);
		}

		private uint read(int size)
		{
			byte[] bytes = new byte[size];
			ReadBytes(bytes, 0, size);
			uint value = 0;
			for (int i = 0; i < size; i++)
				value |= (uint)bytes[i] << (8 * (endian == Endian.BIG ? size - 1 - i : i));
			return value;
		}

		private void write(uint value, int size)
		{
			byte[] bytes = new byte[size];
			for (int i = 0; i < size; i++)
				bytes[i] = (byte)(value >> (8 * (endian == Endian.BIG ? size - 1 - i : i)));
			WriteBytes(bytes, 0, size);
		}

		public byte ReadUInt8() { return (byte)read(1); }
		public ushort ReadUInt16() { return (ushort)read(2); }
		public int ReadInt32() { return (int)read(4); }
		public uint ReadUInt32() { return read(4); }

		public void WriteUInt8(byte value) { write(value, 1); }
		public void WriteUInt16(ushort value) { write(value, 2); }
		public void WriteInt32(int value) { write((uint)value, 4); }
		public void WriteUInt32(uint value) { write(value, 4); }
	}
}
