/*
 * Animates a mesh by swapping its material's main texture through frame arrays on a repeating
 * timer. The main loop steps through m_list, wrapping or stopping at its last frame when Once is
 * set, while BeStop pins it to frame 1. StartSecond halts the main loop and plays m_list2 once.
 */
using UnityEngine;

public class BackGroundNpc : MonoBehaviour {
	public Texture2D[] m_list;
    public Texture2D[] m_list2;
    public Texture2D[] m_list3;
	public float m_speed = 0.1f;

	private MeshRenderer m_render;

	private Material m_Material;

	private int m_count;
    private int m_count2;
    private int m_index;
    public bool Once;
    private bool Finish;
    private bool m_BeStop;

	// Use this for initialization
	void Start () {

		Init();

		// The rate is read once here; changing m_speed later does not change it.
		InvokeRepeating("ChangeTexture",0.01f,m_speed);

	}

	void Init()
	{
        
		m_render = gameObject.GetComponent<MeshRenderer>();

		// Reading material gives this renderer its own copy, so texture swaps leave other objects
		// sharing the material alone.
		m_Material = m_render.material;
        // Counts are fixed here; ChooseTexture counts the list it swaps in.
        m_count = m_list.Length;
        m_count2 = m_list2.Length;
		m_index = 0;
	}

    public void ChooseTexture(bool BeFirst)
    {
        if (!BeFirst)
        {
            m_list = m_list3;
            m_count = m_list.Length;
        }

    }

	public void BeStop(bool yes)
	{
		m_BeStop = yes;
	}

    public void ChangeTexture()
    {
        if (Finish)
            return;
        
        if (m_BeStop)
		{
			// Requires at least two frames in m_list.
			m_Material.mainTexture = m_list[1];

			return;	
		}

		

		// With 4 frames the index runs 0, 1, 2, 3 then wraps to 0; the first tick already shows
		// frame 1, and with Once the last frame stays.
		if (m_index < m_count-1)
		{
			m_index++;
		}
        else
        {
            if (Once)
            {
                Finish = true;
            }
            else
            {
                m_index = 0;
            }
        }
        
       
		m_Material.mainTexture = m_list[m_index];

	}

    void StopMain()
    {
        Finish = true;
    }

    public void RestartMain()
    {
        Finish = false;
    }

    public void StartSecond()
    {
        Init();
        StopMain();
        InvokeRepeating("ChangeTexture2", 0.01f, 0.1f);
    }

    void ChangeTexture2()
    {
        // Runs only while Finish is set, so RestartMain halts this loop and resumes the main one;
        // it stops on the last frame of m_list2.
        if (!Finish)
            return;
       
        if (m_index < m_count2 - 1)
        {
            m_index++;
            m_Material.mainTexture = m_list2[m_index];
        }
        else
        {
            return;
        }
    }
}
