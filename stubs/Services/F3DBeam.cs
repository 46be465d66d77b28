// Stand-in for F3DBeam (Forge3D FX asset laser beam): keeps the beam length and impact point it is given.
using UnityEngine;

public class F3DBeam : MonoBehaviour
{
	float m_BeamLength;
	Vector3 m_ImpactPosition;

	public void SetBeamLength(float length) { m_BeamLength = length; }
	public void SetRayImpactPosition(Vector3 position) { m_ImpactPosition = position; }
}
