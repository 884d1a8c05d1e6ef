/*
 * Drives one island button on the quest map. Its look comes from comparing QuestID with the
 * player's current quest card: earlier islands show as done, the current one pulses, and later
 * ones show a lock. A click plays a short grow-and-shrink tween. If the island is unlocked and the
 * press was not a drag, the click also sets the current tier and builds the quest card from a
 * Resources prefab. Drag and press events share the shouldIgnoreTouch flag that OnClick reads.
 */
using UnityEngine;


public class eQuestIslandClick : MonoBehaviour
{
	/// <summary>
	/// Resources path of the card prefab passed to LoadCard.
	/// </summary>
	public const string QUESTCARDPREFAB = "QuestCard";

	/// <summary>
	/// Set by any drag; while it is true, OnClick still plays its tween but loads nothing.
	/// </summary>
	bool shouldIgnoreTouch = false;

	public int QuestID = 1;
	public UISprite QuestLocked;
	public UILabel QuestNumber;
	public UISprite backgroundSprite;
	public UISprite completedSprite;

	/// <summary>
	/// restScale is captured once, on the first click of an island that is not current, and every
	/// click tween returns to it.
	/// </summary>
	bool isScaleValueSet = false;
	Vector3 restScale;

	void OnDrag (Vector2 delta) {
		//do not set any if conditions for these UI actions
		shouldIgnoreTouch = true;
	}

	void OnPress (bool isPressed) {
		//do not set any if conditions for these UI actions
		if (!isPressed)
			shouldIgnoreTouch = false;
	}

	void Start () {
		RefreshQuestState ();
	}
	
	/// <summary>
	/// Every TweenScale on the island is destroyed first, so a refresh does not stack a second
	/// pulse on the current island.
	/// </summary>
	public void RefreshQuestState () {
		mQuestCard mCard = gEconomy.questCardsList [QuestID];

		TweenScale[] tweenOccurances = gameObject.GetComponents<TweenScale> ();
		if (tweenOccurances != null) {
			for (int i = 0; i < tweenOccurances.Length; i++) {
				GameObject.Destroy (tweenOccurances [i]);
			}
		}
		UIButtonScale buttonScale = gameObject.GetComponent<UIButtonScale> ();
		if (buttonScale != null) {
		}
		if (QuestID < cMasterPrefs.Instance.CurrentQuestCard) {
			QuestLocked.gameObject.SetActive (false);
			QuestNumber.gameObject.SetActive (true);
			QuestNumber.text = QuestID.ToString ();

			// Completed islands with ids ending in 1 above 10 (11, 21, ...) show the background
			// sprite; all others show the completed sprite.
			if (QuestID % 10 == 1 && QuestID > 10) {
				backgroundSprite.gameObject.SetActive (true);
				completedSprite.gameObject.SetActive (false);
			} else {
				backgroundSprite.gameObject.SetActive (false);
				completedSprite.gameObject.SetActive (true);
			}

		} else if (QuestID == cMasterPrefs.Instance.CurrentQuestCard) {
			QuestLocked.gameObject.SetActive (false);
			completedSprite.gameObject.SetActive (false);
			backgroundSprite.gameObject.SetActive (true);
			QuestNumber.gameObject.SetActive (true);
			QuestNumber.text = QuestID.ToString ();
			// Ping-pong pulse from the present scale to 0.05 larger over 0.45 seconds; a scale of
			// 1 pulses between 1 and 1.05.
			TweenScale scale = gameObject.AddComponent<TweenScale> ();
			scale.from = gameObject.transform.localScale;
			scale.to = new Vector3(gameObject.transform.localScale.x+0.05f, gameObject.transform.localScale.y+0.05f, 1);
			scale.duration = 0.45f;
			scale.style = UITweener.Style.PingPong;
			scale.Play (true);

		} else {

			if (QuestID % 10 == 1 && QuestID > 10) {
				backgroundSprite.gameObject.SetActive (true);
			} else {
				backgroundSprite.gameObject.SetActive (false);
			}
			QuestLocked.gameObject.SetActive (true);
			QuestNumber.gameObject.SetActive (false);
			QuestNumber.text = QuestID.ToString ();

		}
		// Ids 11, 21, 31 and so on hide both the number and the lock, whatever their state.
		if (QuestID % 10 == 1 && QuestID!=1) {
			QuestNumber.gameObject.SetActive (false);
			QuestLocked.gameObject.SetActive (false);
		}
		// Islands past 70 hide the crown and remove the tween from the last island in
		// cQuest.refs.questIslands.
		if (QuestID > 70) {
			cQuest.refs.CrownObject.SetActive(false);
			destroyLastQuestScale();
		}
	}

	public void destroyLastQuestScale(){
		GameObject lastQuestIsland = cQuest.refs.questIslands[cQuest.refs.questIslands.Length - 1].gameObject;
		if (gameObject != null) {
			TweenScale tweenScale = lastQuestIsland.GetComponent<TweenScale> ();
			if (tweenScale != null) {
				GameObject.Destroy (tweenScale);
			}
		}
	}

	/// <summary>
	/// Writes the number label as "unlocked/total": a 12-cell card reads "12/12" when passed, the
	/// live count when current, and "0/12" when locked.
	/// </summary>
	public void CompleteQuest(){
		mQuestCard mCard = gEconomy.questCardsList [QuestID];
		if (QuestID < cMasterPrefs.Instance.CurrentQuestCard) {
			QuestLocked.gameObject.SetActive (false);
			QuestNumber.text = mCard.questCells + "/" + mCard.questCells;
		} else if (QuestID == cMasterPrefs.Instance.CurrentQuestCard) {
			QuestLocked.gameObject.SetActive (false);
			QuestNumber.text = cQuestData.GetUnlockedQuestCellsCount(QuestID) + "/" + mCard.questCells;
		} else {
			QuestLocked.gameObject.SetActive (true);
			QuestNumber.text = 0 + "/" + mCard.questCells;
		}
	}

	public void OnClick () {
		// The tween plays before the checks, so ignored or locked clicks still give feedback.
		playClickTween (this.gameObject);

		if (shouldIgnoreTouch || !ShouldLoadCard()) return;
		// Must be set before LoadCard: eQuestCellClick.Start reads currentTier to pick its cell
		// list, and its OnClick compares currentTier with the current quest card.
		gSimulation.currentTier = QuestID;

		LoadCard (QUESTCARDPREFAB, QuestID);
	}

	void playClickTween(GameObject target){
		// The current island keeps its pulse, because the loop below would destroy that tween.
		if (QuestID == cMasterPrefs.Instance.CurrentQuestCard) {
			return;
		}
		// The scale before the first click is kept, so a click during a running bounce grows from it too.
		if (!isScaleValueSet) {
			restScale = target.transform.localScale;
			isScaleValueSet = true;
		}
		//Destroy animation and create nw for pressed
		TweenScale[] tweenOccurances = target.GetComponents<TweenScale> ();
		if (tweenOccurances != null) {
			for (int i = 0; i < tweenOccurances.Length; i++) {
				GameObject.Destroy (tweenOccurances [i]);
			}
		}
		// Grows over 0.1 seconds from the present size to restScale plus 0.05; with a restScale of
		// 1, that is 1.05.
		TweenScale scale = target.AddComponent<TweenScale> ();
		scale.duration = 0.1f;
		scale.from = target.transform.localScale;
		scale.to = new Vector3 (restScale.x + 0.05f, restScale.y + 0.05f, 1);
		// When the grow ends, playBackScale removes it and shrinks back to the kept scale.
		scale.onFinished += playBackScale;
		scale.style = UITweener.Style.Once;
		scale.method = UITweener.Method.EaseInOut;
		scale.Play(true);
	}

	/// <summary>
	/// Destroys the finished grow tween and any other TweenScale, then shrinks back over 0.1
	/// seconds to restScale.
	/// </summary>
	void playBackScale(UITweener target){
		TweenScale[] tweenOccurances = target.gameObject.GetComponents<TweenScale> ();
		if (tweenOccurances != null) {
			for (int i = 0; i < tweenOccurances.Length; i++) {
				GameObject.Destroy (tweenOccurances [i]);
			}
		}
		TweenScale scale = target.gameObject.AddComponent<TweenScale> ();
		scale.duration = 0.1f;
		scale.from = target.transform.localScale;
		scale.to = new Vector3 (restScale.x, restScale.y, 1);
		scale.style = UITweener.Style.Once;
		scale.method = UITweener.Method.EaseInOut;
		scale.Play(true);
	}
	
	void OpenMainMenu (int newTableId)
	{
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		gSimulation.isMenuRedirected = false;
		bool isLevelChanged = cMasterPrefs.Instance.TableId != newTableId;
		cMasterPrefs.Instance.TableId = newTableId;
		gSimulation.currentQuestIsland = 0;
		gSimulation.currentTier = gSimulation.previousTier;
		cQuest.OnClose();
		cUI.SetUI (cUI.UI.mainMenu);
	}

	/// <summary>
	/// Islands up to and including the current card open; later ones stay locked.
	/// </summary>
	bool ShouldLoadCard () {
		if(cMasterPrefs.Instance.CurrentQuestCard >= QuestID )
			return true;
		return false;
	}

	/// <summary>
	/// Static, so it needs no island instance; it marks the quest card UI as active, builds the
	/// card for currentCard and then passes it to cQuestCard.OnOpen.
	/// </summary>
	public static void LoadCard (string cardPrefab, int currentCard) {

		cUI.activeId = cUI.UI.questCard;

		GameObject questCard = Instantiate (Resources.Load (cardPrefab)) as GameObject;

		questCard.GetComponent<cQuestCardBuilder> ().SetQuestCard (currentCard);

		cQuestCard.OnOpen (questCard, null, currentCard);
	}
}
