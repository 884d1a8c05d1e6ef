#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
public class pUIOptionReferences : MonoBehaviour
{
    public GameObject btnSoundOn;
    public GameObject btnSoundOff;
    public GameObject btnMusicOn;
    public GameObject btnMusicOff;
    public GameObject btnNotificationsOn;
    public GameObject btnNotifcationsOff;
    public GameObject vibrationRedStrip;
	public UILabel lblVersion;
	public GameObject dialogGroup;
	public GameObject whatsNewDialogGroup;
	public GameObject whatsNewDialogDetail;
	public UILabel currentVersion;
	public GameObject dialogBlocker;
	
	public UILabel level;
	public UILabel currentCoins;
	public UILabel xpToNextLevel;
	public UILabel regenLimit;
	public UILabel OfflineRegenMin;
	public UILabel OfflineRegenSec;
	public UILabel OfflineRegenLabel;
	public GameObject SecLabelGrp;
	public UISprite feedbackBtnBg;
	public UISprite helpBtnBg;
	public UISprite whatsnewBtnBg;
	public GameObject oceanHeaderFooterParent;
	public GameObject jungleHeaderFooterParent;
	
	public GameObject backBtn;
	public Camera bgCamera;
	public UISprite menuGlowL;
	public UISprite menuGlowR;
}
