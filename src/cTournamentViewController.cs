/*
 * Keeps the tournament entry buttons in step with the saved join state. It checks once on enable
 * and then from Update every three seconds, and each check runs as a coroutine after a two-second
 * wait. A joined player whose reward is not yet given sees the score button; otherwise the whole
 * object hides when the tournament is inactive or outside its time window. Once hidden, the
 * object's Update stops, so it only checks again after something enables it.
 */
using System.Collections;
using UnityEngine;

public class cTournamentViewController : MonoBehaviour {
    public GameObject TournamentJoinBtn;
    public GameObject TournamentScoreBtn;

    float lastTickStamp;

    void OnEnable() {
        StartCoroutine(UpdateUI());
    }

    void Update() {
        // Example: checks start at about 3, 6 and 9 seconds, and each applies its result 2 seconds
        // later.
        if (Time.time - lastTickStamp > 3) {
            lastTickStamp = Time.time;
            StartCoroutine(UpdateUI());
        }
    }

    IEnumerator UpdateUI() {
        yield return new WaitForSeconds(2);

        //Joined and reward available
        if (cMasterPrefs.Instance.HasJoinedTournament && !cMasterPrefs.Instance.TournamentRewardGiven) {
            gameObject.SetActive(true);
            TournamentJoinBtn.SetActive(false);
            TournamentScoreBtn.SetActive(true);
        }
        else {
            if (!cTournamentController.IsTournamentActive() || !cTournamentController.IsTournamentValid()) {
                gameObject.SetActive(false);
            }

            else {
                // Not logged in or not joined shows the join button; otherwise the score button
                // shows.
                if (!cFBStateManager.IsUserLoggedIn() || !cMasterPrefs.Instance.HasJoinedTournament) {
                    TournamentJoinBtn.SetActive(true);
                    TournamentScoreBtn.SetActive(false);
                }
                else {
                    TournamentJoinBtn.SetActive(false);
                    TournamentScoreBtn.SetActive(true);
                }
            }
        }
    }
}
