using UnityEngine;

public class Rabbit : MonoBehaviour
{
	// The rabbit runs on its charging machine: with the machine destroyed it powers down and can no longer hurt the auto.
	public void ChargingMachineDestroyed()
	{
		LockReleaseObject hazard = GetComponent<LockReleaseObject>();
		if (hazard != null)
		{
			hazard.Release();
		}
	}
}
