/*
 * Plays looping background music that lasts across scene loads, through a single AudioManager
 * object that is either placed in the scene or made on demand by Instance(). Awake settles which
 * object is the single one and makes sure it has an AudioSource. Each Play overload looks up the
 * scene's AudioListener before it starts a clip, and Update then keeps the manager at the
 * listener's position every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class AudioManager : MonoBehaviour
{
    static AudioManager instance = null;
    public List<AudioClip> clips;
    public AudioSource player;
    Transform listener = null;

    /// <summary>
    /// Makes the object on first use; AddComponent runs Awake at once, and Awake registers it as
    /// the instance.
    /// </summary>
    public static AudioManager Instance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("AudioManager");
            instance = obj.AddComponent<AudioManager>();
        }
        return instance;
    }


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // A second copy, such as one placed in a later scene, removes its whole GameObject and
            // keeps the first one.
            Destroy(this.gameObject);
            return;
        }
        Debug.Log("Dont destroy " + gameObject.name);

        if (player == null)
        {
            player = this.GetComponent<AudioSource>();
        }
        if (player == null)
        {
            player = this.gameObject.AddComponent<AudioSource>();
        }
        // These settings make the music ignore AudioListener.pause and AudioListener.volume, so
        // pausing the game does not silence it.
        player.ignoreListenerPause = true;
        player.ignoreListenerVolume = true;
        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (listener != null)
        {
            transform.position = listener.transform.position;
        }
    }

    public void SetVolume(float v)
    {
        player.volume = v;
    }

    public void Play()
    {
        if (clips == null || clips.Count < 1)
        {
            return;
        }
        // Music starts only when a listener exists, because Update uses the listener to position
        // the source.
        AudioListener l = FindObjectOfType<AudioListener>();
        if (l == null)
        {
            return;
        }
        listener = l.transform;
        // The upper bound of the integer Random.Range is exclusive, so every clip can be picked.
        player.clip = clips[UnityEngine.Random.Range(0, clips.Count)];
        player.loop = true;
        player.Play();


    }

    public void Play(int index)
    {
        if (clips == null)
        {
            return;
        }
        if (clips.Count < 1)
        {
            return;
        }
        AudioListener l = FindObjectOfType<AudioListener>();
        if (l == null)
        {
            return;
        }
        listener = l.transform;

        // Out-of-range indexes are clamped rather than rejected: with 3 clips, -1 plays clip 0 and
        // 7 plays clip 2.
        if (index < 0)
        {
            index = 0;
        }

        if (index >= clips.Count)
        {
            index = clips.Count - 1;
        }

        player.clip = clips[index];
        player.loop = true;
        player.Play();


    }

    public void Play(AudioClip clip)
    {
        AudioListener l = FindObjectOfType<AudioListener>();
        if (l == null)
        {
            return;
        }
        // The listener is stored before the null check, so a null clip still changes what Update
        // follows.
        listener = l.transform;

        if (clip == null)
        {
            return;
        }
        player.clip = clip;
        player.loop = true;
        player.Play();
    }

}
