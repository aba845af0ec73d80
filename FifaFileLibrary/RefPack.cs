using System;
using System.IO;

namespace FifaFileLibrary
{
	/// <summary>
	/// The RefPack compression of archived entries, from its public description. A stream starts with
	/// the flags byte 0x10 (0x90 when the size takes 4 bytes) and 0xFB, then the uncompressed size in 3
	/// (or 4) big-endian bytes, then commands; each copies 0 to 3 literal bytes (112 for a literal-only
	/// command) and then a run from earlier output:
	/// 0ooLLLpp oooooooo                      run 3..10 at distance 1..1024
	/// 10LLLLLL ppoooooo oooooooo             run 4..67 at distance 1..16384
	/// 110oLLpp oooooooo oooooooo LLLLLLLL    run 5..1028 at distance 1..131072
	/// 111ppppp                               4..112 literals, no run
	/// 111111pp                               0..3 literals, end of stream
	/// </summary>
	public class RefPack
	{
		/// <summary>True when the data starts with a RefPack header.</summary>
		public static bool IsCompressed(byte[] data)
		{
			return data != null && data.Length >= 5 && (data[0] & 0x7E) == 0x10 && data[1] == 0xFB;
		}

		/// <summary>The uncompressed size that a RefPack header tells.</summary>
		public static int UncompressedSize(byte[] data)
		{
			int size = 0;
			int nBytes = (data[0] & 0x80) != 0 ? 4 : 3;
			int pos = (data[0] & 0x01) != 0 ? 2 + nBytes : 2;
			for (int i = 0; i < nBytes; i++)
				size = (size << 8) | data[pos + i];
			return size;
		}

		public static byte[] Decompress(byte[] input)
		{
			int nBytes = (input[0] & 0x80) != 0 ? 4 : 3;
			int pos = 2 + ((input[0] & 0x01) != 0 ? 2 * nBytes : nBytes);
			byte[] output = new byte[UncompressedSize(input)];
			int outPos = 0;
			while (pos < input.Length)
			{
				int b0 = input[pos++];
				int plain, run = 0, distance = 0;
				bool end = false;
				if (b0 < 0x80)
				{
					int b1 = input[pos++];
					plain = b0 & 3;
					run = ((b0 & 0x1C) >> 2) + 3;
					distance = ((b0 & 0x60) << 3) + b1 + 1;
				}
				else if (b0 < 0xC0)
				{
					int b1 = input[pos++], b2 = input[pos++];
					plain = b1 >> 6;
					run = (b0 & 0x3F) + 4;
					distance = ((b1 & 0x3F) << 8) + b2 + 1;
				}
				else if (b0 < 0xE0)
				{
					int b1 = input[pos++], b2 = input[pos++], b3 = input[pos++];
					plain = b0 & 3;
					run = ((b0 & 0x0C) << 6) + b3 + 5;
					distance = ((b0 & 0x10) << 12) + (b1 << 8) + b2 + 1;
				}
				else if (b0 < 0xFC)
					plain = ((b0 & 0x1F) << 2) + 4;
				else
				{
					plain = b0 & 3;
					end = true;
				}
				Array.Copy(input, pos, output, outPos, plain);
				pos += plain;
				outPos += plain;
				for (int i = 0; i < run; i++, outPos++)
					output[outPos] = output[outPos - distance];
				if (end)
					break;
			}
			return output;
		}

		public static byte[] Compress(byte[] input)
		{
			MemoryStream output = new MemoryStream();
			int n = input.Length;
			if (n > 0xFFFFFF)
			{
				output.WriteByte(0x90);
				output.WriteByte(0xFB);
				output.WriteByte((byte)(n >> 24));
			}
			else
			{
				output.WriteByte(0x10);
				output.WriteByte(0xFB);
			}
			output.WriteByte((byte)(n >> 16));
			output.WriteByte((byte)(n >> 8));
			output.WriteByte((byte)n);

			// Hash chains over 3-byte sequences find earlier runs within the window.
			int[] head = new int[1 << 16];
			int[] previous = new int[n];
			for (int i = 0; i < head.Length; i++)
				head[i] = -1;
			int pos = 0, literalStart = 0;
			while (pos < n)
			{
				int bestRun = 0, bestDistance = 0;
				if (pos + 2 < n)
				{
					int candidate = head[Hash(input, pos)];
					for (int tries = 0; candidate >= 0 && pos - candidate <= 131072 && tries < 32; tries++)
					{
						int run = 0;
						while (run < 1028 && pos + run < n && input[candidate + run] == input[pos + run])
							run++;
						int distance = pos - candidate;
						if (run > bestRun && Fits(run, distance))
						{
							bestRun = run;
							bestDistance = distance;
						}
						candidate = previous[candidate];
					}
				}
				if (bestRun == 0)
				{
					Insert(input, pos, head, previous);
					pos++;
					continue;
				}
				WriteLiterals(output, input, ref literalStart, pos);
				int plain = pos - literalStart;
				int d = bestDistance - 1;
				if (bestRun <= 10 && bestDistance <= 1024)
				{
					output.WriteByte((byte)(((d >> 3) & 0x60) | ((bestRun - 3) << 2) | plain));
					output.WriteByte((byte)d);
				}
				else if (bestRun <= 67 && bestDistance <= 16384)
				{
					output.WriteByte((byte)(0x80 | (bestRun - 4)));
					output.WriteByte((byte)((plain << 6) | (d >> 8)));
					output.WriteByte((byte)d);
				}
				else
				{
					int r = bestRun - 5;
					output.WriteByte((byte)(0xC0 | ((d >> 12) & 0x10) | ((r >> 6) & 0x0C) | plain));
					output.WriteByte((byte)(d >> 8));
					output.WriteByte((byte)d);
					output.WriteByte((byte)r);
				}
				output.Write(input, literalStart, plain);
				for (int i = 0; i < bestRun; i++)
					Insert(input, pos + i, head, previous);
				pos += bestRun;
				literalStart = pos;
			}
			WriteLiterals(output, input, ref literalStart, n);
			output.WriteByte((byte)(0xFC | (n - literalStart)));
			output.Write(input, literalStart, n - literalStart);
			return output.ToArray();
		}

		static bool Fits(int run, int distance)
		{
			return (run >= 3 && distance <= 1024) || (run >= 4 && distance <= 16384) || run >= 5;
		}

		static int Hash(byte[] data, int pos)
		{
			return ((data[pos] << 8) ^ (data[pos + 1] << 4) ^ data[pos + 2]) & 0xFFFF;
		}

		static void Insert(byte[] data, int pos, int[] head, int[] previous)
		{
			if (pos + 2 >= data.Length)
				return;
			int h = Hash(data, pos);
			previous[pos] = head[h];
			head[h] = pos;
		}

		/// <summary>Writes literal-only commands until at most 3 literals are left before end.</summary>
		static void WriteLiterals(MemoryStream output, byte[] input, ref int start, int end)
		{
			while (end - start > 3)
			{
				int count = Math.Min(112, (end - start) & ~3);
				output.WriteByte((byte)(0xE0 | ((count - 4) >> 2)));
				output.Write(input, start, count);
				start += count;
			}
		}
	}
}
