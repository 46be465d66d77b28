/*
 * Adds no members to Spells, so all behaviour comes from that base.
 */
using UnityEngine;

public class DiamondGun : Spells
{
}
