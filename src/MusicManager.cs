/*
 * Plays music on one AudioSource and loads clips by enum name from Resources/Audio/Music. A clip
 * whose name ends in Opening plays once. When it stops, Update starts the clip with the same name,
 * Loop in place of Opening, and plays it looped.
 */
using System;
using UnityEngine;

public class MusicManager : MonoBehaviour
{

    private static AudioSource source;

    private static bool isGoingFromOpeningToLoop = false;
    private static string musicToLoop;


    private void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (isGoingFromOpeningToLoop && !source.isPlaying)
        {
            // The Loop name must be a MusicClipName member, or Enum.Parse throws.
            MusicManager.SetMusic((MusicClipName)Enum.Parse(typeof(MusicClipName), musicToLoop));
        }
    }

    public static void SetMusic(MusicClipName newMusic)
    {
        source.clip = Resources.Load<AudioClip>("Audio/Music/" + newMusic.ToString());

        if (newMusic.ToString().EndsWith("Opening"))
        {
            musicToLoop = newMusic.ToString().Replace("Opening", "Loop");
            isGoingFromOpeningToLoop = true;
            source.loop = false;
        }
        else
        {
            isGoingFromOpeningToLoop = false;
            source.loop = true;
        }

        source.Play();
    }

}
