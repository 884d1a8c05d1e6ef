/*
 * References to the name label, score label and background sprite of one friend leaderboard row.
 */
using UnityEngine;

public class rFriendScrollCell : MonoBehaviour {

    public UILabel name;
    public UILabel score;
    public UISprite cellBg;

}
