/*
 * Runs two scenario tests on UI and scene components. Each test builds its objects by hand and
 * steps the engine once so their setup runs. It then drives input through UICamera or direct
 * handler calls and advances time with Engine.Run. The first test covers dragging, a button
 * animator, a position lock, delayed trigger events and hyperlink clicks. The second covers a
 * loading bar, a typed objective, lifecycle logging and two singleton styles across a scene load.
 * Run calls add up within a test, so each timing check depends on every earlier Run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class ComponentTests : EngineTest
{
    [Fact]
    public void M11()
    {
        // The MainMenu tag lets main-camera lookups find this camera, which screen-to-world
        // conversions for the drag use.
        var cam = new GameObject("cam") { tag = "MainCamera" };
        cam.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var drag = new GameObject("drag").AddComponent<UIDragObject>();
        // The drag moves its own transform, so that transform both follows the pointer and is
        // returned to the origin on release.
        drag.target = drag.transform;
        var anim = new GameObject("button").AddComponent<Animator>();
        var button = anim.gameObject.AddComponent<ButtonTrigger>();
        var locked = new GameObject("locked");
        locked.transform.position = new Vector3(3, 4, 0);
        locked.AddComponent<LockUIItem>();
        var fired = new List<string>();
        var events = new GameObject("events").AddComponent<TriggerEvents>();
        events.gameObject.AddComponent<Collider>();
        // Enable gets a fresh CustomEvents before listeners are attached; OnStart, Trigger and
        // Disable are used as the component holds them.
        events.Enable = new CustomEvents();
        // With these delays nothing has fired by 0.4 s, enable and start have both fired by 1.0 s,
        // and the trigger fires within 0.24 s of the Player collider appearing.
        events.EnableTime = 0.5f;
        events.StartTime = 1f;
        events.TriggerTime = 0.2f;
        // Each listener labels itself by comparing the captured event with the component's fields,
        // so the list records the order of firing.
        foreach (var e in new[] { events.Enable, events.OnStart, events.Trigger, events.Disable })
            e.AddListener(() => fired.Add(e == events.Enable ? "enable" : e == events.OnStart ? "start" : e == events.Trigger ? "trigger" : "disable"));
        // This collider has no Player tag and exists from the start; the assertions expect it
        // never fires Trigger.
        new GameObject("stranger").AddComponent<Collider>();
        var text = new GameObject("links").AddComponent<TextPic>();
        text.text = "<a href=site>Site</a> or <a href=help>Help</a>";
        // Only "site" has a registered URL; "help" is in the text without an entry, so clicking it
        // must open nothing.
        text.gameObject.AddComponent<HrefManager>().hyperLinkDetails.Add(new HyperLinkDetails { hyperlinkName = "site", hyperlinkURL = "https://example.org" });
        Engine.Step();

        // The drag follows the pointer (a little below and in front); release snaps back.
        UICamera.Press(drag.gameObject, new Vector2(712, 360));
        UICamera.Drag(drag.gameObject, new Vector2(1000, 360));
        Assert.Equal(new Vector3(5, -0.2f, -2), drag.transform.position);
        UICamera.Release(drag.gameObject);
        Assert.Equal(new Vector3(0, 0, 0), drag.transform.position);

        Engine.Do(() => button.OnPointerDown(new PointerEventData()));
        Assert.True(anim.bools["pressed"]);
        Engine.Do(() => button.OnPointerExit(new PointerEventData()));
        Assert.False(anim.bools["pressed"]);
        Assert.Equal(new[] { "press", "release" }, anim.triggers);

        // The object is moved away, and one step later it is expected back at (3, 4, 0), so the
        // lock restores the position within a frame.
        locked.transform.position = new Vector3(9, 9, 0);
        Engine.Step();
        Assert.Equal(new Vector3(3, 4, 0), locked.transform.position);

        // Events after their delays, on a "Player" trigger (not another), and on disable.
        Engine.Run(0.4f);
        Assert.Empty(fired);
        // The clock now totals 1.0 s.
        Engine.Run(0.6f);
        Assert.Equal(new[] { "enable", "start" }, fired);
        new GameObject("player") { tag = "Player" }.AddComponent<Collider>();
        Engine.Run(0.24f);
        // Disable is asserted right after SetActive(false) with no step, so it must fire during
        // deactivation.
        events.gameObject.SetActive(false);
        Assert.Equal(new[] { "enable", "start", "trigger", "disable" }, fired);

        // Cycles OnDisable and OnEnable on the text object before any link is clicked.
        text.gameObject.SetActive(false);
        text.gameObject.SetActive(true);
        Engine.Step();
        text.ClickLink("help");
        Assert.Empty(Application.openedURLs);
        text.ClickLink("site");
        Assert.Equal(new[] { "https://example.org" }, Application.openedURLs);
        SceneManager.Register("Next", 1, () => { });
        SceneManager.LoadScene(1);
        // Loading a scene after all of the above must log no exception from these components.
        Assert.DoesNotContain(Debug.logs, l => l.Contains("Exception"));
    }

    [Fact]
    public void M11Screens()
    {
        // Make.With fills Loading's unset GameObject fields, so LoadingImage is a panel holding an
        // Image; its fill starts at 0 and is watched.
        var bar = Make.With<Loading>().LoadingImage.GetComponent<Image>();
        bar.fillAmount = 0;
        var dialogue = new GameObject("objective").AddComponent<Text>();
        var audio = dialogue.gameObject.AddComponent<AudioSource>();
        // The dialogue shares its object with the Text it types into and the AudioSource that is
        // expected to play while typing.
        var objective = dialogue.gameObject.AddComponent<LevelObjectiveDialogue>();
        objective.PlayBtn = Make.Panel("play");
        objective.currentObjective = new[] { "Go" };
        new GameObject("probe").AddComponent<FunctionsTest>();
        var particles = new GameObject("particles").AddComponent<ParticleManager>();
        var sound = new GameObject("sound").AddComponent<_SoundManager>();
        Engine.Step();
        // Only lines ending in " Function" are compared, so other log output does not disturb the
        // lifecycle order.
        Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update" }.Select(m => m + " Function"), Debug.logs.Where(l => l.EndsWith(" Function")));
        Assert.Same(particles, ParticleManager.Instance);

        // The objective types at 0.05 s a character, then shows the play button; the bar fills to 1.
        Engine.Run(0.04f);
        // The first character appears at once and the second 0.05 s later, so the text is "G" at
        // 0.04 s and "Go" by 0.10 s.
        Assert.Equal("G", dialogue.text);
        Assert.True(audio.isPlaying && !objective.PlayBtn.activeSelf);
        Engine.Run(0.06f);
        Assert.Equal("Go", dialogue.text);
        Assert.True(objective.PlayBtn.activeSelf);
        // The clock totals 3.0 s here.
        Engine.Run(2.9f);
        Assert.Equal(1, bar.fillAmount);

        GameObject.Find("probe").SetActive(false);
        Assert.Equal("OnDisable Function", Debug.logs.Last());
        Engine.Do(() => new GameObject("gameplay").AddComponent<Gameplay>().OnFinishedTest("abc", 7, new GameObject("hello")));
        Assert.Equal(new[] { "abc and 7", "hello" }, Debug.logs.Skip(Debug.logs.Count - 2));

        // The persistent one keeps the first copy across a load and destroys later ones; the lazy
        // one creates a hidden holder once the found one is gone.
        SceneManager.Register("Next", 1, () => new GameObject("sound 2").AddComponent<_SoundManager>());
        SceneManager.LoadScene(1);
        Engine.Step();
        Assert.Null(GameObject.Find("sound 2"));
        Assert.Same(sound, _SoundManager.Instance);
        // Unity's overloaded == treats a destroyed object as null, so this shows the load
        // destroyed the found ParticleManager and kept the sound manager.
        Assert.True(sound != null && particles == null);
        // Reading Instance after that destruction is expected to create a new holder with
        // HideAndDontSave.
        Assert.Equal(HideFlags.HideAndDontSave, ParticleManager.Instance.gameObject.hideFlags);
    }
}
