/*
 * A blast object pushed left on every physics step and destroyed four seconds after a hit.
 */
using UnityEngine;

public class BossBomb : HitBlastObject {

	public Rigidbody2D m_RigidBody;

	public override void Hit () {
		base.Hit();
		Destroy (gameObject, 4);
	}

	void FixedUpdate(){
		m_RigidBody.AddForce(Vector2.right*(-3.2f));	
	}
}
