/*
 * Rewrites a PNG file so it keeps only its signature, the IHDR chunk, the image data, palette and
 * transparency chunks, and optionally the chromaticity, gamma and physical-size chunks, followed
 * by an empty IEND. The new file is built in memory. It replaces the original through a temp file
 * only when it is smaller, and the saved bytes are recorded with Metrics.
 */
using System;
using System.IO;

namespace StripPhoric
{
	public class FormatPNG
	{
		public static byte[] HEADER = { 137, 80, 78, 71, 13, 10, 26, 10 };

		public static void strip(FileInfo fi, bool keepBasics)
		{
			FileStream fs = fi.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
			DataStream @in = new DataStream(fs, DataStream.Endian.BIG);

			MemoryStream ms = new MemoryStream((int) fi.Length);
			DataStream output = new DataStream(ms, DataStream.Endian.BIG);

			try
			{
				byte[] data = new byte[HEADER.Length];
				@in.ReadBytes(data, 0, data.Length);
				for (int i = 0; i < HEADER.Length; i++)
				{
					// Any mismatch in the eight signature bytes rejects the file before any chunk
					// is read.
					if (data[i] != HEADER[i])
					{
						throw new Exception("Not a PNG file");
					}
				}

				output.WriteBytes(HEADER, 0, HEADER.Length);

				PNGChunk ihdr = new PNGChunk(@in);
				if (ihdr.ID != PNGChunk.IHDR)
				{
					throw new Exception("Invalid PNG file");
				}
				ihdr.write(output);

				PNGChunk cur = null;
				do
				{
					cur = new PNGChunk(@in);

					bool write = false;
					switch (cur.ID)
					{
						case PNGChunk.cHRM:
						case PNGChunk.gAMA:
						case PNGChunk.pHYs:
							// Using |= leaves write false unless keepBasics is set.
							write |= keepBasics;
							break;
						case PNGChunk.IDAT:
						case PNGChunk.PLTE:
						case PNGChunk.tRNS:
							write = true;
							break;
					}

					// Chunks not listed in the switch are dropped, including the file's own IEND.
					if (write)
					{
						cur.write(output);
					}
				} while (cur.ID != PNGChunk.IEND);

				//include empty IEND block
				PNGChunk iend = new PNGChunk(PNGChunk.IEND, null);
				iend.write(output);
			}
			finally
			{
				fs.Close();
			}
			byte[] outData = ms.ToArray();
			// Equal or larger output leaves the original untouched; a 1000-byte file stripped to
			// 900 bytes records 100.
			if (outData.Length < fi.Length)
			{
				Metrics.AddResult(fi.Length - outData.Length);

				string name = fi.FullName;

				string tempFile = Path.GetTempFileName();
				FileStream outStream = File.Open(tempFile, FileMode.Open, FileAccess.Write, FileShare.None);
				outStream.Write(outData, 0, outData.Length);
				outStream.Close();

				// The original is deleted first because MoveTo fails when the destination already
				// exists.
				fi.Delete();
				new FileInfo(tempFile).MoveTo(name);
			}
		}
	}
}
