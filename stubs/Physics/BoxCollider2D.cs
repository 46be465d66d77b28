// Stand-in for UnityEngine.BoxCollider2D (Unity engine): a box of size around offset; world bounds follow the transform.
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override void GetBox(out Vector2 min, out Vector2 max)
		{
			float x = size.x * 0.5f, y = size.y * 0.5f;
			CornerBox(new[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) }, out min, out max);
		}
	}
}
