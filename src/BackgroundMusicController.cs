/*
 * Keeps a single background music object: a later copy destroys its own object, and the first
 * plays its AudioSource at Start if the saved sound setting is on.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {

    public static BackgroundMusicController instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().Play();
        }
    }
    public void stop()
    {
        GetComponent<AudioSource>().Stop();
    }
}
