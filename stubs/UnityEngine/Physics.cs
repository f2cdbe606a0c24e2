// Stands in for the Unity engine's 2D physics: bodies that move by their velocity under gravity, and
// the colliders and collisions that the engine's part hands to the scripts. No collision detection.
namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force,
		Impulse
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float angularVelocity;

		/// <summary>
		/// A body of mass 1: an impulse changes velocity at once, a force over one physics step.
		/// </summary>
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
			velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);

		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force) =>
			angularVelocity += torque * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);

		internal void Step(float deltaTime)
		{
			velocity.y += -9.81f * gravityScale * deltaTime;
			transform.position = transform.position + (Vector3)(velocity * deltaTime);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class Collision2D
	{
		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;

		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}
	}
}
