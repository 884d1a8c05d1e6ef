/*
 * On click, asks cInstantKarma for the power set in karmaType.
 */
using UnityEngine;

   public class eDlgInstantKarmaClick : MonoBehaviour
    {
        public int karmaType = 0;
        void OnClick()
        {
            cInstantKarma.GetInstantKarma(karmaType);
        }
    }
