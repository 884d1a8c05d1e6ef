using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
public class pUIGrandWheelReferences : MonoBehaviour
{
    public List<GameObject> defaultDeactivationList;
	public UILabel wheel_title;
	public GameObject GetMoreDialog;
	public GameObject btnClose;
	public GameObject btnBuyTokens;
	public UILabel lblSpinTokens;
	public UILabel lblCoins;
	public UILabel lblBucks;
    public UILabel lblGoldBar;
    public UILabel lblDiamond;
	public UILabel lblPotions;
	public GameObject imgWheelSpinner;
	public UIImageButton btnSpin;
	public GameObject img_notch;
	public GameObject img_notch_mega;
	public GameObject wheelCircleBgFortuneOcean;
	public GameObject dlg_bg;
	public GameObject dlg_shade;
	public GameObject dlg_won_caption;
	public GameObject dlg_btn_ok;
	public GameObject dlg_btn_ok_sprite;
	public GameObject dlg_caption_tokens;
	public GameObject dlg_icon_token_left;
	public GameObject dlg_icon_token_right;
	public GameObject dlg_btn_cancel;
	public GameObject dlg_lbl_item_title;
	public GameObject dlg_left_coins;
	public GameObject dlg_left_dollars;
	public GameObject dlg_right_coins;
	public GameObject dlg_right_dollars;
    public GameObject dlg_icon_left_GoldBar;
    public GameObject dlg_icon_right_GoldBar;
    public GameObject dlg_icon_left_Diamonds;
    public GameObject dlg_icon_right_Diamonds;
	public GameObject dlg_tokens_ok;
	public GameObject dlg_tokens_ok_sprite;
	public UISprite dlg_right_prize;
	public UISprite dlg_left_prize;	
	
	public GameObject oceanHeaderFooterParent;
	public GameObject jungleHeaderFooterParent;
	
	public GameObject wheelOcean;
	public GameObject wheelJungle;
	
	
	public GameObject CloseBtn;
	
	public Camera UICamera;
	public UISprite swipeToSpin;
	public UISprite grandBottomBg;
	public UISprite megaBottomBg;
	public UISprite tokenIcon;
	public UISprite getMoreInforBg;
	
	public GameObject oceanTableBgElements;
	public GameObject jungleTableBgElements;
	
	public GameObject prizeBox;
	public GameObject prizeBoXPrefab;
	public GameObject prizeBoxParent;
	
	public GameObject Prize2D;
	public UISprite prizeSprite;
	public eStarsTrailWheel starAnimator;

	public GameObject diamondDialog;
	public UILabel diamondCount;
	
	public UILabel you_Win_description;
	
	public GameObject winBg;
	
	public UISprite[] cloudSprites;
	
	public GameObject newsFeedFacebook;
	public GameObject newsFeedSpinSlot;
	public GameObject newsFeedVideo;
	public GameObject newsFeedVideoButton;

	public void runCloud(GameObject cloudSprite, bool isFirstRun = false)
	{
		TweenPosition _Tween=cloudSprite.GetComponent<TweenPosition>();
		if(_Tween != null)
		{
			GameObject.Destroy(_Tween);
		}
		cloudSprite.transform.localPosition=new Vector3(470f,cloudSprite.transform.localPosition.y,cloudSprite.transform.localPosition.z);
		TweenPosition Tween=cloudSprite.AddComponent<TweenPosition>();
		if(!isFirstRun)
		{
			Tween.delay = UnityEngine.Random.Range(4f, 1f);
		}
		Tween.duration=UnityEngine.Random.Range(20f, 30f);
		Tween.from=cloudSprite.transform.localPosition;
		Tween.to=new Vector3(-470f,cloudSprite.transform.localPosition.y,cloudSprite.transform.localPosition.z);
		Tween.onFinished += this.onFinish;
		Tween.Play(true);
	}

	public void onFinish(UITweener tweener)
	{
		runCloud(tweener.gameObject, false);
	}
}
