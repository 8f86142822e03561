using System.Collections;
using System.Collections.Generic;
using QRCoder;
using UnityEngine;
using Xunit;

// QR encoder stand-in: QRCoder makes the code, the texture holds its modules.
public class QRCodeEncodeTests
{
	[Fact]
	public void Encode_makes_a_texture_with_the_code()
	{
		Host.Reset();
		var qr = new GameObject("qr").AddComponent<QRCodeEncode>();
		Texture2D tex = null;
		int calls = 0;
		qr.onQREncodeFinished += t => { tex = t; calls++; };
		qr.Encode("http://127.0.0.1/invite?code=42", 290, 290);

		Assert.Equal(1, calls);
		Assert.NotNull(tex);
		Assert.Equal(290, tex.width);
		Assert.Equal(290, tex.height);

		List<BitArray> modules;
		using (var gen = new QRCodeGenerator())
			modules = gen.CreateQrCode("http://127.0.0.1/invite?code=42", QRCodeGenerator.ECCLevel.M).ModuleMatrix;
		int n = modules.Count;
		Color[] pixels = tex.GetPixels();
		// The middle of every module, row 0 of the code at the top of the texture.
		for (int my = 0; my < n; my++)
			for (int mx = 0; mx < n; mx++)
			{
				int x = (2 * mx + 1) * 290 / (2 * n), y = 289 - (2 * my + 1) * 290 / (2 * n);
				Assert.Equal(modules[my][mx] ? Color.black : Color.white, pixels[y * 290 + x]);
			}
		// Finder patterns: dark corners of the three 7x7 squares inside the 4-module quiet zone,
		// light quiet zone around them.
		Assert.True(modules[4][4] && modules[4][n - 5] && modules[n - 5][4]);
		Assert.False(modules[0][0]);
		Assert.Equal(Color.black, pixels[(289 - 4 * 290 / n - 1) * 290 + 4 * 290 / n + 1]);
	}

	[Fact]
	public void Nothing_to_encode_gives_null()
	{
		Host.Reset();
		var qr = new GameObject("qr").AddComponent<QRCodeEncode>();
		var got = new List<Texture2D>();
		qr.onQREncodeFinished += t => got.Add(t);
		qr.Encode("", 100, 100);
		qr.Encode("text", 0, 100);
		Assert.Equal(new Texture2D[] { null, null }, got);
	}
}
