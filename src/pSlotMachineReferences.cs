using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
public class pSlotMachineReferences : MonoBehaviour
{
    public UILabel lblCoins;
    public UILabel lblDiamonds;
    public UILabel lblTokens;
    public UILabel lblPotion;
    public UILabel lblGoldBars;
    public UILabel lblBucks;
    public UILabel lblBetAmount;
    public UILabel lblBetFactorCountMachine;
    public UILabel winningLabel;
    public UISprite winningSmallSprite;
    public ePayTableDlg payTableDlgController;
    public TweenScale comingSoonAnim;
    public GameObject jungleHeaderFooterParent;
    public UISprite backBtnBg;
    public GameObject normalTitle;
    public GameObject winTitle;
    public UILabel WinPrizeLabel;
    public GameObject[] reels;
    public GameObject sidebulbs;
    public GameObject toplights;
    public GameObject moreGoldBarDlg;
    public GameObject diamondDlg;
    public UILabel diamondCounLbl;
    public UILabel diamondlbl;
    public GameObject moreBuckBarDlg;
    public GameObject touchBlocker;
    public GameObject winningSlotAnimation_1;
    public GameObject winningSlotAnimation_2;
    public GameObject winningSlotAnimation_3;
    public GameObject winningBoxes;
    public UIImageButton betGoldBarsButton;
    public UIImageButton betBucksButton;
    public UIImageButton spinButton;
    public UIImageButton payTableBtn;
    public UISpriteAnimation handleAnimation;
    public GameObject newsFeed;
    public UISprite betMode;
    public UISprite betModeTotal;
    public eStarsTrail starAnimator;
    public GameObject blueCandyObject;
    public GameObject redBigCandyObject;
    public GameObject greenCandyObject;
    public GameObject pinkCandyObject;
    bool isChecked = false;
    GameObject start;
    GameObject end;
    public GameObject[] ballsObjects;
    public GameObject watchVideoBtn;
    public BoxCollider watchVideoBtnCollider;
    GameObject selectedBall;


    Vector3 rightPosition ;
    Vector3 centerPosition;
    Vector3 leftPosition ;
    Vector3 upPosition ;
    Vector3 NearUpPosition ;
    private float duration;

    void Start()
    {
        
    }
    void SendBallToRight(UITweener pSender)
    {
        TweenPosition _Tween = null;
        if (pSender == null)
        {
            _Tween = selectedBall.GetComponent<TweenPosition>();
        }
        else
        {
            _Tween = pSender.gameObject.GetComponent<TweenPosition>();
        }

        int roll = UnityEngine.Random.Range(1, 10);
        if (_Tween != null)
        {
            _Tween.Reset();
            _Tween.from = centerPosition;
            _Tween.to = rightPosition;
            _Tween.duration = duration;
            _Tween.style = UITweener.Style.Once;
            _Tween.onFinished -= this.SendBallToRight;
            if (roll <= 5)
            {
                _Tween.onFinished += this.SendBallToUp;
            }
            else
            {
                _Tween.onFinished += this.SendBallToNeerUp;
            }
            _Tween.Play(true);
        }
    }

    void SendBallToUp(UITweener pSender)
    {
        TweenPosition _Tween = null;
        if (pSender == null)
        {
            _Tween = selectedBall.GetComponent<TweenPosition>();
        }
        else
        {
            _Tween = pSender.gameObject.GetComponent<TweenPosition>();
        }
        if (_Tween != null)
        {
            _Tween.Reset();
            _Tween.from = rightPosition;
            _Tween.to = upPosition;
            _Tween.duration = duration;
            _Tween.style = UITweener.Style.Once;
            _Tween.onFinished -= this.SendBallToUp;
            _Tween.onFinished += this.SendBallToLeft;
            _Tween.Play(true);
        }
    }
    void SendBallToNeerUp(UITweener pSender)
    {
        TweenPosition _Tween = null;
        if (pSender == null)
        {
            _Tween = selectedBall.GetComponent<TweenPosition>();
        }
        else
        {
            _Tween = pSender.gameObject.GetComponent<TweenPosition>();
        }
        if (_Tween != null)
        {
            _Tween.Reset();
            _Tween.from = rightPosition;
            _Tween.to = NearUpPosition;
            _Tween.duration = duration - UnityEngine.Random.Range(0.15f, 0.35f);
            _Tween.style = UITweener.Style.Once;
            _Tween.onFinished -= this.SendBallToNeerUp;
            _Tween.onFinished += this.SendBallToNeerCenter;
            _Tween.Play(true);
        }
    }
    void SendBallToNeerCenter(UITweener pSender)
    {
        TweenPosition _Tween = null;
        if (pSender == null)
        {
            _Tween = selectedBall.GetComponent<TweenPosition>();
        }
        else
        {
            _Tween = pSender.gameObject.GetComponent<TweenPosition>();
        }
        if (_Tween != null)
        {
            _Tween.Reset();
            _Tween.from = NearUpPosition;
            _Tween.to = centerPosition;
            _Tween.duration = duration - UnityEngine.Random.Range(0.15f, 0.35f);
            _Tween.style = UITweener.Style.Once;
            _Tween.onFinished -= this.SendBallToNeerCenter;
            _Tween.onFinished += this.SendBallToRight;
            _Tween.Play(true);
        }
    }

    void SendBallToLeft(UITweener pSender)
    {
        TweenPosition _Tween = null;
        if (pSender == null)
        {
            _Tween = selectedBall.GetComponent<TweenPosition>();
        }
        else
        {
            _Tween = pSender.gameObject.GetComponent<TweenPosition>();
        }
        if (_Tween != null)
        {
            _Tween.Reset();
            _Tween.from = upPosition;
            _Tween.to = leftPosition;
            _Tween.duration = duration;
            _Tween.style = UITweener.Style.Once;
            _Tween.onFinished -= this.SendBallToLeft;
            _Tween.onFinished += this.SendBallToCenter;
            _Tween.Play(true);
        }
    }
    void SendBallToCenter(UITweener pSender)
    {
        TweenPosition _Tween = null;
        if (pSender == null)
        {
            _Tween = selectedBall.GetComponent<TweenPosition>();
        }
        else
        {
            _Tween = pSender.gameObject.GetComponent<TweenPosition>();
        }
        if (_Tween != null)
        {
            _Tween.Reset();
            _Tween.from = leftPosition;
            _Tween.to = centerPosition;
            _Tween.duration = duration;
            _Tween.style = UITweener.Style.Once;
            _Tween.onFinished -= this.SendBallToCenter;
            _Tween.onFinished += this.SendBallToRight;
            _Tween.Play(true);
        }
    }
    void Update()
    {
        
    }
}
