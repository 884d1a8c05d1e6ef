// Token: 0x02000AA8 RID: 2728
public class mMultiSpawnBlitz
{
    // Token: 0x04004D10 RID: 19728
    public int count;

    // Token: 0x04004D11 RID: 19729
    public float lastStamp;
}
