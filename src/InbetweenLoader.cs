/*
 * Empty component; it declares no members and adds no behaviour.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InbetweenLoader : MonoBehaviour {
}
