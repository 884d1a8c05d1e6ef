using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
public class pUICoinLabReferences : MonoBehaviour
{
    public List<GameObject> defaultDeactivationList;
    public List<GameObject> coin_slot_set;
    public List<GameObject> karma_slot_set;
    public List<GameObject> special_slot_set;
    public GameObject tab_coins;
    public GameObject tab_karma;
    public GameObject tab_special;
    public GameObject bg_coins;
    public GameObject bg_karma;
    public GameObject bg_special;
    public UISprite back_button_bg;
    public UISprite bgGlowLeft;
    public UISprite bgChessTexture;
    public GameObject scroll_view_panel;
    public UIDraggableCamera draggable_camera;
    public UILabel dollars;
    public UIPanel main_panel;
    public UIPanel scroll_panel;
    public GameObject dlgNeedDollars;
    public GameObject blockerNeedDollarsDialog;
    public GameObject[] dlgNeedRecipeRegular;
    public GameObject[] dlgNeedRecipeTweenables;
    public UICamera camBackground;
    public UICamera camScroller;
    public GameObject shinePrefab;
    public BoxCollider scrollDetector;
    public GameObject infoText;
    public GameObject infoDlgBg;
    public GameObject infoDialog;
    public GameObject backBtn;
    public UISprite karmaSprite_7;
    public UISprite karmaSprite_8;
    public UISprite karmaSprite_9;
    public UILabel karmaLabel_7;
    public UILabel karmaLabel_8;
    public UILabel karmaLabel_9;
}
