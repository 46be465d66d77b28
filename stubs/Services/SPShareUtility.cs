// Stand-in for SPShareUtility (Stan's Assets mobile social plugin): instead of the device share sheet, writes what it is handed under the data folder.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

public static class SPShareUtility
{
	/// <summary>
	/// Unlike the plugin, which hands the content to the device share sheet, this stub writes the
	/// caption and message as two lines of a .txt file and the texture as an RGBA PNG, both named
	/// by local time under persistentDataPath/share.
	/// </summary>
	public static void ShareMedia(string caption, string message, Texture2D texture)
	{
		string dir = Path.Combine(Application.persistentDataPath, "share");
		Directory.CreateDirectory(dir);
		string stem = Path.Combine(dir, "share-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
		File.WriteAllText(stem + ".txt", caption + "\n" + message + "\n");
		string written = stem + ".txt";
		if (texture != null)
		{
			File.WriteAllBytes(stem + ".png", EncodePng(texture));
			written += " and " + stem + ".png";
		}
		Debug.Log("SPShareUtility: shared '" + caption + "', wrote " + written);
	}

	static byte[] EncodePng(Texture2D tex)
	{
		int w = tex.width, h = tex.height;
		MemoryStream raw = new MemoryStream();
		using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
		{
			byte[] row = new byte[1 + w * 4];
			for (int y = h - 1; y >= 0; y--)
			{
				for (int x = 0; x < w; x++)
				{
					Color c = tex.GetPixel(x, y);
					row[1 + x * 4] = ToByte(c.r); row[2 + x * 4] = ToByte(c.g); row[3 + x * 4] = ToByte(c.b); row[4 + x * 4] = ToByte(c.a);
				}
				z.Write(row, 0, row.Length);
			}
		}
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
		byte[] ihdr = new byte[13];
		BigEndian(ihdr, 0, (uint)w); BigEndian(ihdr, 4, (uint)h);
		ihdr[8] = 8; ihdr[9] = 6;
		Chunk(png, "IHDR", ihdr);
		Chunk(png, "IDAT", raw.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static byte ToByte(float v) { return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f); }

	static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

	static void Chunk(Stream s, string type, byte[] data)
	{
		byte[] head = new byte[8];
		BigEndian(head, 0, (uint)data.Length);
		Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
		uint crc = Crc32(Crc32(0xFFFFFFFFu, head, 4, 4), data, 0, data.Length) ^ 0xFFFFFFFFu;
		byte[] tail = new byte[4];
		BigEndian(tail, 0, crc);
		s.Write(head, 0, 8); s.Write(data, 0, data.Length); s.Write(tail, 0, 4);
	}

	static uint Crc32(uint crc, byte[] b, int at, int count)
	{
		for (int i = at; i < at + count; i++)
		{
			crc ^= b[i];
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
		}
		return crc;
	}
}
