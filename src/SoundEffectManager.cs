using UnityEngine;
// ****playCrowdCheeringSound() should be called in player death function
public class SoundEffectManager : MonoBehaviour {

	public AudioSource crowdSoundBG;
	public AudioSource crowdCheeringVictory;
	public AudioSource heartBeatSound;
	
	public AudioClip bellSoundClip;
	
	
	public AudioClip[] deathSoundClip;
	static SoundEffectManager mInstance = null;		

    public static SoundEffectManager instance{
		get{			
			return mInstance;
		}
	}
	/// <summary>
	/// Awake runs before any Start, so instance is already set when other objects use it.
	/// </summary>
	public void Awake(){
		if(mInstance==null){
			mInstance=this;
		}
		else{		
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
    }
    // Use this for initialization
    void Start () {
        BackgroundMusicController.instance.stop();
		playCrowdSoundBG();
	}

	// Update is called once per frame
	void Update () {
		
	}

    public void playCrowdSoundBG()
    {
        if (ControllerScript.isSoundOn())
        { 
            crowdSoundBG.Play();
        }
    }
    public void stopCrowdSoundBG()
    {
            crowdSoundBG.Stop();
    }
    public void playBellSoundClip()
    {
        if (ControllerScript.isSoundOn())
        {
            // PlayOneShot on this object's own AudioSource lets bell and death clips overlap
            // without cutting each other off.
            GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
        }

	}
	public void playCrowdCheeringVictory()
	{
		if (ControllerScript.isSoundOn())
		{
			crowdCheeringVictory.Play();
		}
		
    }
    public void playHeartBeatSound()
    {
        if (ControllerScript.isSoundOn())
        {
            heartBeatSound.Play();
        }
    }
    public void stopHeartBeatSound()
    {
        heartBeatSound.Stop();
    }
    public void playPlayerDeathSound()
    {
        if (ControllerScript.isSoundOn())
        {
            playCrowdCheeringSound();
            // The integer form of Random.Range excludes its upper bound, so a clip array of 4
            // gives an index from 0 to 3.
            int index = Random.Range(0, deathSoundClip.Length);
            GetComponent<AudioSource>().PlayOneShot(deathSoundClip[index]);
        }
	    
    }
	
	void playCrowdCheeringSound()
	{
		if (ControllerScript.isSoundOn())
		{
			crowdCheeringVictory.Play();
		}		
	}

}
