using UnityEngine;

/// <summary>
/// Persistent sound player and shared tuning values: the background track loops on one source,
/// one-shots and the button click play on the other.
/// </summary>
public class _SoundManager : MonoBehaviourSingletonPersistent<_SoundManager>
{
    public AudioSource bgSource;
    public AudioSource singleSource;
    public AudioClip[] bgClips = new AudioClip[0];
    public AudioClip[] singleClips = new AudioClip[0];
    public AudioClip buttonClip;

    /// <summary>
    /// Which rewarded video is being watched; RewardedVideoManger picks the reward by it.
    /// </summary>
    public int watchVideoCounter;

    // Alpha taken off an emergency target per touch (shampoo) or per second (spray, ice, sand).
    public float shampooAlpha = 0.25f;
    public float sprayAlpha = 0.5f;
    public float iceAlpha = 0.5f;
    public float sandAlpha = 0.5f;

    public override void Awake()
    {
        base.Awake();
        if (bgSource == null)
            bgSource = gameObject.AddComponent<AudioSource>();
        if (singleSource == null)
            singleSource = gameObject.AddComponent<AudioSource>();
    }

    AudioClip Clip(AudioClip[] clips, int index)
    {
        return index >= 0 && index < clips.Length ? clips[index] : null;
    }

    public void playBg(int index)
    {
        Debug.Log("Background track " + index);
        bgSource.clip = Clip(bgClips, index);
        bgSource.loop = true;
        bgSource.Play();
    }

    public void playButtonAudio()
    {
        singleSource.PlayOneShot(buttonClip);
    }

    public void playSingleAudio(int index)
    {
        Debug.Log("Sound " + index);
        singleSource.PlayOneShot(Clip(singleClips, index));
    }
}
