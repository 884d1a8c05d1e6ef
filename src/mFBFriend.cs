using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// A Facebook friend (or the local player) with the score posted for this game.
/// </summary>
public class mFBFriend {
	public string Id = string.Empty;
	public string Name = string.Empty;
	public string FirstName = string.Empty;
	public string ImageUrl = string.Empty;
	public int Score;

	public mFBFriend() {
	}

	/// <summary>
	/// From one friend entry of a graph response: id, name, first_name, picture.data.url, and
	/// scores.data[0].score when the friend has posted a score.
	/// </summary>
	public mFBFriend(Dictionary<string, object> frndDic) {
		JObject friend = JObject.Parse(JsonConvert.SerializeObject(frndDic));
		Id = (string)friend["id"] ?? string.Empty;
		Name = (string)friend["name"] ?? string.Empty;
		FirstName = (string)friend["first_name"] ?? string.Empty;
		ImageUrl = (string)friend.SelectToken("picture.data.url") ?? string.Empty;
		JToken score = friend.SelectToken("scores.data[0].score");
		if (score != null) {
			Score = (int)score;
		}
	}
}
