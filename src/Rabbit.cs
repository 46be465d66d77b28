using UnityEngine;

public class Rabbit : MonoBehaviour
{
	public void ChargingMachineDestroyed()
	{
	}
}
