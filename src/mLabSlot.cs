/*
 * Declares a class with no members, so instances carry no data.
 */
using UnityEngine;

public class mLabSlot
{
}
