/*
 * Adds nothing to LockReleaseObject; all behavior comes from that base class.
 */
using UnityEngine;

public class TownMovingBar : LockReleaseObject
{
}
