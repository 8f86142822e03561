// Stand-in of the QR encoder component QRCodeEncode (added by SandyImage.createQRcode): hands the
// text on to the QRCoder package and gives, through onQREncodeFinished, a width x height Texture2D
// holding the code's modules (dark = black, light = white, quiet zone included, top row of the code at
// the top of the texture). An empty text, a size below 1 or a text too long for a QR code gives null.
using System.Collections;
using System.Collections.Generic;
using QRCoder;
using UnityEngine;

public class QRCodeEncode : MonoBehaviour
{
	public delegate void QREncodeFinished(Texture2D tex);

	public event QREncodeFinished onQREncodeFinished;

	public void Encode(string valueStr, int width, int height)
	{
		Texture2D tex = null;
		if (!string.IsNullOrEmpty(valueStr) && width > 0 && height > 0)
		{
			List<BitArray> modules = null;
			try
			{
				using (var generator = new QRCodeGenerator())
				using (QRCodeData data = generator.CreateQrCode(valueStr, QRCodeGenerator.ECCLevel.M))
					modules = data.ModuleMatrix;
			}
			catch (System.Exception e)
			{
				Debug.LogWarning("QRCodeEncode: " + e.Message);
			}
			if (modules != null)
				tex = Draw(modules, width, height);
		}
		if (onQREncodeFinished != null)
			onQREncodeFinished(tex);
	}

	static Texture2D Draw(List<BitArray> modules, int width, int height)
	{
		int n = modules.Count;
		var pixels = new Color[width * height];
		for (int y = 0; y < height; y++)
		{
			// Texture rows count up from the bottom; the code's rows count down from the top.
			BitArray row = modules[(height - 1 - y) * n / height];
			for (int x = 0; x < width; x++)
				pixels[y * width + x] = row[x * n / width] ? Color.black : Color.white;
		}
		var tex = new Texture2D(width, height);
		tex.SetPixels(pixels);
		tex.Apply();
		return tex;
	}
}
