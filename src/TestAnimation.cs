using UnityEngine;

/// <summary>
/// Only holds inspector references to both animation components; it plays neither.
/// </summary>
public class TestAnimation : MonoBehaviour {
    private int m_index;
    public Animator m_Animator;
    public Animation m_Animation;
    // Use this for initialization
    void Start () {
	}
	
}
