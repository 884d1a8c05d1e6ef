/*
 * Declares an empty MonoBehaviour with no members or event subscriptions.
 */
using UnityEngine;
using Prime31;


public class MSStoreKitEventListener : MonoBehaviour
{

}
