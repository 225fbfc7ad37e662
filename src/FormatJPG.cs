/*
 * Rewrites a JPEG file without selected metadata segments, working on an in-memory copy. `strip`
 * reads the input big-endian and copies the start marker. It then walks the markers:
 * length-prefixed segments are read whole and passed through `KeepTag`, standalone markers are
 * copied, and bytes after a scan start are copied verbatim until the end-of-image marker. The
 * original file is replaced only if parsing ended cleanly and the result is smaller.
 */
using System;
using System.IO;

namespace StripPhoric
{
	public class FormatJPG
	{
		//Constants for JPG format.
		private const int M_SOF0 = 0xc0; private const int M_SOF1 = 0xc1; private const int M_SOF2 = 0xc2; private const int M_SOF3 = 0xc3;
		private const int M_SOF5 = 0xc5; private const int M_SOF6 = 0xc6; private const int M_SOF7 = 0xc7; private const int M_JPG = 0xc8;
		private const int M_SOF9 = 0xc9; private const int M_SOF10 = 0xca; private const int M_SOF11 = 0xcb; private const int M_SOF13 = 0xcd;
		private const int M_SOF14 = 0xce; private const int M_SOF15 = 0xcf; private const int M_DHT = 0xc4; private const int M_DAC = 0xcc;
		private const int M_RST0 = 0xd0; private const int M_RST1 = 0xd1; private const int M_RST2 = 0xd2; private const int M_RST3 = 0xd3;
		private const int M_RST4 = 0xd4; private const int M_RST5 = 0xd5; private const int M_RST6 = 0xd6; private const int M_RST7 = 0xd7;
		private const int M_SOI = 0xd8; private const int M_EOI = 0xd9; private const int M_SOS = 0xda; private const int M_DQT = 0xdb;
		private const int M_DNL = 0xdc; private const int M_DRI = 0xdd; private const int M_DHP = 0xde; private const int M_EXP = 0xdf;
		private const int M_APP0 = 0xe0; private const int M_APP1 = 0xe1; private const int M_APP2 = 0xe2; private const int M_APP3 = 0xe3;
		private const int M_APP4 = 0xe4; private const int M_APP5 = 0xe5; private const int M_APP6 = 0xe6; private const int M_APP7 = 0xe7;
		private const int M_APP8 = 0xe8; private const int M_APP9 = 0xe9; private const int M_APP10 = 0xea; private const int M_APP11 = 0xeb;
		private const int M_APP12 = 0xec; private const int M_APP13 = 0xed; private const int M_APP14 = 0xee; private const int M_APP15 = 0xef;
		private const int M_JPG0 = 0xf0; private const int M_JPG13 = 0xfd; private const int M_COM = 0xfe; private const int M_TEM = 0x01;
		private const int M_ERROR = 0x100;
		
		/// <summary>
		/// Decides whether a length-prefixed segment survives: APP1, APP13 and COM are always
		/// removed, the other APPn segments follow `keepBasics`, and every other code is kept.
		/// </summary>
		private static bool KeepTag(int id, bool keepBasics)
		{
			switch (id)
			{
				case M_APP1: //EXIF, XMP
				case M_APP13: //IPTC
				case M_COM: //Comment
					return false;
				case M_APP0:
				case M_APP2:
				case M_APP3:
				case M_APP4:
				case M_APP5:
				case M_APP6:
				case M_APP7:
				case M_APP8:
				case M_APP9:
				case M_APP10:
				case M_APP11:
				case M_APP12:
				case M_APP14:
				case M_APP15:
					return keepBasics; //ICC
				default:
					return true;
			}
		}
		
		public static void strip(FileInfo fi, bool keepBasics)
		{
			// The input is read-only and is closed in the `finally` block, so it is released
			// before the file is deleted and replaced below.
			FileStream inFS = fi.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
			BufferedStream inBS = new BufferedStream(inFS, 65536);
			DataStream inDS = new DataStream(inBS, DataStream.Endian.BIG);
			MemoryStream outMS = new MemoryStream((int)fi.Length);
			DataStream outDS = new DataStream(outMS, DataStream.Endian.BIG);
			
			bool writeAllDone = false;
			bool readError = false;
			bool scanStarted = false;
			
			try
			{
				// A file that does not begin with FF D8 sets `readError` and is left untouched.
				if (inDS.ReadUInt16() == 0xffd8) //SOI
				{
					outDS.WriteUInt16(0xffd8);
				
					byte[] buffer;
				
					ushort sectionLength;
					bool skipByteFF = false;
					byte byteLast = 0, byteCur, markerCode;
				
					while (!writeAllDone)
					{
						// Read and write one byte
						if (inBS.Position >= inBS.Length)
						{
							// Running out of input before EOI counts as an error, so a truncated
							// file is never rewritten.
							readError = true;
							break;
						}
					
						// After the stuffed-byte loop, the 0xFF that ended it is already consumed
						// and held in `byteLast`, so it is reused here instead of reading again.
						if (skipByteFF)
							byteCur = byteLast;
						else
							byteCur = inDS.ReadUInt8();
						skipByteFF = false;

						if (byteCur == 0xff)
						{
							markerCode = inDS.ReadUInt8(); //Read Non-Parameter-Type Marker
						
							switch (markerCode)
							{
								case M_SOF0: case M_SOF1: case M_SOF2: case M_SOF9: case M_SOF10:
							
								case M_DHT: case M_DAC: case M_DQT: case M_DNL: case M_DRI:
								case M_APP0: case M_APP1: case M_APP2: case M_APP3: case M_APP4:
								case M_APP5: case M_APP6: case M_APP7: case M_APP8: case M_APP9:
								case M_APP10: case M_APP11: case M_APP12: case M_APP13:
								case M_APP14: case M_APP15: case M_COM:
									//Read Marker Length
									sectionLength = inDS.ReadUInt16();
								
									//Read Marker Data
									buffer = new byte[sectionLength];
									// The length field counts its own two bytes, so a length of
									// 0x0010 is followed by 14 data bytes.
									inDS.ReadBytes(buffer, 0, sectionLength - 2);
								
									// A removed segment has already been consumed from the input,
									// so skipping the writes drops it entirely.
									if (!KeepTag(markerCode, keepBasics))
										continue;
								
									//Write Marker
									outDS.WriteUInt16((ushort)(0xff00 | markerCode));
									outDS.WriteUInt16(sectionLength);
									outDS.WriteBytes(buffer, 0, sectionLength - 2);
									
									continue;
							
								case M_TEM:
								case M_RST0: case M_RST1: case M_RST2: case M_RST3: case M_RST4: case M_RST5: case M_RST6: case M_RST7:
									//Write Marker
									outDS.WriteUInt16((ushort)(0xff00 | markerCode));
								
									continue;

								// SOS is not in the length-prefixed list, so its header bytes that
								// follow are copied through the plain-byte path once `scanStarted`
								// is set.
								case M_SOS:
									//Write Marker
									outDS.WriteUInt16((ushort)(0xff00 | markerCode));
								
									scanStarted = true;
								
									continue;
							
								case M_EOI:
									outDS.WriteUInt16(0xffd9);
									writeAllDone = true;
									continue;

								// Copies FF 00 and then every byte up to the next 0xFF. For
								// example, FF 00 12 34 FF D9 writes FF 00 12 34, then the next
								// pass takes FF from `byteLast`, reads D9 and finishes at EOI.
								case 0x00: //Stuffed 0xff
									outDS.WriteUInt16(0xff00);

									while ((byteLast = inDS.ReadUInt8()) != 0xff)
									{
										outDS.WriteUInt8(byteLast);
										if (inBS.Position >= inBS.Length)
											break;
									}
									skipByteFF = true;
									continue;

								// Any other code, for example SOF3, is dropped from the output
								// without reading a length.
								default:
									//Something else...ignore.
									continue;
							}
						}
					
						//Entropy-coded Image Data
						if (scanStarted)
							outDS.WriteUInt8(byteCur);
						else
						{
							// A byte outside a marker before any SOS means the stream is not
							// understood, so the file is left alone.
							readError = true;
							break;
						}
					}
				}
				else
					readError = true;
			}
			finally
			{
				inFS.Close();
			}
			
			byte[] outData = outMS.ToArray();
			
			// `Metrics.AddResult` is given the number of bytes saved.
			if (!readError && outData.Length < fi.Length)
			{
				Metrics.AddResult(fi.Length - outData.Length);
				
				string fullName = fi.FullName;
				// The output goes to a temporary file first, and that file is moved onto the
				// original name only after the original has been deleted.
				string tempName = Path.GetTempFileName();
				
				FileStream tempFS = File.Open(tempName, FileMode.Open, FileAccess.Write, FileShare.None);
				tempFS.Write(outData, 0, outData.Length);
				tempFS.Close();
				
				fi.Delete();
				new FileInfo(tempName).MoveTo(fullName);
			}
		}
	}
}
