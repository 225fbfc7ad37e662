using System;
using System.IO;
using System.Linq;
using StripPhoric;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StripPhoric.Tests
{
	public class FormatTests
	{
		static byte[] Segment(int marker, int size)
		{
			byte[] s = new byte[size + 4];
			// The big-endian length counts its own two bytes, so Segment(0xe0, 14) stores 16.
			s[0] = 0xff; s[1] = (byte)marker; s[2] = (byte)((size + 2) >> 8); s[3] = (byte)(size + 2);
			// Filler depends on the marker, so no two segments share content.
			for (int i = 4; i < s.Length; i++)
				s[i] = (byte)(marker + i);
			return s;
		}

		static readonly byte[] SOI = { 0xff, 0xd8 };
		static readonly byte[] APP0 = Segment(0xe0, 14), APP1 = Segment(0xe1, 100), APP2 = Segment(0xe2, 20),
			APP13 = Segment(0xed, 30), COM = Segment(0xfe, 12), DQT = Segment(0xdb, 65), SOF0 = Segment(0xc0, 9),
			DHT = Segment(0xc4, 30);
		// SOS, its header, scan data with a stuffed 0xff00 and a restart marker, then EOI.
		static readonly byte[] SCAN = { 0xff, 0xda, 0x00, 0x08, 0x01, 0x01, 0x00, 0x00, 0x3f, 0x00,
			0x12, 0x34, 0xff, 0x00, 0x56, 0xff, 0xd0, 0x78, 0x9a, 0xff, 0xd9 };

		static string Write(byte[] data)
		{
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, data);
			return path;
		}

		static byte[] Concat(params byte[][] parts)
		{
			return parts.SelectMany(p => p).ToArray();
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void JpegLosesMetadataAndKeepsImageBytes(bool keepBasics)
		{
			byte[] input = Concat(SOI, APP0, APP1, APP2, APP13, COM, DQT, SOF0, DHT, SCAN);
			// With keepBasics only APP0 and APP2 survive among the metadata; APP1, APP13 and COM
			// always go.
			byte[] expected = keepBasics ? Concat(SOI, APP0, APP2, DQT, SOF0, DHT, SCAN) : Concat(SOI, DQT, SOF0, DHT, SCAN);
			string path = Write(input);
			// Metrics is static and shared, which is why the assembly turns off parallel tests.
			Metrics.Reset();

			FormatJPG.strip(new FileInfo(path), keepBasics);

			// The scan, with its stuffed byte and restart marker, must come through byte for byte.
			Assert.Equal(expected, File.ReadAllBytes(path));
			Assert.Equal(1, Metrics.Files);
			Assert.Equal(input.Length - expected.Length, Metrics.BytesSaved);
		}

		[Fact]
		public void JpegWithoutSoiOrCutShortIsLeftAlone()
		{
			byte[] full = Concat(SOI, APP1, DQT, SOF0, DHT, SCAN);
			// One input lacks SOI, the other loses its last four bytes including EOI; both must
			// stay unchanged and uncounted.
			foreach (byte[] input in new[] { full.Skip(2).ToArray(), full.Take(full.Length - 4).ToArray() })
			{
				string path = Write(input);
				Metrics.Reset();

				FormatJPG.strip(new FileInfo(path), false);

				Assert.Equal(input, File.ReadAllBytes(path));
				Assert.Equal(0, Metrics.Files);
			}
		}

		static byte[] Chunk(uint id, int size)
		{
			MemoryStream ms = new MemoryStream();
			// Data bytes derive from the type, so each chunk's content and CRC differ.
			new PNGChunk(id, Enumerable.Range(0, size).Select(i => (byte)(id + i)).ToArray()).write(new DataStream(ms, DataStream.Endian.BIG));
			return ms.ToArray();
		}

		const uint tEXt = 0x74455874;
		static readonly byte[] IHDR = Chunk(PNGChunk.IHDR, 13), TEXT = Chunk(tEXt, 40), GAMA = Chunk(PNGChunk.gAMA, 4),
			PLTE = Chunk(PNGChunk.PLTE, 6), TRNS = Chunk(PNGChunk.tRNS, 2), IDAT1 = Chunk(PNGChunk.IDAT, 30),
			IDAT2 = Chunk(PNGChunk.IDAT, 10), IEND = Chunk(PNGChunk.IEND, 0);

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void PngKeepsImageChunksAndEndsInOneIend(bool keepBasics)
		{
			byte[] input = Concat(FormatPNG.HEADER, IHDR, TEXT, GAMA, PLTE, TRNS, IDAT1, IDAT2, IEND);
			// gAMA stays only with keepBasics; tEXt always goes; PLTE, tRNS and both IDATs always
			// stay, in order.
			byte[] expected = keepBasics ? Concat(FormatPNG.HEADER, IHDR, GAMA, PLTE, TRNS, IDAT1, IDAT2, IEND)
				: Concat(FormatPNG.HEADER, IHDR, PLTE, TRNS, IDAT1, IDAT2, IEND);
			string path = Write(input);
			Metrics.Reset();

			FormatPNG.strip(new FileInfo(path), keepBasics);

			byte[] output = File.ReadAllBytes(path);
			Assert.Equal(expected, output);
			// The CRC-32 of "IEND" with no data is the known value 0xAE426082.
			Assert.Equal(new byte[] { 0xae, 0x42, 0x60, 0x82 }, output.Skip(output.Length - 4));
			Assert.Equal(input.Length - expected.Length, Metrics.BytesSaved);
		}

		[Fact]
		public void PngWithBadSignatureOrCrcThrowsAndIsLeftAlone()
		{
			byte[] badSignature = Concat(FormatPNG.HEADER, IHDR, TEXT, IDAT1, IEND);
			// Changing the second signature byte breaks the header check.
			badSignature[1] = (byte)'X';
			byte[] badCrc = Concat(FormatPNG.HEADER, IHDR, TEXT, IDAT1, IEND);
			// Offset 10 is the third data byte of IDAT1, so its stored CRC no longer matches.
			badCrc[FormatPNG.HEADER.Length + IHDR.Length + TEXT.Length + 10]++;
			foreach (byte[] input in new[] { badSignature, badCrc })
			{
				string path = Write(input);

				Assert.ThrowsAny<Exception>(() => FormatPNG.strip(new FileInfo(path), false));

				// A file that fails must keep its exact original bytes.
				Assert.Equal(input, File.ReadAllBytes(path));
			}
		}
	}
}
