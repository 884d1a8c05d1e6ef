/// <summary>
/// Twelve scene names numbered zero to eleven, with SceneLoading first and SceneSpawner last.
/// </summary>
public enum Scenes
{
	SceneLoading,
	SceneJungle,
	SceneCoinLab,
	SceneOptions,
	SceneWheel,
	ScenePrizes,
	SceneQuest,
	SceneShop,
	SceneSlot,
	SceneMain,
	ScenePlayerEditor,
	SceneSpawner
}
