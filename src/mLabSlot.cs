using UnityEngine;

// Token: 0x02000A9C RID: 2716
public class mLabSlot
{
}
