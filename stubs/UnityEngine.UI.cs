// Stand-in for the engine's UI (UnityEngine.UI: Graphic, Image, Text, Button). Nothing is drawn;
// the state the scripts set is kept for a host to read.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        internal class Fade { public Graphic g; public float from, to, time, left; public bool unscaled; }
        internal static List<Fade> fades = new List<Fade>();
        public Color color = Color.white;
        /// <summary>The alpha that CrossFadeAlpha moves (the canvas renderer's, apart from color).</summary>
        public float canvasAlpha = 1;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fades.RemoveAll(f => f.g == this);
            if (duration <= 0) { canvasAlpha = alpha; return; }
            fades.Add(new Fade { g = this, from = canvasAlpha, to = alpha, time = duration, left = duration, unscaled = ignoreTimeScale });
        }

        internal static void Tick()
        {
            foreach (var f in fades.ToList())
            {
                f.left -= f.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                f.g.canvasAlpha = Mathf.Lerp(f.from, f.to, 1 - f.left / f.time);
                if (f.left <= 0) fades.Remove(f);
            }
        }
    }

    public class Image : Graphic
    {
        float _fill = 1;
        public Sprite sprite;
        /// <summary>Kept between 0 and 1, as the engine does.</summary>
        public float fillAmount { get { return _fill; } set { _fill = Mathf.Clamp01(value); } }
        /// <summary>Sizes come from the art, which is blank here: nothing to resize.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
