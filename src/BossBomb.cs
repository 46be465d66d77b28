using UnityEngine;

public class BossBomb : HitBlastObject {

	public Rigidbody2D m_RigidBody;

	public override void Hit () {
		base.Hit();
		Destroy (gameObject, 4);
	}

	void Update(){
		m_RigidBody.AddForce(Vector2.right*(-3.2f));	
	}
}
