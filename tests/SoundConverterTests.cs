/*
 * Runs the sx tool from stubs/sx as a child process on a generated WAV, turning it into a sound
 * stream and back. The stream must start with SHDR and end with a SEND block, and the WAV that
 * comes back must equal the original byte for byte.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	public class SoundConverterTests
	{
		/// <summary>The sx stand-in in stubs/sx, found upwards from the tests' folder.</summary>
		internal static string Sx()
		{
			// Walks from the test folder up through its parents until GetDirectoryName returns
			// null at the root, and throws if no folder has the tool.
			for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
				if (File.Exists(Path.Combine(dir, "stubs", "sx", "sx")))
					return Path.Combine(dir, "stubs", "sx", "sx");
			throw new FileNotFoundException("stubs/sx/sx");
		}

		static void Run(string folder, string arguments)
		{
			ProcessStartInfo start = new ProcessStartInfo(Sx(), arguments);
			// The arguments name files relatively, so they resolve inside the test folder.
			start.WorkingDirectory = folder;
			start.UseShellExecute = false;
			Process process = Process.Start(start);
			process.WaitForExit();
			// A nonzero exit code fails the test.
			Assert.Equal(0, process.ExitCode);
		}

		/// <summary>A 16-bit mono WAV of a rising ramp, long enough to take several data blocks.</summary>
		internal static byte[] Wave(int frames)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter w = new BinaryWriter(stream);
			w.Write("RIFF".ToCharArray());
			// RIFF size is the bytes after this field: "WAVE", a 24-byte fmt chunk, an 8-byte data
			// header and the samples. 40000 frames give 36 + 80000.
			w.Write(36 + frames * 2);
			w.Write("WAVEfmt ".ToCharArray());
			w.Write(16);
			w.Write((short)1);
			w.Write((short)1);
			// 22050 frames a second at 2 bytes a frame gives the 44100 byte rate and block align
			// 2.
			w.Write(22050);
			w.Write(44100);
			w.Write((short)2);
			w.Write((short)16);
			w.Write("data".ToCharArray());
			w.Write(frames * 2);
			for (int i = 0; i < frames; i++)
				w.Write((short)(i * 7));
			return stream.ToArray();
		}

		[Fact]
		public void AWaveComesBackWholeThroughASoundStream()
		{
			string folder = Temp.Folder();
			byte[] wave = Wave(40000);
			Temp.File(folder, "chant.wav", wave);

			Run(folder, "-sndstream chant.wav -=chant.asf");
			Run(folder, "-wave chant.asf -=back.wav");

			byte[] stream = File.ReadAllBytes(Path.Combine(folder, "chant.asf"));
			Assert.Equal("SHDR", System.Text.Encoding.ASCII.GetString(stream, 0, 4));
			// The SEND tag starts 8 bytes before the end of the stream.
			Assert.Equal("SEND", System.Text.Encoding.ASCII.GetString(stream, stream.Length - 8, 4));
			Assert.Equal(wave, File.ReadAllBytes(Path.Combine(folder, "back.wav")));
		}
	}
}
