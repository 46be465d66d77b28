/*
 * Holds an empty eCurves enum and has no other members.
 */
using UnityEngine;

public class Curves : MonoBehaviour
{
	public enum eCurves
	{
	}
}
