/*
 * Enemy that adds nothing to Enemy's behaviour except drawing a red sphere gizmo at its position
 * in the editor.
 */
using UnityEngine;

public class Bug : Enemy
{
	#region Fields

	#endregion Fields

	#region Methods

	public override void Activate()
	{
		base.Activate();
	}

	public override void Start()
	{
		base.Start();
	}

	private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 1);
    }

    public override void Die()
	{
		base.Die();
	}


	#endregion Methods
}
