using UnityEngine;
using SimpleSQL;

/// <summary>
/// Holds a database manager reference set in the inspector; it runs no query itself.
/// </summary>
public class SimpleQuery : MonoBehaviour 
{		
	// Reference to the Database Manager
	public SimpleSQLManager dbManager;

	
	// Use this for initialization
	void Start () 
	{
	}
   

	
}
