using UnityEngine;

/// <summary>
/// The quest card's bottom bar; cQuestCard keeps a reference to it and reads no field.
/// </summary>
public class pQuestCardBottomBarReferences : MonoBehaviour
{
}
