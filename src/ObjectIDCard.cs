/*
 * Tags an object with the level-data kind it was made as.
 */
using UnityEngine;

public class ObjectIDCard : MonoBehaviour
{
	public DynamicLoader.eObjectName m_ObjectID;
}
