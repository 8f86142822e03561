using System.Linq;
using SimpleJSON;
using Xunit;

// src/SimpleJSON/JSON.cs over the SimpleJSON stand-in, read the way VersionListVO.parserJson reads
// clientConf.json.
public class SimpleJSONTests
{
	const string ClientConf = @"{
		""app_version"": ""1.2.3"",
		""res_url"": ""127.0.0.1:8080/res"",
		""toolbar_type"": ""2"",
		""open_https"": null,
		""log_rec"": """",
		""cdn_list"": ""http://a.test/,http://b.test/"",
		""func_open"": ""66,74"",
		""limits"": { ""count"": 12, ""rate"": 0.5, ""on"": true, ""names"": [""一"", ""two"", { ""deep"": [1, 2, 3] }] },
		""empty"": []
	}";

	[Fact]
	public void Reads_client_conf_as_parserJson_does()
	{
		var N = SimpleJSON.JSON.Parse(ClientConf);
		Assert.Equal("1.2.3", N["app_version"].Value);
		Assert.Equal("127.0.0.1:8080/res", N["res_url"].Value);
		Assert.Equal(2, int.Parse(N["toolbar_type"].Value));
		Assert.Equal(new[] { "http://a.test/", "http://b.test/" }, N["cdn_list"].Value.Split(','));

		// A missing key reads as "" and == null; a present empty one != null.
		Assert.Equal("", N["review_cdn_list"].Value);
		Assert.True(N["review_cdn_list"] == null);
		Assert.True(N["log_rec"] != null);
		Assert.Equal("", N["log_rec"].Value);
		// JSON null reads like a missing key.
		Assert.True(N["open_https"] == null);
		Assert.Equal("", N["open_https"].Value);
	}

	[Fact]
	public void Nested_objects_arrays_and_values()
	{
		var N = JSON.Parse(ClientConf);
		var limits = N["limits"];
		Assert.NotNull(limits.AsObject);
		Assert.Null(limits.AsArray);
		Assert.Equal(4, limits.Count);
		Assert.Equal(new[] { "count", "rate", "on", "names" }, limits.Keys.ToArray());
		Assert.Equal("12", limits["count"].Value);
		Assert.Equal(12, limits["count"].AsInt);
		Assert.Equal(0.5f, limits["rate"].AsFloat);
		Assert.Equal(0.5, limits["rate"].AsDouble);
		Assert.True(limits["on"].AsBool);
		Assert.Equal("true", limits["on"].Value);

		var names = limits["names"].AsArray;
		Assert.Equal(3, names.Count);
		Assert.Equal("一", names[0].Value);
		Assert.Equal("two", (string)names[1]);
		Assert.True(names[1] == "two");
		Assert.Equal(3, names[2]["deep"][2].AsInt);
		Assert.Equal(new[] { 1, 2, 3 }, names[2]["deep"].Childs.Select(c => c.AsInt).ToArray());
		Assert.True(names[7] == null);
		Assert.Equal("", N["no"]["such"][3].Value);
		Assert.Equal(0, N["empty"].Count);
		Assert.Equal(limits["count"], limits[0]);
	}

	[Fact]
	public void ToString_writes_json_that_parses_back()
	{
		var N = JSON.Parse(ClientConf);
		string text = N.ToString();
		Assert.Contains("\"rate\":0.5", text);
		Assert.Contains("\"open_https\":null", text);
		Assert.Contains("\"一\"", text);
		Assert.Equal(text, JSON.Parse(text).ToString());
	}

	[Fact]
	public void Text_that_is_not_json_throws()
	{
		Assert.ThrowsAny<System.Exception>(() => JSON.Parse("{ app_version: "));
	}
}
