// Stands in for: UnityEngine.TextAsset.ToString(), which in Unity gives the asset's text
// (cPlayerPrefs reads the default table resource through it).
namespace UnityEngine {
	public partial class TextAsset {
		public override string ToString() => text;
	}
}
