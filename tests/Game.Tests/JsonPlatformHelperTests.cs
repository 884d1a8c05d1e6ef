/*
 * Checks that JSONPlatformHelper.Deserialize turns JSON into nested Dictionary<string, object> and
 * List<object> values, whole numbers into long and null into a null entry, and that it throws on
 * unclosed input.
 */
using System.Collections.Generic;
using Xunit;

public class JsonPlatformHelperTests {
	[Fact]
	public void DeserializeReadsNestedObjectsAndArrays() {
		var root = JSONPlatformHelper.Deserialize<Dictionary<string, object>>(
			"{\"name\":\"table\",\"levels\":[1,2,{\"xp\":30,\"tags\":[]}],\"prize\":{\"id\":7,\"gone\":null},\"after\":true}");
		Assert.Equal("table", root["name"]);
		var levels = (List<object>)root["levels"];
		// Only the first two items are compared here, because the third is an object and is
		// checked on its own below.
		Assert.Equal(new object[] { 1L, 2L }, levels.GetRange(0, 2));
		var inner = (Dictionary<string, object>)levels[2];
		Assert.Equal(30L, inner["xp"]);
		Assert.Empty((List<object>)inner["tags"]);
		var prize = (Dictionary<string, object>)root["prize"];
		Assert.Equal(7L, prize["id"]);
		Assert.Null(prize["gone"]);
		Assert.Equal(true, root["after"]);
		// a document that is a single value
		Assert.Equal(42L, JSONPlatformHelper.Deserialize<long>("42"));
	}

	[Fact]
	public void DeserializeRejectsUnclosedInput() {
		Assert.ThrowsAny<System.Exception>(() => JSONPlatformHelper.Deserialize<Dictionary<string, object>>("{\"a\":[1,2"));
	}
}
