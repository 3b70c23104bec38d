// Stand-in for the A* Pathfinding Project's AIPath, the base the zombie movers derive from. Paths are
// straight lines to the target (no graph here).
using UnityEngine;

[RequireComponent(typeof(Seeker))]
public class AIPath : MonoBehaviour
{
	public Transform target;
	public bool canMove = true;
	public float speed = 3;
	public float turningSpeed = 5;
	public float endReachedDistance = 0.2f;

	protected Transform tr;
	protected Vector3 targetDirection;
	bool targetReached;

	protected virtual void Awake() { tr = transform; }

	// The first path search, as A* does when the script starts.
	protected virtual void Start() { SearchPath(); }

	// A straight path to the target: the direction to it on the ground plane. A new path means
	// the end is not reached yet; OnTargetReached fires when already standing there.
	public virtual void SearchPath()
	{
		if (target == null) return;
		targetDirection = Flat(target.position - GetFeetPosition());
		targetReached = false;
		CheckReached();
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

	// Follows the straight path: turn toward the target and walk forward, not past it.
	public virtual void Update()
	{
		if (!canMove || target == null) return;
		targetDirection = Flat(target.position - GetFeetPosition());
		RotateTowards(targetDirection);
		float step = Mathf.Min(speed * Time.deltaTime, Mathf.Max(0, targetDirection.magnitude - endReachedDistance));
		tr.Translate(Vector3.forward * step);
		CheckReached();
	}

	void CheckReached()
	{
		if (targetReached || Flat(target.position - GetFeetPosition()).magnitude > endReachedDistance) return;
		targetReached = true;
		OnTargetReached();
	}

	static Vector3 Flat(Vector3 v) { v.y = 0; return v; }
}
