using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches between the main menu (the table with its HUD) and the screens over it. A screen is a
/// scene loaded additively; its root object carries the scene's name, and the component on it
/// opens the screen. The slot machine, the grand wheel and the spawner have no such component,
/// so they are opened here once their scene is in. Closing a screen asks for the main menu; it
/// goes back instead to redirectOnCloseUI, or to the screen that sent the player there.
/// </summary>
public static class cUI
{
	public enum UI
	{
		none,
		mainMenu,
		shop,
		coinLab,
		grandWheel,
		slotMachine,
		quest,
		questCard,
		prizeCabinet,
		options,
		playerEditor,
		spawner,
		potion,
		outOfCoins
	}

	public static UI activeId = UI.none;
	// The screen or place that sent the player to the next screen.
	public static UI sender = UI.none;
	// Where closing the next screen returns to, in place of the main menu.
	public static UI redirectOnCloseUI = UI.none;
	// True from SetUI until the new screen is open.
	public static bool openingUI;
	public static pUICommonReferences refs;

	/// <summary>
	/// Called by the main scene when it loads: the HUD's references and a fresh state.
	/// </summary>
	public static void Initialize()
	{
		refs = GameObject.Find("UICommonReferences").GetComponent<pUICommonReferences>();
		activeId = UI.none;
		openingUI = false;
	}

	public static void SetUI(UI ui)
	{
		if (ui == UI.mainMenu)
		{
			ui = CloseTarget();
		}
		CloseScreen(activeId);
		activeId = ui;

		if (ui == UI.mainMenu)
		{
			openingUI = false;
			SetMainHudActive(true);
			cHud.OnOpen();
			if (gSimulation.isMenuRedirected)
			{
				cMainMenu.ShowMenuDialog();
			}
			else if (!cHud.isPowerUpActive())
			{
				cHudDialogs.OpenQuedDlgIfAny();
			}
			return;
		}

		openingUI = true;
		SetMainHudActive(false);
		cLoadingView.Show();
		Application.LoadLevelAdditive(SceneOf(ui).ToString());
		refs.StartCoroutine(OpenWhenLoaded(ui));
	}

	/// <summary>
	/// Where a close goes: the redirect, else the sender when it is a screen other than the one
	/// closing, else the main menu. Both are used up by the close.
	/// </summary>
	static UI CloseTarget()
	{
		UI back = redirectOnCloseUI != UI.none ? redirectOnCloseUI : sender;
		redirectOnCloseUI = UI.none;
		sender = UI.none;
		// The quest card lives on the quest screen, which reopens it when redirected there.
		if (back == UI.questCard)
		{
			back = UI.quest;
		}
		UI closing = activeId == UI.questCard ? UI.quest : activeId;
		if (!IsScreen(back) || back == closing)
		{
			return UI.mainMenu;
		}
		return back;
	}

	static bool IsScreen(UI ui)
	{
		return ui != UI.none && ui != UI.mainMenu && ui != UI.potion && ui != UI.outOfCoins && ui != UI.questCard;
	}

	static Scenes SceneOf(UI ui)
	{
		switch (ui)
		{
		case UI.shop: return Scenes.SceneShop;
		case UI.coinLab: return Scenes.SceneCoinLab;
		case UI.grandWheel: return Scenes.SceneWheel;
		case UI.slotMachine: return Scenes.SceneSlot;
		case UI.prizeCabinet: return Scenes.ScenePrizes;
		case UI.options: return Scenes.SceneOptions;
		case UI.playerEditor: return Scenes.ScenePlayerEditor;
		case UI.spawner: return Scenes.SceneSpawner;
		default: return Scenes.SceneQuest;
		}
	}

	/// <summary>
	/// An additive load is in from the next frame on.
	/// </summary>
	static IEnumerator OpenWhenLoaded(UI ui)
	{
		do
		{
			yield return null;
		} while (Application.isLoadingLevel);

		if (ui == UI.grandWheel)
		{
			cWheel.OnOpen(GameObject.Find(SceneOf(ui).ToString()));
		}
		else if (ui == UI.slotMachine)
		{
			cSlot.OnOpen();
		}
		else if (ui == UI.spawner)
		{
			cDevSpawner.OnOpen();
		}
		openingUI = false;
	}

	/// <summary>
	/// Lets the screen drop its references, then removes its scene.
	/// </summary>
	static void CloseScreen(UI ui)
	{
		switch (ui)
		{
		case UI.none:
		case UI.mainMenu:
			return;
		case UI.shop: cShop.OnClose(); break;
		case UI.coinLab: cCoinLab.OnClose(); break;
		case UI.grandWheel: cWheel.OnClose(); break;
		case UI.slotMachine: cSlot.OnClose(); break;
		case UI.questCard: cQuestCard.OnClose(); cQuest.OnClose(); break;
		case UI.quest: cQuest.OnClose(); break;
		case UI.prizeCabinet: cPrizeCabinet.OnClose(); break;
		case UI.options: cOptions.OnClose(); break;
		case UI.playerEditor: cPlayerEditor.OnClose(); break;
		case UI.spawner: cDevSpawner.OnClose(); break;
		}
		Object.Destroy(GameObject.Find(SceneOf(ui).ToString()));
	}

	static void SetMainHudActive(bool active)
	{
		NGUITools.SetActive(refs.uiMainHud, active);
		NGUITools.SetActive(refs.uiMainHudBlastOuts, active);
	}

	/// <summary>
	/// Reloads the table scene from scratch (after the save was replaced), leaving any screen.
	/// </summary>
	public static void ForceLoadMainScene()
	{
		CloseScreen(activeId);
		activeId = UI.none;
		redirectOnCloseUI = UI.none;
		sender = UI.none;
		openingUI = false;
		cLoadingView.Show();
		Application.LoadLevel(Scenes.SceneJungle.ToString());
	}

	public static void DeactivateList(List<GameObject> items)
	{
		foreach (GameObject item in items)
		{
			NGUITools.SetActive(item, false);
		}
	}
}
