using System.IO;
using Unity.IO.Compression;
using Xunit;

// Unity.IO.Compression stand-in: gzip written and read back the way SandyLuaIO's chat logs are.
public class CompressionTests
{
	[Fact]
	public void GZipStream_writes_gzip_and_reads_it_back()
	{
		string path = Path.GetTempFileName();
		try
		{
			FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
			GZipStream GZ = new GZipStream(fileStream, CompressionMode.Compress);
			StreamWriter writer = new StreamWriter(GZ);
			writer.Write("chat log 聊天");
			writer.Close();
			GZ.Close();
			fileStream.Close();

			byte[] raw = File.ReadAllBytes(path);
			Assert.Equal(0x1f, raw[0]);
			Assert.Equal(0x8b, raw[1]);

			fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
			GZ = new GZipStream(fileStream, CompressionMode.Decompress);
			StreamReader reader = new StreamReader(GZ);
			Assert.Equal("chat log 聊天", reader.ReadToEnd());
			reader.Close();
		}
		finally
		{
			File.Delete(path);
		}
	}
}
