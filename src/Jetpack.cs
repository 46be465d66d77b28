/*
 * Adds no members to Spells, so all behaviour comes from that base.
 */
using UnityEngine;
using DG.Tweening;

public class Jetpack : Spells
{

}
