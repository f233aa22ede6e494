// Stand-in for the house-ad server (an ad service, plain), answering in process through WWW: a banner
// request gives "ok-vg-CLICKURL-vg-IMAGEURL", both on its own host; the image is a blank 300x250 PNG;
// the click URL with &givelink=1 gives the advertised store link.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

public static class HouseAdServer
{
	public static byte[] Answer(string url)
	{
		Uri uri = new Uri(url);
		string site = uri.GetLeftPart(UriPartial.Authority) + "/";
		if (uri.AbsolutePath.EndsWith("/md.request.php"))
			return Encoding.UTF8.GetBytes("ok-vg-" + site + "click.php?" + uri.Query.TrimStart('?').Split('&')[0] + "-vg-" + site + "banner.png");
		if (uri.AbsolutePath == "/banner.png")
			return BlankPng(300, 250);
		if (uri.AbsolutePath == "/click.php" && uri.Query.Contains("givelink=1"))
			return Encoding.UTF8.GetBytes("market://details?id=com.example.houseadgame");
		return new byte[0];
	}

	static byte[] BlankPng(int width, int height)
	{
		MemoryStream png = new MemoryStream(), pixels = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		byte[] header = new byte[13];
		BinaryPrimitives.WriteInt32BigEndian(header, width);
		BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
		header[8] = 8; // bits a sample
		header[9] = 2; // RGB
		Chunk(png, "IHDR", header);
		using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal))
			z.Write(new byte[(1 + width * 3) * height]); // each row: filter 0, then black pixels
		Chunk(png, "IDAT", pixels.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Chunk(Stream png, string type, byte[] data)
	{
		byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray(), number = new byte[4];
		uint crc = 0xffffffff;
		foreach (byte b in body)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++)
				crc = (crc >> 1) ^ (0xedb88320 & (0 - (crc & 1)));
		}
		BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
		png.Write(number);
		png.Write(body);
		BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
		png.Write(number);
	}
}
