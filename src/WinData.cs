using UnityEngine;

/// <summary>
/// Empty component; holds no data or behaviour.
/// </summary>
public class WinData : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
