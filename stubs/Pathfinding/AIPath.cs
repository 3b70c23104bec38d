// Stand-in for the A* Pathfinding Project's AIPath, the base the zombie movers derive from. A path
// is the straight direction to the target on the ground plane (no graph here); the movers' own
// Update walks it.
using UnityEngine;

[RequireComponent(typeof(Seeker))]
public class AIPath : MonoBehaviour
{
	public Transform target;
	public bool canMove = true;
	public float turningSpeed = 5;

	protected Transform tr;
	protected Vector3 targetDirection;

	protected virtual void Awake() { tr = transform; }

	// The first path search, as A* does when the script starts.
	protected virtual void Start() { SearchPath(); }

	// A straight path to the target: the direction to it on the ground plane. OnTargetReached
	// fires when already standing there (within 0.2).
	public virtual void SearchPath()
	{
		if (target == null) return;
		targetDirection = target.position - GetFeetPosition();
		targetDirection.y = 0;
		if (targetDirection.magnitude <= 0.2f) OnTargetReached();
	}

	public virtual void OnTargetReached() { }

	public virtual Vector3 GetFeetPosition() { return tr.position; }

	// Turns the heading toward dir about the Y axis, a turningSpeed * deltaTime share of the way.
	protected virtual void RotateTowards(Vector3 dir)
	{
		if (dir == Vector3.zero) return;
		float heading = Mathf.LerpAngle(tr.eulerAngles.y, Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg, turningSpeed * Time.deltaTime);
		tr.rotation = Quaternion.Euler(0, heading, 0);
	}
}
