/*
 * Plays sound effects and music through Unity AudioSource components. Each source it touches is
 * kept in one of three static maps keyed by the caller's GameObject: m_SoundList for effects gated
 * by the sound switch, m_MusicList for music gated by the music switch, and m_AudioList for
 * sources added to the main camera. All fields are static, so Instance is only an entry point; its
 * first access loads the name-to-asset table from DatabaseManager and reads both switches from
 * PlayerPrefs. Play calls resolve a clip by table name or asset path, set loop and volume, then
 * play. SetSound and SetMusic save the switches and stop or restart tracked sources.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager
{

	/// <summary>
	/// Sound effect switch; when false every PlayeSound overload returns before touching any
	/// source. Set from the PlayerPrefs key Sound in InitAudio and by SetSound.
	/// </summary>
	private static bool bSound;

	private static AudioManager m_AudioManager = null;
	
	/// <summary>
	/// Sources created on the object named Main Camera, keyed by the GameObject the caller passes
	/// in rather than the object hosting the source. The effect methods, StopMusic, MusicLoop and
	/// MusicVolume read this map.
	/// </summary>
	private static Dictionary<GameObject, AudioSource> m_AudioList=new Dictionary<GameObject, AudioSource>();

	/// <summary>
	/// AudioName to database row, filled by LoadAllMusic; LoadAudioByName looks names up here.
	/// </summary>
	private static Dictionary<string, DB_Audio> m_DicAudio = new Dictionary<string, DB_Audio>();
	
	/// <summary>
	/// Music sources keyed by their host object; OpenMusic and CloseMusic walk its values, so only
	/// sources registered here follow the music switch.
	/// </summary>
	private static Dictionary<GameObject, AudioSource> m_MusicList = new Dictionary<GameObject, AudioSource>();

	/// <summary>
	/// Effect sources keyed by host; SetSound(false) clears it whole, so the next play call looks
	/// the component up again.
	/// </summary>
	private static Dictionary<GameObject, AudioSource> m_SoundList = new Dictionary<GameObject, AudioSource>();
	
	/// <summary>
	/// Music switch. Unlike bSound it does not skip the play methods: they still assign the clip
	/// and register the source, then stop instead of play, so OpenMusic can start it later.
	/// </summary>
	private static bool bMusic;

	public static void ClearAudioSource()
	{
		// Only forgets the entries; the camera sources themselves are neither stopped nor
		// destroyed.
		m_AudioList.Clear();
	}

	public static void Clear()
	{
		// Forgets music and sound sources without stopping them; later play calls register
		// components again through GetComponent or AddComponent.
		m_MusicList.Clear();
		
		m_SoundList.Clear();
	}
	
	
	public  static AudioManager Instance{
		get{
			// The first access builds the instance and does the one-time loading; the static Clear
			// methods and LoadAllMusic do not pass through here.
			if(m_AudioManager==null)
			{
				 m_AudioManager = new AudioManager();
				
				 LoadAllMusic();
				 
				 InitAudio();
			}
			
			return m_AudioManager;
		}	
	}
	
	private static void InitAudio()
	{

		// GetInt returns 1 when the key is missing, so both switches start on for a new player;
		// any stored value other than 1 counts as off.
		if(PlayerPrefs.GetInt("Sound",1)==1)
		{
			bSound=true;
		}
		else
		{
			bSound=false;
		}
		
		if(PlayerPrefs.GetInt("Music",1)==1)
		{
			bMusic=true;
		}
		else
		{
			bMusic=false;
		}
	}
	
	public static void LoadAllMusic()
	{
		List<DB_Audio> _ListAudio=DatabaseManager.Instance.GetAudio();
		
		foreach(DB_Audio item in _ListAudio)
		{
			// Dictionary.Add throws ArgumentException on a repeated AudioName, whether two rows
			// share a name or this method runs again after Instance has already filled the table.
			m_DicAudio.Add(item.AudioName,item);
		}
	}
	
	public AudioClip LoadAudioByName(string name)
	{
		// The indexer throws KeyNotFoundException for a name missing from the table, so every
		// by-name play method throws for an unknown name.
		DB_Audio _audio= m_DicAudio[name];
		
		// The as cast yields null when the loaded asset is not an AudioClip.
		return AssetManager.InstantiateObject(_audio.Path) as AudioClip;
	}
	
	public AudioClip LoadAudioByPath(string path)
	{
		AudioClip _clip= AssetManager.InstantiateObject(path) as AudioClip;	
		
		// Only logs the path; the null clip is still returned and callers assign it.
		if(_clip==null)
		{
			Debug.Log("Null is "+path);
		}
		return _clip;
	}
    /// <summary>
    /// 播放音效
    /// </summary>
	#region PlayeSoundByName

	public void PlayeSoundByName(GameObject obj, string name)
	{
		if(!bSound)
		{
			return;
		}
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		// Reuse the cached source for this object, otherwise take its existing AudioSource or add
		// one and cache it. Because GetComponent returns the first AudioSource, an object also
		// used for music can share one component between m_SoundList and m_MusicList.
		if(m_SoundList.ContainsKey(obj))
		{
			_audio=m_SoundList[obj];		
		}
		else
		{
			_audio=obj.GetComponent<AudioSource>();
			if(_audio==null)
			{
				_audio=obj.AddComponent<AudioSource>();
			}
			m_SoundList.Add(obj, _audio);
		}
		// With one cached source per object, a new call replaces the clip and restarts playback,
		// cutting off the previous effect on that object.
		_audio.clip=LoadAudioByName(name);
		_audio.loop=false;
		_audio.Play();
	}
	
    public void PlayeSoundByName(GameObject obj, string name        ,bool bLoop)
	{
		if(!bSound)
		{
			return;
		}
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_SoundList.ContainsKey(obj))
		{
			_audio=m_SoundList[obj];		
		}
		else
		{
			_audio=obj.GetComponent<AudioSource>();
			
			if(_audio==null)
			{
				_audio=obj.AddComponent<AudioSource>();
			}
			
			m_SoundList.Add(obj, _audio);
		}
		_audio.clip=LoadAudioByName(name);
		
        // Loop is set on every call, so a later non-looping call turns off a loop left on the
        // reused source.
        if(bLoop)
        _audio.loop=true;
        else
        _audio.loop=false;
        _audio.Play();
       }
	#endregion
    /// <summary>
    /// 根据路径播放物体音效
    /// </summary>
    /// <param name="path">资源路径</param>
    #region PlayeSoundByPath
    public void PlayeSoundByPath(GameObject obj, string path)
    {
        if (!bSound)
        {
            return;
        }
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return;
        }

        AudioSource _audio = null;
        if (m_SoundList.ContainsKey(obj))
        {
            _audio = m_SoundList[obj];
        }
        else
        {
            _audio = obj.GetComponent<AudioSource>();
            if (_audio == null)
            {
                _audio = obj.AddComponent<AudioSource>();
            }
            m_SoundList.Add(obj, _audio);
        }
        _audio.clip = LoadAudioByPath(path);
        _audio.loop = false;
        _audio.Play();
        // Volume is reset to 1 on each call of this overload, overriding a value a volume overload
        // left on the cached source.
        _audio.volume = 1;
    }
	
	//可修改声音
    public void PlayeSoundByPath(GameObject obj, string path,float volume)
    {
        if (!bSound)
        {
            return;
        }
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return;
        }
        AudioSource _audio = null;
        if (m_SoundList.ContainsKey(obj))
        {
            _audio = m_SoundList[obj];
        }
        else
        {
            _audio = obj.GetComponent<AudioSource>();
            if (_audio == null)
            {
                _audio = obj.AddComponent<AudioSource>();
            }
            m_SoundList.Add(obj, _audio);
        }
        _audio.clip = LoadAudioByPath(path);
        _audio.loop = false;
        _audio.Play();
        // Set after Play, so the new volume applies to the clip already playing.
        _audio.volume = volume;
    }

    public void PlayeSoundByPath(GameObject obj, string path,bool bLoop)
    {
        if (!bSound)
        {
            return;
        }
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return;
        }

        AudioSource _audio = null;
        if (m_SoundList.ContainsKey(obj))
        {
            _audio = m_SoundList[obj];
        }
        else
        {
            _audio = obj.GetComponent<AudioSource>();
            if (_audio == null)
            {
                _audio = obj.AddComponent<AudioSource>();
            }
            m_SoundList.Add(obj, _audio);
        }
        _audio.clip = LoadAudioByPath(path);
        if (bLoop)
            _audio.loop = true;
        else
            _audio.loop = false;

        _audio.volume = 1;
        _audio.Play();
    }
	//可修改声音
    public void PlayeSoundByPath(GameObject obj, string path, bool bLoop,float volume)
    {
        if (!bSound)
        {
            return;
        }
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return;
        }

        AudioSource _audio = null;
        if (m_SoundList.ContainsKey(obj))
        {
            _audio = m_SoundList[obj];
        }
        else
        {
            _audio = obj.GetComponent<AudioSource>();
            if (_audio == null)
            {
                _audio = obj.AddComponent<AudioSource>();
            }
            m_SoundList.Add(obj, _audio);
        }
        _audio.clip = LoadAudioByPath(path);
        if (bLoop)
            _audio.loop = true;
        else
            _audio.loop = false;
        _audio.volume = volume;
        _audio.Play();
    }
    #endregion
    /// <summary>
    /// 根据路径播放音乐
    /// </summary>
	#region PlayeMusicByPath
	public void PlayeMusicByPath(GameObject obj,string path)
	{
		// Music ignores bSound; only bMusic decides below whether the clip starts.
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_MusicList.ContainsKey(obj))
		{
			_audio=m_MusicList[obj];		
		}
		else
		{
			_audio=obj.GetComponent<AudioSource>();
			
			if(_audio==null)
			{
				_audio=obj.AddComponent<AudioSource>();
			}
			
			m_MusicList.Add(obj, _audio);
		}
		
		_audio.clip=LoadAudioByPath(path);
		_audio.loop=false;
        // When music is off the clip is still assigned and the source stopped, leaving it ready
        // for OpenMusic once SetMusic(true) runs.
        if (bMusic)
		{
			_audio.Play();	
		}
		else
		{
			_audio.Stop();	
		}
		_audio.volume = 1f;
	}
	public void PlayeMusicByPath(GameObject obj,string path, float volume)
	{
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_MusicList.ContainsKey(obj))
		{
			_audio=m_MusicList[obj];		
		}
		else
		{
			_audio=obj.GetComponent<AudioSource>();
			
			if(_audio==null)
			{
				_audio=obj.AddComponent<AudioSource>();
			}
			
			m_MusicList.Add(obj, _audio);
		}
		
		_audio.clip=LoadAudioByPath(path);
		_audio.loop=false;
        if (bMusic)
        {
            _audio.Play();
        }
        else
        {
            _audio.Stop();
        }
        _audio.volume = volume;
	}

	
	public void PlayeMusicByPath(GameObject obj, string path,bool bLoop)
	{
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_MusicList.ContainsKey(obj))
		{
			_audio=m_MusicList[obj];		
		}
		else
		{
			_audio=obj.GetComponent<AudioSource>();
			
			if(_audio==null)
			{
				_audio=obj.AddComponent<AudioSource>();
			}
			
			m_MusicList.Add(obj, _audio);
		}
		
		_audio.clip=LoadAudioByPath(path);
		
		if(bLoop)
		_audio.loop=true;
		 else
		_audio.loop=false;
		if (bMusic)
		{
			_audio.Play();	
		}
		else
		{
			_audio.Stop();	
		}
		_audio.volume = 1;
	}
	public void PlayeMusicByPath(GameObject obj, string path,bool bLoop,float volume)
	{

		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_MusicList.ContainsKey(obj))
		{
			_audio=m_MusicList[obj];		
		}
		else
		{
			_audio=obj.GetComponent<AudioSource>();
			
			if(_audio==null)
			{
				_audio=obj.AddComponent<AudioSource>();
			}
			
			m_MusicList.Add(obj, _audio);
		}
		
		_audio.clip=LoadAudioByPath(path);
		
		if(bLoop)
			_audio.loop=true;
		else
			_audio.loop=false;
		if (bMusic)
		{
			_audio.Play();	
		}
		else
		{
			_audio.Stop();	
		}
		_audio.volume = volume;
	}

    /// <summary>
    /// Unlike the path overloads, the by-name music methods leave volume untouched, so the source
    /// keeps whatever volume it last had.
    /// </summary>
    public void PlayMusicByName(GameObject obj, string name)
    {
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return;
        }

        AudioSource _audio = null;
        if (m_MusicList.ContainsKey(obj))
        {
            _audio = m_MusicList[obj];
        }
        else
        {
            _audio = obj.GetComponent<AudioSource>();

            if (_audio == null)
            {
                _audio = obj.AddComponent<AudioSource>();
            }

            m_MusicList.Add(obj, _audio);
        }

        _audio.clip = LoadAudioByName(name);
        _audio.loop = false;
        if (bMusic)
        {
            _audio.Play();
        }
        else
        {
            _audio.Stop();
        }
    }

    public void PlayMusicByName(GameObject obj, string name, bool bLoop)
    {
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return;
        }
        AudioSource _audio = null;
        if (m_MusicList.ContainsKey(obj))
        {
            _audio = m_MusicList[obj];
        }
        else
        {
            _audio = obj.GetComponent<AudioSource>();

            if (_audio == null)
            {
                _audio = obj.AddComponent<AudioSource>();
            }

            m_MusicList.Add(obj, _audio);
        }
        _audio.clip = LoadAudioByName(name);
        if (bLoop)
            _audio.loop = true;
        else
            _audio.loop = false;
        if (bMusic)
        {
            _audio.Play();
        }
        else
        {
            _audio.Stop();
        }
    }

    /// <summary>
    /// Looks in m_AudioList, the map filled by PlayEffectByName and PlayEffectByPath, so it stops
    /// and removes a camera-hosted source registered for obj; sources in m_MusicList are untouched.
    /// </summary>
    public void StopMusic(GameObject obj)
    {
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return;
        }
        AudioSource _audio = null;
        if (m_AudioList.ContainsKey(obj))
        {
            _audio = m_AudioList[obj];
            _audio.Stop();
            m_AudioList.Remove(obj);
            // The entry is removed first so later lookups cannot return the destroyed component;
            // Destroy takes effect at the end of the frame.
            GameObject.Destroy(_audio);
        }
    }

	/// <summary>
	/// Changes loop on the camera source registered for obj in m_AudioList; does nothing when none
	/// is registered.
	/// </summary>
	public void MusicLoop(GameObject obj,bool choose)
	{
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_AudioList.ContainsKey(obj))
		{
			_audio=m_AudioList[obj];
			_audio.loop=choose;
		}
	}

	/// <summary>
	/// Same lookup as MusicLoop; the volume applies to a source that may already be playing.
	/// </summary>
	public void MusicVolume(GameObject obj,float volume)
	{
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_AudioList.ContainsKey(obj))
		{
			_audio=m_AudioList[obj];
			_audio.volume=volume;
		}
	}
	#endregion



	#region PlayEffectByName
	/// <summary>
	/// Effects ignore both bSound and bMusic.
	/// </summary>
	public void PlayEffectByName(GameObject obj, string name)
	{
		if(obj==null)
		{
			Debug.Log(" obj Sound is null!");
			return;
		}
		
		AudioSource _audio=null;
		if(m_AudioList.ContainsKey(obj))
		{
			_audio=m_AudioList[obj];		
		}
		else
		{
			// GameObject.Find returns null when no active object is named Main Camera, and
			// AddComponent then throws. Each new key adds one more AudioSource to that camera.
			_audio=GameObject.Find("Main Camera").AddComponent<AudioSource>();
			_audio.playOnAwake=false;
			m_AudioList.Add(obj, _audio);
		}
      
		// Unity's bool conversion is false for a destroyed component, which covers a cached source
		// whose camera was destroyed while its entry stayed in the map.
		if(_audio)
		{
			_audio.clip=LoadAudioByName(name);
			_audio.loop=false;
			_audio.Play();
		}
		
	}

    public AudioSource PlayEffectByPath(GameObject obj, string path)
    {
        if (obj == null)
        {
            Debug.Log(" obj Sound is null!");
            return null;
        }

        AudioSource _audio = null;
        if (m_AudioList.ContainsKey(obj))
        {
            _audio = m_AudioList[obj];
        }
        else
        {
            _audio = GameObject.Find("Main Camera").AddComponent<AudioSource>();
            _audio.playOnAwake = false;
            m_AudioList.Add(obj, _audio);
        }

        if (_audio)
        {
            _audio.clip = LoadAudioByPath(path);
            _audio.loop = false;
            _audio.Play();
        }
        // Returned so the caller can adjust the playing source directly; null when obj is null.
        return _audio;
    }
    /// <summary>
    /// A null obj makes ContainsKey throw ArgumentNullException, as in EffectVolume.
    /// </summary>
    public void StopEffects(GameObject obj)
    {
        AudioSource _audio = null;
        if (m_AudioList.ContainsKey(obj))
        {
            _audio = m_AudioList[obj];
            _audio.Stop();
            m_AudioList.Remove(obj);
            GameObject.Destroy(_audio);
        }
    }

	public void EffectVolume(GameObject obj,float volume)
	{
		
		AudioSource _audio=null;
		if(m_AudioList.ContainsKey(obj))
		{
			_audio=m_AudioList[obj];
			_audio.volume=volume;
		}
	}
	#endregion
	public void CloseSound(GameObject _obj)
	{
		// Stops the effect but keeps the entry, so the next play call on this object reuses the
		// same source.
		if(m_SoundList.ContainsKey(_obj))
		{
			m_SoundList[_obj].Stop();
			  
		}
	}

	public void SetSound(bool bOpen)
	{
		bSound=bOpen;
		if(bSound)
		{
			PlayerPrefs.SetInt("Sound", 1);
		}
		else
		{
			// Stops every tracked effect, skipping entries Unity reports as destroyed, then
			// forgets them all.
			foreach(AudioSource item in m_SoundList.Values)
			{
				if(item !=null)
				{
					item.Stop();
				}
			}
			m_SoundList.Clear();
			PlayerPrefs.SetInt("Sound", 0);

		}
	}
	public void SetMusic(bool bOpen)
	{
		// The PlayerPrefs value written below is what InitAudio reads on the next start.
		bMusic=bOpen;
		if(bMusic)
		{
			OpenMusic();
			PlayerPrefs.SetInt("Music", 1);
		}
		else
		{
			CloseMusic();
			PlayerPrefs.SetInt("Music", 0);
		}		
	}
	
	private void CloseMusic()
	{
		// Stops but keeps the entries, unlike SetSound(false), so OpenMusic can start them again.
		foreach(AudioSource item in m_MusicList.Values)
		{
			if(item !=null)
			{
				item.Stop();
			}
		}
	}
	
	private void OpenMusic()
	{
		
		foreach(AudioSource item in m_MusicList.Values)
		{
			if(item !=null)
			{
				
				// Play restarts each assigned clip, including sources a caller stopped and clips
				// that had already ended.
				item.Play();
			}
		}
	}


}
