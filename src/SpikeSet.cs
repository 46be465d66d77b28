/*
 * A group of 2D rigidbody spikes that can be knocked loose and put back. InitSpikeSet records each
 * spike's local position and rotation. Hit makes the bodies dynamic and pushes them with random
 * force and torque. Reset freezes them and restores the recorded pose, so InitSpikeSet must run
 * before Reset.
 */
using UnityEngine;

public class SpikeSet : MonoBehaviour
{

	public Rigidbody2D[] m_Spikes;

	/// <summary>
	/// Parallel to m_Spikes by index and filled by InitSpikeSet.
	/// </summary>
	Vector3[] m_SpikesPosition;
	Quaternion[] m_SpikesRotation;

    public void InitSpikeSet() 
    {
        m_SpikesPosition = new Vector3[m_Spikes.Length];
        m_SpikesRotation = new Quaternion[m_Spikes.Length];

		int size = m_Spikes.Length;
        for (int i = 0; i < size; i++)
        {
            m_SpikesPosition[i] = m_Spikes[i].transform.localPosition;
            m_SpikesRotation[i] = m_Spikes[i].transform.localRotation;
        }

    }
	public void Reset()
	{
        int size = m_Spikes.Length;
		for (int i = 0; i < size; i++)
		{
			Rigidbody2D body = m_Spikes[i];
			// The body is made kinematic and its velocities are zeroed, so motion from the last
			// Hit does not carry into the next one.
			body.isKinematic = true;
			body.velocity = Vector2.zero;
			body.angularVelocity = 0;
			body.transform.localPosition = m_SpikesPosition[i];
			body.transform.localRotation = m_SpikesRotation[i];
		}
	}

	public void Hit(Vector3 hitDir, float forceMin, float forceMax, float torqueMin, float torqueMax)
	{

		
		int size = m_Spikes.Length;
		for (int i = 0; i < size; i++)
		{
			Rigidbody2D body = m_Spikes[i];
			body.isKinematic = false;
			// The random factor scales hitDir, so a negative forceMin lets some spikes fly
			// backwards.
			body.AddForce(hitDir * Random.Range(forceMin, forceMax));
			body.AddTorque(Random.Range(torqueMin, torqueMax));
		}
	}

	public void Hit(Vector3 hitDir)
	{
		int size = m_Spikes.Length;
		for (int i = 0; i < size; i++)
		{
			Rigidbody2D body = m_Spikes[i];
			body.isKinematic = false;
			// Force factors from -200 to 500 send some spikes against hitDir, while the torque is
			// always positive, from 60 to 200.
			body.AddForce(hitDir * Random.Range(-200.0f, 500.0f));
			body.AddTorque(Random.Range(60.0f, 200.0f));
		}
	}

	void Update()
	{
	}
}
