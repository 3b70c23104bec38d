// Stand-in for the A* Pathfinding Project's Seeker: the path-request component AIPath requires.
// AIPath's straight paths need no search, so it only exists to be enabled or disabled.
using UnityEngine;

public class Seeker : MonoBehaviour { }
