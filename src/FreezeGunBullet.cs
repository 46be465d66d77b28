/*
 * Moves forward along its right axis at 50 units per second. On touching an Enemy it freezes it,
 * attaches to it and is destroyed. On touching Bounds it is only destroyed.
 */
using UnityEngine;

public class FreezeGunBullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	public virtual void OnTriggerStay2D(Collider2D other){
		DoCollision (other);
	}

	public virtual void OnTriggerEnter2D(Collider2D other){
		DoCollision (other);
	}

	public virtual void Die ()
	{
		Destroy(gameObject);
	}

	public void DoCollision(Collider2D other)
	{
		if (other.CompareTag ("Enemy")) {
			Enemy e = other.GetComponent<Enemy>();
			e.Freeze();
			transform.parent = e.transform;
			Die();
		}else if(other.CompareTag ("Bounds")){
			Die();
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {

		Vector3 pos = transform.position;
		pos += transform.right * 50.0f * Time.deltaTime;
		transform.position = pos;
	}

}
