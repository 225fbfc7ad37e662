using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using StripPhoric;
using Xunit;

namespace StripPhoric.Tests
{
	public class AppTests
	{
		[Fact]
		public void SecondStartHandsOverAndEnds()
		{
			string exe = typeof(MainForm).Assembly.Location;
			// Two real processes compete for the one IPC channel name.
			using (Process first = Process.Start("mono", "\"" + exe + "\""))
			{
				try
				{
					// Give the first process time to register the channel and show its window
					// before the second starts.
					Thread.Sleep(6000);
					using (Process second = Process.Start("mono", "\"" + exe + "\""))
					{
						// The second start must end on its own within 30 seconds while the first
						// keeps running.
						Assert.True(second.WaitForExit(30000));
						Assert.False(first.HasExited);
					}
				}
				finally
				{
					// Killed in finally so a failed assertion does not leave the channel name
					// held.
					first.Kill();
				}
			}
		}

		static string Image(string name, ImageFormat format, byte[] metadata, int at)
		{
			MemoryStream ms = new MemoryStream();
			using (Bitmap bitmap = new Bitmap(8, 8))
				bitmap.Save(ms, format);
			byte[] data = ms.ToArray();
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
			// Metadata is spliced in at byte offset at of a freshly saved 8x8 image.
			File.WriteAllBytes(path, data.Take(at).Concat(metadata).Concat(data.Skip(at)).ToArray());
			return path;
		}

		[Fact]
		public void BatchStripsImagesAndNamesTheBadFile()
		{
			// An APP1 segment of length 10 holding Exif and a COM segment of length 6; each length
			// counts its own two length bytes.
			byte[] exifAndComment = { 0xff, 0xe1, 0x00, 0x0a, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, 1, 2,
				0xff, 0xfe, 0x00, 0x06, (byte)'h', (byte)'e', (byte)'y', (byte)'!' };
			MemoryStream text = new MemoryStream();
			new PNGChunk(0x74455874, new byte[] { (byte)'A', 0, (byte)'B' }).write(new DataStream(text, DataStream.Endian.BIG));
			// Offset 2 puts the segments right after the SOI marker.
			string jpeg = Image(".jpg", ImageFormat.Jpeg, exifAndComment, 2);
			// Offset 33 is after the 8-byte signature and the 25-byte IHDR chunk (4 length + 4
			// type + 13 data + 4 CRC).
			string png = Image(".png", ImageFormat.Png, text.ToArray(), 33);
			string bad = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "bad.png");
			File.WriteAllText(bad, "not an image");
			// The saved count is checked against the real size change of both good files; the bad
			// file adds nothing.
			long before = new FileInfo(jpeg).Length + new FileInfo(png).Length;

			string summary;
			using (MainForm form = new MainForm())
				summary = form.StripFiles(new[] { jpeg, bad, png }, false);

			long saved = before - new FileInfo(jpeg).Length - new FileInfo(png).Length;
			Assert.Contains("Files stripped: 2", summary);
			Assert.Contains("Bytes saved: " + saved, summary);
			// The bad file is named by its full path, and its failure does not stop the PNG after
			// it.
			Assert.Contains(bad + ": Not a PNG file", summary);
			// Code page 28591 maps each byte to one char, so the bytes can be searched as text.
			string stripped = System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(jpeg).Concat(File.ReadAllBytes(png)).ToArray());
			Assert.DoesNotContain("Exif", stripped);
			Assert.DoesNotContain("hey!", stripped);
			Assert.DoesNotContain("tEXt", stripped);
			foreach (string path in new[] { jpeg, png })
				using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
					Assert.Equal(8, image.Width);
		}

		[Fact]
		public void AboutShowsVersionAndLogo()
		{
			using (About about = new About())
			{
				about.Show();
				Assert.NotNull(about.Controls.OfType<PictureBox>().Single().BackgroundImage);
				Assert.Contains(MainForm.VERSION, about.Controls.OfType<RichTextBox>().Single().Text);
			}
		}

		[Fact]
		public void UpdateCheckContactsServerAtMostWeekly()
		{
			// Binding port 0 picks a free port, which is released so HttpListener can take it.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			int requests = 0;
			HttpListener server = new HttpListener();
			server.Prefixes.Add(url);
			server.Start();
			new Thread(() =>
			{
				while (server.IsListening)
				{
					HttpListenerContext context = server.GetContext();
					Interlocked.Increment(ref requests);
					string path = context.Request.Url.AbsolutePath;
					string version = path.EndsWith("new") ? "Version: 9.0" : path.EndsWith("bad") ? "Nothing" : "Version: " + MainForm.VERSION;
					byte[] body = System.Text.Encoding.ASCII.GetBytes(version + "\n");
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			}) { IsBackground = true }.Start();

			try
			{
				string recent = DateTime.Now.AddDays(-1).ToString();
				// A check one day old is within the limit: the stored value comes back unchanged
				// and no request is made.
				Assert.Equal(recent, UpdateCheck.Execute(null, false, recent, MainForm.VERSION, url, url));
				Thread.Sleep(1000);
				Assert.Equal(0, requests);

				// The third check shows that earlier checks gave their connections back.
				foreach (string old in new[] { "", DateTime.Now.AddDays(-8).ToString(), "" })
				{
					// An empty value and one eight days old must each reach the server once and
					// return the current time.
					int expected = requests + 1;
					string now = UpdateCheck.Execute(null, false, old, MainForm.VERSION, url, url);
					Assert.True(DateTime.Now - DateTime.Parse(now) < TimeSpan.FromMinutes(1));
					// Wait up to 10 seconds (100 x 100 ms) for the request.
					for (int i = 0; i < 100 && requests < expected; i++)
						Thread.Sleep(100);
					Assert.Equal(expected, requests);
				}

				// On demand a check always answers, and an error is not repeated by the next check.
				List<string> shown = new List<string>();
				using (Form parent = new Form())
				using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
				{
					// The on-demand check shows its message modally, so this timer records each
					// box's buttons and closes it.
					timer.Tick += delegate
					{
						foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != parent).ToList())
						{
							shown.Add(string.Join(" ", box.Controls.OfType<Button>().Select(b => b.Text)));
							box.Close();
						}
					};
					timer.Start();
					foreach (string path in new[] { "bad", "new" })
						UpdateCheck.Execute(parent, true, "", MainForm.VERSION, url + path, url);
				}
				// A reply without a version shows only OK; version 9.0 asks Yes or No.
				Assert.Equal(new[] { "OK", "Yes No" }, shown);
			}
			finally
			{
				server.Close();
			}
		}
	}
}
