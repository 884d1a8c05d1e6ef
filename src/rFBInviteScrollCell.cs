/*
 * Inspector-assigned references for one row of the invite list.
 */
using UnityEngine;

public class rFBInviteScrollCell : MonoBehaviour {

    public UILabel name;
    /// <summary>
    /// eFBInviteCell passes this to SendInvite as the invite target.
    /// </summary>
    public string Id;
    public GameObject bulkInviteGrp;
    public GameObject singleInviteGrp;
    public UIDragCamera dragCamera;
}
