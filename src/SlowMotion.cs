/*
 * Declares SlowMotion as a Spells subclass with no members of its own.
 */
using UnityEngine;

public class SlowMotion : Spells {
		
}
