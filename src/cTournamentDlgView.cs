/*
 * Sets up the tournament info dialog each time it is enabled: it picks the tier layout by
 * tierCount, shows the tournament graphic cached on disk, and chooses between the Facebook-connect
 * and join buttons. The graphic is downloaded in a coroutine and written to a fixed file under
 * persistentDataPath. UpdateTierLayout runs in the same OnEnable, before the download can finish,
 * so the graphic it shows is the file from an earlier download, if one exists.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class cTournamentDlgView : MonoBehaviour {
    public GameObject Tier1Layout;
    public GameObject Tier2Layout;
    public GameObject Tier3Layout;
    public GameObject FbConnectBtn;
    public GameObject TournamentJoinBtn;
    public GameObject texture;

    string url;
    string filePath;

    void OnEnable() {
        url = Singleton<cTournamentSettings>.Instance.Settings.graphicUrl;
        // The download writes this path and UpdateTierLayout reads it.
        filePath = Application.persistentDataPath + "/tournament_bg.png";

        StartCoroutine(DownloadAndSaveTexture());
        UpdateTierLayout();
        UpdateButtons();

        cAnalyticsInterface.TournamentGraphicViewed();
    }

    IEnumerator DownloadAndSaveTexture() {
        WWW www = new WWW(url);
        yield return www;

        Texture2D downloaded = www.texture;
        byte[] bytes = downloaded.EncodeToPNG();

        // Only images wider and taller than 256 pixels are saved; a smaller result leaves any
        // earlier file in place.
        if (downloaded.width > 256 && downloaded.height > 256) {
            File.WriteAllBytes(filePath, bytes);
        }
        // The texture is needed only for its PNG bytes, so it is destroyed right away.
        Destroy(downloaded);
        www.Dispose();
    }

    void UpdateTierLayout() {
        // Any tierCount other than 1 or 2, including 0, shows the three-tier layout.
        if (Singleton<cTournamentSettings>.Instance.Settings.tierCount == 1) {
            Tier1Layout.SetActive(true);
            Tier2Layout.SetActive(false);
            Tier3Layout.SetActive(false);
        }
        else if (Singleton<cTournamentSettings>.Instance.Settings.tierCount == 2) {
            Tier1Layout.SetActive(false);
            Tier2Layout.SetActive(true);
            Tier3Layout.SetActive(false);
        }
        else {
            Tier1Layout.SetActive(false);
            Tier2Layout.SetActive(false);
            Tier3Layout.SetActive(true);
        }

        WWW testWww = new WWW("file://" + filePath);
        // Blocks the main thread until the local file read completes.
        while (!testWww.isDone) { }
        Texture2D cached = testWww.texture;
        testWww.Dispose();

        // Uses the same 256-pixel threshold as saving; a missing or small file leaves the current
        // texture and destroys the one just loaded.
        if (cached.width > 256 && cached.height > 256) {
            texture.GetComponent<UITexture>().mainTexture = cached;
            texture.GetComponent<UITexture>().MakePixelPerfect();
            texture.transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        else {
            Destroy(cached);
        }
    }

    private void UpdateButtons() {
        // Not logged in shows only the connect button, logged in but not joined shows only the
        // join button, and joined hides both; the labels are set in every case.
        if (!cFBStateManager.IsUserLoggedIn()) {
            FbConnectBtn.SetActive(true);
            TournamentJoinBtn.SetActive(false);
        }
        else if (!cMasterPrefs.Instance.HasJoinedTournament) {
            FbConnectBtn.SetActive(false);
            TournamentJoinBtn.SetActive(true);
        }
        else {
            FbConnectBtn.SetActive(false);
            TournamentJoinBtn.SetActive(false);
        }

        FbConnectBtn.GetComponentInChildren<UILabel>().text = Singleton<cTournamentSettings>.Instance.Settings.fbJoinButtonText;
        TournamentJoinBtn.GetComponentInChildren<UILabel>().text = Singleton<cTournamentSettings>.Instance.Settings.joinButtonText;
    }
}
