/*
 * Creates characters in the scene: the player avatar from a role row with its animator controller,
 * and NPCs from NPC data under a shared Npc parent, each instantiated through AssetManager. Also
 * offers a random stat roll and a syllable-based surname generator, with access through the lazily
 * created Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class AvatarManager {

	private static AvatarManager m_AvatarManager = null;
	private GameObject m_parent;
	
	public static AvatarManager Instance{
		get{
			if(m_AvatarManager==null)
			{
				m_AvatarManager = new AvatarManager();
			}
			
			return m_AvatarManager;
		}	
	}
	public Dictionary<int,DB_Item> m_dicItemList= new Dictionary<int, DB_Item>();

	public GameObject CreateDefaultPlayer()
	{
		int id = 1;
		

		
		return CreatePlayerAvatar(id);
	}
	
	public GameObject CreateSelectPlayer(int id)
	{

		return CreatePlayerAvatar(id);
	}
	public GameObject CreatePlayerAvatar(int id)
	{
		// Every avatar spawns at this fixed world position whatever the role.
		Vector3 spawnPosition=new Vector3(22.53f,3.153983f,-31.2f);
		
		DB_Role role=DatabaseManager.Instance.GetRole(id);
		
		GameObject go=AssetManager.Instantiate(role.AssetPath,spawnPosition); //default Role
		
		// The controller is loaded separately and assigned, replacing the one on the prefab's
		// Animator; a prefab without an Animator makes this line throw.
		RuntimeAnimatorController controller = AssetManager.InstantiateObject(role.AnimatorController) as RuntimeAnimatorController;
		go.GetComponent<Animator>().runtimeAnimatorController = controller;
		
		go.name= role.Name;
		
		return go;
	}

    public GameObject CreateNPC(int id, Transform tran, Vector3 firstEnd, DB_DayRefresh _day, NewEnemy _enemy,Vector3 _end_pos)
    {
        // The parent is looked up once and cached; if no object named Npc exists it stays null and
        // is searched for again on the next call.
        if (m_parent == null)
        {
            m_parent = GameObject.Find("Npc");
        }
        // A nonzero ZombieType in PlayerPrefs overrides the requested id for every NPC created.
        if (PlayerPrefs.GetInt("ZombieType", 0) != 0)
        {
            id = PlayerPrefs.GetInt("ZombieType", 0);
        }
        DB_NPC monster = GroupNPCData.GetNpcById(id);
        GameObject go = AssetManager.Instantiate(monster.AssetPath, tran.position, m_parent);
        go.SetActive(true);
        go.GetComponent<ZombieBase>().InitEnemy(monster, firstEnd, _day, _enemy, _end_pos);

        go.name = monster.NPCID.ToString();
        return go;
    }

	/// <returns>The random property.</returns>
	public int GetRandomProperty()
	{
		// Random.Range with int arguments excludes the upper bound, so this returns 0 through 10.
		return UnityEngine.Random.Range(0,11);
	}


	private string GenerateSurname()
	{
		string outputName = string.Empty;
		string[] cons;

		string[] vowels = new string[] { "a", "a", "a", "a", "a", "e", "e", "e", "e", "e", "e", "e", "e", "e", "e", "e", "i", "i", "i", "o", "o", "o", "u", "y", "ee", "ee", "ea", "ea", "ey", "eau", "eigh", "oa", "oo", "ou", "ough", "ay" };
		string[] cons2 = new string[] { "s", "s", "s", "s", "t", "t", "t", "t", "t", "n", "n", "r", "l", "d", "sm", "sl", "sh", "sh", "th", "th", "th" };
		string[] cons3 = new string[] { "sh", "sh", "st", "st", "b", "c", "f", "g", "h", "k", "l", "m", "p", "p", "ph", "wh" };
		string[] cons4 = new string[] { "x", "ss", "ss", "ch", "ch", "ck", "ck", "dd", "kn", "rt", "gh", "mm", "nd", "nd", "nn", "pp", "ps", "tt", "ff", "rr", "rk", "mp", "ll" };
		string[] cons5 = new string[] { "j", "j", "j", "v", "v", "w", "w", "w", "z", "qu", "qu" };
		System.Random r = new System.Random(System.Guid.NewGuid().GetHashCode());
		// Syllable count is drawn from this list: 2 with six chances in ten, 3 with three, 4 with
		// one.
		int[] nums = new int[] { 2, 2, 2, 2, 2, 2, 3, 3, 3, 4 };
		int part = nums[r.Next(nums.Length)];

		for (int p = 0; p < part; p++)
		{
			// Per syllable: below 775 picks cons2, 775 to 874 picks cons4 but only after the first
			// syllable, below 985 picks cons3, else cons5; on the first syllable the cons4 band
			// falls through to cons3.
			int chance = r.Next(1000);
			if (chance < 775)
			{
				cons = cons2;
			}
			
			else if (chance < 875 && p > 0)
			{
				cons = cons4;
			}
			
			else if (chance < 985)
			{
				cons = cons3;
			}
			
			else
			{
				cons = cons5;
			}
			
			outputName += cons[r.Next(cons.Length)];
			outputName += vowels[r.Next(vowels.Length)];
			
			// Past 4 letters the loop stops with an 80% chance, past 6 with 95%, past 7 always.
			if (outputName.Length > 4 && r.Next(1000) < 800)
			{
				break;
			}
			
			if (outputName.Length > 6 && r.Next(1000) < 950) break;
			if (outputName.Length > 7) break;
		}

		// Long names are pushed toward no suffix, short ones toward one: a 5-letter name adds 50,
		// so a roll of 360 becomes 410 and gets a cons2 ending, while an 8-letter name subtracts
		// 200.
		int ending = r.Next(1000);
		if (outputName.Length > 6)
		{
			ending -= outputName.Length * 25;
		}
		
		else
		{
			ending += outputName.Length * 10;
		}

		if (ending < 400)
		{
		}
		
		else if (ending < 775)
		{
			outputName += cons2[r.Next(cons2.Length)];
		}
		
		else if (ending < 825)
		{
			outputName += cons3[r.Next(cons3.Length)];
		}
		
		else if (ending < 840)
		{
			outputName += "ski";
		}
		
		else if (ending < 860)
		{
			outputName += "son";
		}
		
		else
		{
		// Names ending in ay, e, ee, ea or oo after at least one other character, or shorter than
		// five letters, get a Mc prefix and return at once; others get ez.
		if (Regex.IsMatch(outputName, "(.+)(ay|e|ee|ea|oo)$") || outputName.Length < 5)
			{
				outputName = "Mc" + outputName.Substring(0, 1).ToUpper() + outputName.Substring(1);
				return outputName;
			}
			else
			{
				outputName += "ez";
			}
		}

		
		
		// outputName is never empty here because at least one syllable is always added, so
		// Substring(0, 1) is in range.
		outputName = outputName.Substring(0, 1).ToUpper() + outputName.Substring(1);
		return outputName;
	}
}
