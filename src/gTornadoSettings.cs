/*
 * Fills a fixed table of twelve tornado configurations whose size and spread grow with the index.
 * A single initialize call writes every entry, so it has to run before any code reads tornadoList.
 * Most values are the same in all entries: sphere height -0.8, duration 3, destroy time 4, and the
 * push collider's placement and scale. Sphere scale, xRange and spirtCount change from entry to
 * entry, and the last entry also moves and thickens its push collider.
 */
using UnityEngine;

public static class gTornadoSettings
{
    public static mTornado[] tornadoList = new mTornado[12];

    /// <summary>
    /// Writes indexes 0 through 11 field by field with no loop; adding an entry means growing the
    /// array and adding a block, since an index of 12 or more throws IndexOutOfRangeException.
    /// </summary>
    public static void initialize()
    {
        // Entry 0 is the smallest: sphere scale 0.3 on every axis and xRange 0, so it has no
        // horizontal spread; each later entry adds 0.1 to the scale, up to 1.3 at entry 10.
        tornadoList[0].sphereScale = new Vector3(0.3f, 0.3f, 0.3f);
        tornadoList[0].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[0].shereHeight = -0.8f;
        tornadoList[0].duration = 3f;
        tornadoList[0].xRange = 0f;
        // destroytime is one second past duration (4 against 3) in every entry.
        tornadoList[0].destroytime = 4f;
        tornadoList[0].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[0].spirtCount = 1;
        // xRange climbs 0.2, 0.3, 0.4 through entries 1 to 3, then by 0.2 up to 1.2 at entry 7,
        // and by 0.4 up to 2.4 at entry 10.
        tornadoList[1].sphereScale = new Vector3(0.4f, 0.4f, 0.4f);
        tornadoList[1].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[1].shereHeight = -0.8f;
        tornadoList[1].duration = 3f;
        tornadoList[1].destroytime = 4f;
        tornadoList[1].xRange = 0.2f;
        tornadoList[1].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[1].spirtCount = 1;
        tornadoList[2].sphereScale = new Vector3(0.5f, 0.5f, 0.5f);
        tornadoList[2].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[2].shereHeight = -0.8f;
        tornadoList[2].duration = 3f;
        tornadoList[2].destroytime = 4f;
        tornadoList[2].xRange = 0.3f;
        tornadoList[2].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[2].spirtCount = 1;
        tornadoList[3].sphereScale = new Vector3(0.6f, 0.6f, 0.6f);
        tornadoList[3].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[3].shereHeight = -0.8f;
        tornadoList[3].duration = 3f;
        tornadoList[3].destroytime = 4f;
        tornadoList[3].xRange = 0.4f;
        tornadoList[3].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[3].spirtCount = 1;
        tornadoList[4].sphereScale = new Vector3(0.7f, 0.7f, 0.7f);
        tornadoList[4].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[4].shereHeight = -0.8f;
        tornadoList[4].duration = 3f;
        tornadoList[4].destroytime = 4f;
        tornadoList[4].xRange = 0.6f;
        tornadoList[4].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        // spirtCount steps from 1 to 2 here at entry 4 and from 2 to 3 at entry 8, staying at 3
        // through entry 11.
        tornadoList[4].spirtCount = 2;
        tornadoList[5].sphereScale = new Vector3(0.8f, 0.8f, 0.8f);
        tornadoList[5].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[5].shereHeight = -0.8f;
        tornadoList[5].duration = 3f;
        tornadoList[5].destroytime = 4f;
        tornadoList[5].xRange = 0.8f;
        tornadoList[5].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[5].spirtCount = 2;
        tornadoList[6].sphereScale = new Vector3(0.9f, 0.9f, 0.9f);
        tornadoList[6].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[6].shereHeight = -0.8f;
        tornadoList[6].duration = 3f;
        tornadoList[6].destroytime = 4f;
        tornadoList[6].xRange = 1f;
        tornadoList[6].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[6].spirtCount = 2;
        tornadoList[7].sphereScale = new Vector3(1f, 1f, 1f);
        tornadoList[7].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[7].shereHeight = -0.8f;
        tornadoList[7].duration = 3f;
        tornadoList[7].destroytime = 4f;
        tornadoList[7].xRange = 1.2f;
        tornadoList[7].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[7].spirtCount = 2;
        tornadoList[8].sphereScale = new Vector3(1.1f, 1.1f, 1.1f);
        tornadoList[8].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[8].shereHeight = -0.8f;
        tornadoList[8].duration = 3f;
        tornadoList[8].destroytime = 4f;
        tornadoList[8].xRange = 1.6f;
        tornadoList[8].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[8].spirtCount = 3;
        tornadoList[9].sphereScale = new Vector3(1.2f, 1.2f, 1.2f);
        tornadoList[9].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[9].shereHeight = -0.8f;
        tornadoList[9].duration = 3f;
        tornadoList[9].destroytime = 4f;
        tornadoList[9].xRange = 2f;
        tornadoList[9].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[9].spirtCount = 3;
        tornadoList[10].sphereScale = new Vector3(1.3f, 1.3f, 1.3f);
        tornadoList[10].pushColliderPosition = new Vector3(-2.8f, 5f, -2f);
        tornadoList[10].shereHeight = -0.8f;
        tornadoList[10].duration = 3f;
        tornadoList[10].destroytime = 4f;
        tornadoList[10].xRange = 2.4f;
        tornadoList[10].pushColliderScale = new Vector3(3f, 10f, 0.1f);
        tornadoList[10].spirtCount = 3;
        // Entry 11 breaks the steps: scale jumps by 0.2 to 1.5 and xRange by 0.6 to 3.
        tornadoList[11].sphereScale = new Vector3(1.5f, 1.5f, 1.5f);
        // Only this entry moves the push collider to y 4 and z -2.2 instead of 5 and -2.
        tornadoList[11].pushColliderPosition = new Vector3(-2.8f, 4f, -2.2f);
        tornadoList[11].shereHeight = -0.8f;
        tornadoList[11].duration = 3f;
        tornadoList[11].destroytime = 4f;
        tornadoList[11].xRange = 3f;
        // Only this entry gives the push collider a depth of 0.3 instead of 0.1.
        tornadoList[11].pushColliderScale = new Vector3(3f, 10f, 0.3f);
        tornadoList[11].spirtCount = 3;
    }
}
