/*
 * Runs the nose, foot and hand surgery scenes (build indexes 5, 7, 8) on one shared rig.
 * BuildSurgery creates a NoseSurgery, a NoseSurgeryZoom and a QuitPopUp, and hands the NoseSurgery
 * to the scene's handler. Surgery then drags each tool onto noseHit or boneHit in order, and H11
 * runs that path in all three scenes and checks how each one ends. H12 builds its own hand scene
 * to test the vein step and the bandage wrapping.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SurgeryTests : EngineTest
{
    Game_Manager gm;
    NoseSurgery nose;
    NoseSurgeryZoom zoom;
    QuitPopUp quit;
    GameObject noseHit, boneHit, handBandage;

    /// <summary>A tool as the scenes hold it: draggable, a rotation, its moves in order with the handlers on their ends.</summary>
    static GameObject Tool(GameObject go, string name, params Action[] moveEnds)
    {
        // Adds one TweenRotation, then one TweenPosition for each entry of moveEnds, in order. A
        // null entry still adds a move and passes null as its end.
        go.name = name;
        go.AddComponent<ToolController>();
        go.AddComponent<UIDragObject>();
        Make.Tween<TweenRotation>(go);
        go.AddComponent<SpriteAnimation>().enabled = false;
        foreach (var end in moveEnds) Make.Tween<TweenPosition>(go, end);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = Make.Panel(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>The surgery scenes (5 nose, 7 foot, 8 hand): their handler shows NoseSurgery.</summary>
    void BuildSurgery(int index)
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        gm = new GameObject("GameManager").AddComponent<Game_Manager>();
        gm.initialState = Game_Manager.GameState.NoseSurgery;
        nose = Make.With<NoseSurgery>();
        nose.state = Game_Manager.GameState.NoseSurgery;
        nose.gameObject.SetActive(false);
        // The same NoseSurgery object goes to the field of the handler that fits the index, and it
        // starts inactive.
        var handler = new GameObject("Handler");
        if (index == 5) handler.AddComponent<NoseHandler>().noseSurgery = nose.gameObject;
        if (index == 7) handler.AddComponent<FootHandler>().footSurgery = nose.gameObject;
        if (index == 8) handler.AddComponent<HandHandler>().handSurgery = nose.gameObject;

        noseHit = nose.noseHit;
        noseHit.SetActive(true);
        // noseHit and boneHit sit apart, at (50, 50) and (-50, -50), each with a 2D collider, as
        // the targets for Drop.
        noseHit.transform.position = new Vector3(50, 50, 0);
        noseHit.AddComponent<BoxCollider2D>();
        noseHit.AddComponent<OxygenMaskHit>().pointedHand = nose.pointedHand;
        nose.tray.SetActive(true);
        Make.Tween<TweenPosition>(nose.tray);
        Make.Tween<TweenPosition>(nose.Steps);
        Child(nose.Steps, "StepText").AddComponent<Text>();
        Make.Tween<TweenPosition>(nose.BandageBar);
        Tool(nose.oxygenMask, "1_OxygenMask", nose.OxygenMaskPlay).SetActive(true);
        Tool(nose.marker, "2_Marker", nose.MarkerAndTrayReturn, nose.PlayMarkerEffect, null);
        Make.Tween<TweenScale>(nose.markerDots);
        Tool(nose.iodine, "3_Iodine", () => { nose.IodineTextureChange(); nose.IodineOnFace(); }, null);
        for (int i = 0; i < 3; i++) Make.Tween<TweenScale>(nose.iodineSpill);
        Tool(nose.scissor, "4_Scissor", nose.FadeIodineOnNose, nose.TrayBackAgain);
        Tool(nose.injection, "5_Injection", null, nose.TrayReturnWithInjection);
        Tool(nose.cutter, "6_Cutter", nose.cutterBackToTrayCheck, nose.ToolCutterAndNoseCutEffect, null);
        Make.Tween<TweenScale>(nose.cut);
        Tool(nose.clipperOne, "7_ClipperOne", nose.checkCliperOneAndTwo, nose.TrayBackWithClipper);
        Tool(nose.clipperTwo, "8_ClipperTwo", nose.checkCliperOneAndTwo, null);
        Make.Tween<TweenScale>(nose.clipperOne);
        Make.Tween<TweenScale>(nose.clipperTwo);
        Tool(nose.stitchesTool, "9_Stitches", nose.StitchesToolStitches, null, nose.TrayBackStitches);
        // This object is created only by name; the test keeps no reference to it.
        new GameObject("4_ScissorForRemovingCuts");

        zoom = Make.With<NoseSurgeryZoom>();
        zoom.state = Game_Manager.GameState.NoseSurgeryZoom;
        zoom.gameObject.SetActive(false);
        Make.Tween<TweenPosition>(zoom.tray);
        // The foot scene gets footSurgeryZoom with three tray slots and a bone with three
        // rotations, the last ending in BoneTweenEnd. The other scenes get TrayOn and an active
        // bone cutter instead.
        if (index == 7)
        {
            var foot = zoom.gameObject.AddComponent<footSurgeryZoom>();
            foot.tray = zoom.tray;
            foot.bonePlate = Make.Panel("bonePlate");
            for (int i = 0; i < 3; i++) Child(zoom.tray, "slot" + i);
            zoom.bone.SetActive(true);
            Make.Tween<TweenRotation>(zoom.bone);
            Make.Tween<TweenRotation>(zoom.bone);
            Make.Tween<TweenRotation>(zoom.bone, zoom.BoneTweenEnd);
        }
        else
        {
            zoom.gameObject.AddComponent<TrayOn>().tray = zoom.tray;
            Tool(zoom.boneCutter, "1_BoneCutter", zoom.boneAppear, zoom.TrayBack, null).SetActive(true);
            Child(zoom.boneCutter, "guts");
        }
        Tool(zoom.gluGun, "2_GluGun", zoom.GlueAppear, zoom.TrayBackWithGluGun).AddComponent<Animator>();
        Child(zoom.gluGun, "glue");
        // The cast makes moveEnds a one-element array holding null rather than a null array, so
        // the bone platter still gets one move.
        Tool(zoom.bonePlatter, "3_BonePlatter", (Action)null);
        boneHit = new GameObject("clipper");
        boneHit.transform.position = new Vector3(-50, -50, 0);
        boneHit.AddComponent<BoxCollider2D>();
        boneHit.AddComponent<NoseDrillingHit>().pointerHand = zoom.pointerHand;

        quit = Make.With<QuitPopUp>();
        quit.state = Game_Manager.GameState.QuitPopUp;
        quit.gameObject.SetActive(false);
        // Only the hand scene gets the bandage object that Surgery(8) expects to be shown at the
        // end.
        if (index == 8)
        {
            handBandage = Make.Panel("handBandage");
            new GameObject("HandWrapping").AddComponent<HandWrapping>().handBandage = handBandage;
        }
    }

    /// <summary>
    /// Fails with the tool's name when that tool is not out, so a broken step shows up at the tool
    /// that was never brought out.
    /// </summary>
    static void Drop(GameObject tool, GameObject on, float seconds)
    {
        Assert.True(tool.activeInHierarchy, tool.name + " is not out");
        Player.Drop(tool, on, seconds);
    }

    /// <summary>From the oxygen mask to the stitches going back to the tray.</summary>
    void Surgery(int index)
    {
        // Each number is the run time given to that drop, and the next Drop then requires its own
        // tool to be out.
        Drop(nose.oxygenMask, noseHit, 3);
        Assert.True(nose.HandOne.activeSelf);
        gm.CheckXray = true; // what the last cut raises (M7)
        Engine.Run(0.1f);
        Drop(nose.marker, noseHit, 8);
        Drop(nose.iodine, noseHit, 8);
        Drop(nose.scissor, noseHit, 8);
        Drop(nose.injection, noseHit, 6);
        Drop(nose.cutter, noseHit, 7);
        Drop(nose.clipperOne, noseHit, 1.5f);
        Drop(nose.clipperTwo, noseHit, 3);
        // The second clipper opens the zoom view. One step later the foot scene shows no tray and
        // takes three bone clicks plus four seconds, while the other scenes show the tray and take
        // the bone cutter.
        Assert.True(zoom.gameObject.activeSelf);
        Engine.Step();
        if (index == 7)
        {
            Assert.False(zoom.tray.activeSelf);
            for (int i = 0; i < 3; i++) Engine.Do(zoom.OnBoneClick);
            Engine.Run(4);
        }
        else
        {
            Assert.True(zoom.tray.activeSelf);
            Drop(zoom.boneCutter, boneHit, 10);
        }
        Drop(zoom.gluGun, boneHit, 11);
        // The hand scene skips the bone platter. In every scene the zoom view then closes and
        // noseHit's collider is enabled again.
        if (index != 8) Drop(zoom.bonePlatter, boneHit, 3);
        Assert.False(zoom.gameObject.activeSelf);
        Assert.True(noseHit.GetComponent<BoxCollider2D>().enabled);
        Engine.Run(5);
        Drop(nose.stitchesTool, noseHit, 7);
        // The stitches image must end full, with a fill amount of 1.
        Assert.Equal(1f, nose.stitches.GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void H11()
    {
        // Patient 2 is selected, for which the nose scene must show age 25.
        PlayerPrefs.SetInt("SelectedPatient", 2);
        SceneManager.Register("GamePlayNose", 5, () => BuildSurgery(5));
        SceneManager.Register("GamePlayFoot", 7, () => BuildSurgery(7));
        SceneManager.Register("GamePlayHand", 8, () => BuildSurgery(8));
        SceneManager.Register("GamePlayMedia", 9, () => { });

        SceneManager.LoadScene(5);
        Engine.Run(0.04f);
        Assert.Equal("25", nose.age.text);
        // Escape opens the quit popup and pauses with time scale 0, and No closes it. With the
        // report open, LevelBack must not open the popup and must leave time scale at 1.
        Player.Escape();
        Assert.True(quit.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Engine.Do(quit.OnNoButtonPress);
        Assert.False(quit.gameObject.activeSelf);
        nose.report.SetActive(true);
        Engine.Do(nose.LevelBack);
        Assert.False(quit.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        nose.report.SetActive(false);
        // The nose path ends in the media scene, index 9, 0.6 s after the stitches. The foot path
        // ends with the bandage bar tween running 2.1 s later, and the hand path with the hand
        // bandage shown at once.
        Surgery(5);
        Engine.Run(0.6f);
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);

        SceneManager.LoadScene(7);
        Engine.Run(0.04f);
        Surgery(7);
        Engine.Run(2.1f);
        Assert.True(nose.BandageBar.GetComponent<TweenPosition>().enabled);

        SceneManager.LoadScene(8);
        Engine.Run(0.04f);
        Surgery(8);
        Assert.True(handBandage.activeSelf);
    }
    [Fact]
    public void H12()
    {
        bandagWrap roller = null;
        vien vein = null;
        GameObject mid = null;
        var wraps = new Image[4];
        SceneManager.Register("GamePlayMedia", 9, () => { });
        // This hand scene holds only a bandage roller, four empty wraps tagged wrap at x 10 to 40,
        // and a vein. The vein's tween runs from the Mid collider at y -20 to the High collider at
        // y -30.
        SceneManager.Register("GamePlayHand", 8, () =>
        {
            roller = Make.With<bandagWrap>();
            roller.gameObject.AddComponent<BoxCollider2D>();
            roller.hand[0].SetActive(true);
            for (int i = 0; i < 4; i++)
            {
                var go = new GameObject("wrap" + i) { tag = "wrap" };
                go.transform.position = new Vector3(10 * (i + 1), 0, 0);
                go.AddComponent<BoxCollider2D>();
                (wraps[i] = go.AddComponent<Image>()).fillAmount = 0;
            }
            vein = Make.With<vien>();
            vein.transform.position = new Vector3(0, -10, 0);
            vein.gameObject.AddComponent<BoxCollider2D>();
            var tween = Make.Tween<TweenPosition>(vein.gameObject);
            tween.from = new Vector3(0, -20, 0);
            tween.to = new Vector3(0, -30, 0);
            mid = new GameObject("Mid") { tag = "MidCollider" };
            mid.transform.position = tween.from;
            mid.AddComponent<BoxCollider2D>();
            var high = new GameObject("High") { tag = "VienHigh" };
            high.transform.position = tween.to;
            high.AddComponent<BoxCollider2D>();
        });
        SceneManager.LoadScene(8);
        Engine.Step();

        // Putting the vein on Mid must deactivate Mid and start the tween, and 1.1 s later the
        // vein's tray must be shown.
        vein.transform.position = mid.transform.position;
        Engine.Step();
        Assert.False(mid.activeSelf);
        Assert.True(vein.GetComponent<TweenPosition>().enabled);
        Engine.Run(1.1f);
        Assert.True(vein.tray.activeSelf);

        // Placing the roller on wrap i fills it: wrap 0 reaches 0.2 after 0.1 s, and each checked
        // wrap is full after 0.4 s, with hand i hidden and hand i+1 shown. The last wrap breaks
        // before those checks, and finishing it loads scene 9.
        for (int i = 0; i < 4; i++)
        {
            roller.transform.position = wraps[i].transform.position;
            Engine.Run(0.1f);
            if (i == 0) Assert.Equal(0.2f, wraps[0].fillAmount, 3);
            Engine.Run(0.3f);
            if (i == 3) break;
            Assert.Equal(1f, wraps[i].fillAmount);
            Assert.False(roller.hand[i].activeSelf);
            Assert.True(roller.hand[i + 1].activeSelf);
        }
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
    }
}
