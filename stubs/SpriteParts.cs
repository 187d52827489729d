// Stand-ins for the UI kit's SpriteAnimation (frames shown on the object's Image while enabled
// and not paused) and SpriteButton (only switched on and off by the scripts).
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour
{
    public Sprite[] frames = new Sprite[0];
    public float framesPerSecond = 10;
    public bool loop = true;
    public int frame;
    float elapsed;
    bool paused;

    void Update()
    {
        if (paused || frames.Length == 0) return;
        elapsed += Time.deltaTime;
        int next = (int)(elapsed * framesPerSecond);
        frame = loop ? next % frames.Length : System.Math.Min(next, frames.Length - 1);
        Show();
    }

    void Show()
    {
        var image = GetComponent<Image>();
        if (image != null && frames.Length > 0) image.sprite = frames[frame];
    }

    public void ResetToBeginning()
    {
        frame = 0;
        elapsed = 0;
        paused = false;
        Show();
    }

    public void Play() { paused = false; }
    public void Pause() { paused = true; }
}

public class SpriteButton : MonoBehaviour { }
