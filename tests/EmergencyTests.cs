/*
 * Runs the emergency-room gameplay through three tests. The first covers patient display, guides,
 * hands, booster purchase and failure. The second plays all six tool stages by dropping tools onto
 * targets. The third runs the oxygen mask and X-ray sequence for four patients, each ending in its
 * surgery scene. BuildHandler stores the GameHandler in gh, which the assertion helpers Done and
 * Finished read, so it must run first. Targets and Tool place objects at fixed points so
 * Player.Drop can put a tool exactly on a target. Time is then advanced with Engine.Run, and bars,
 * hands and panels are checked.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EmergencyTests : EngineTest
{
    /// <summary>
    /// BuildHandler sets this field; Done and Finished fail with a null reference if it has not
    /// run.
    /// </summary>
    GameHandler gh;

    /// <summary>
    /// Builds the shared scene: a sound manager, a GameHandler with fields filled by Make.With,
    /// `hands` hand panels in place of the default six, and a disabled TweenPosition on each guide
    /// so a guide click has a tween to enable.
    /// </summary>
    GameHandler BuildHandler(int hands)
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        gh = Make.With<GameHandler>();
        // H9 and H10 pass 7 because they use hand index 6, one past the six panels Make.With would
        // supply.
        gh.handHolder = Enumerable.Range(0, hands).Select(i => Make.Panel("hand" + i)).ToArray();
        foreach (var g in gh.guideHolder) Make.Tween<TweenPosition>(g);
        return gh;
    }

    [Fact]
    public void H8()
    {
        // CharacterIndex 2 selects the third patient, so the character 3 and 4 group and character
        // 3 are expected on, and every other character is expected off.
        PlayerPrefs.SetInt("CharacterIndex", 2);
        BuildHandler(6);
        new GameObject("Videos").AddComponent<RewardedVideoManger>();
        var em = Make.With<Emergency>();
        Engine.Step();
        Engine.Step();
        Assert.Contains("Background track 1", Debug.logs);
        Assert.True(em.character3And4Objects.activeSelf && em.character3.activeSelf);
        Assert.False(em.character1And2Objects.activeSelf || em.character4.activeSelf || em.character1.activeSelf);

        // Clicking guide 2 is expected to show only that guide and enable its tween.
        Engine.Do(() => gh.guideHolderClick(2));
        Assert.Equal(new[] { false, false, true, false, false, false }, gh.guideHolder.Select(g => g.activeSelf));
        Assert.True(gh.guideHolder[2].GetComponent<TweenPosition>().enabled);

        Engine.Do(() => gh.handHolderShow(4));
        Assert.True(gh.handHolder[4].activeSelf);
        Engine.Do(() => gh.handHolderShow(1));
        Engine.Do(() => gh.handHolderShow(4));
        Assert.False(gh.handHolder[4].activeSelf || gh.handHolder[1].activeSelf);

        // The booster opens the watch-video panel. With a video available, watchVideo then lowers
        // only the shampoo alpha to 0.5, stores EmergencyBooster = 1 and hides the booster button,
        // which is shown first so its hiding is visible.
        Engine.Do(em.booster);
        Assert.True(em.watchVideoPanel.activeSelf);
        em.boosterButton.SetActive(true);
        Engine.Do(em.watchVideo);
        var sm = _SoundManager.Instance;
        Assert.Equal(new[] { 0.5f, 1f, 1f, 1f }, new[] { sm.shampooAlpha, sm.sprayAlpha, sm.iceAlpha, sm.sandAlpha });
        Assert.Equal(1, PlayerPrefs.GetInt("EmergencyBooster"));
        Assert.False(em.boosterButton.activeSelf);

        Engine.Do(em.timesUp);
        Assert.True(em.levelFailPanel.activeSelf);
    }

    /// <summary>
    /// Sets every public static int or float field of the given types to 0. ChangeType makes the
    /// boxed 0 match the field's type, because reflection will not store a boxed int in a float
    /// field.
    /// </summary>
    static void ZeroStatics(params System.Type[] types)
    {
        foreach (var f in types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public)))
            if (f.FieldType == typeof(int) || f.FieldType == typeof(float)) f.SetValue(null, System.Convert.ChangeType(0, f.FieldType));
    }

    /// <summary>Targets along a row, each with its "done" child; only the first can be hit.</summary>
    static GameObject[] Targets(float y, params string[] tags)
    {
        // Target i sits at x = 3i + 3 (3, 6, 9, …) on its row, and rows differ in y, so no two
        // objects share a position. Only target 0 starts with its collider on; Done expects each
        // finished target to switch on the next one.
        return tags.Select((tag, i) =>
        {
            var t = new GameObject(tag + i) { tag = tag };
            t.AddComponent<Image>();
            t.AddComponent<BoxCollider2D>().enabled = i == 0;
            t.transform.position = new Vector3(3 * i + 3, y, 0);
            new GameObject("done").transform.SetParent(t.transform);
            // The "done" child starts hidden; for targets not tagged Thron, Done expects it shown
            // once that target is finished.
            t.transform.GetChild(0).gameObject.SetActive(false);
            return t;
        }).ToArray();
    }

    /// <summary>
    /// Places a tool at x = -20 on its row with `tweens` disabled TweenPositions, each heading to x
    /// = -50, the x that Finished expects once the stage ends.
    /// </summary>
    static GameObject Tool<T>(string name, float y, int tweens = 1) where T : Component
    {
        var go = new GameObject(name);
        go.AddComponent<Image>();
        go.AddComponent<BoxCollider2D>();
        go.transform.position = new Vector3(-20, y, 0);
        for (int i = 0; i < tweens; i++) Make.Tween<TweenPosition>(go).to = new Vector3(-50, y, 0);
        go.AddComponent<T>();
        return go;
    }

    /// <summary>Target k of n is done (a thorn plucked, else its mark shown): bar at k/n, hand k-1
    /// gone, hand and collider k on.</summary>
    void Done(int bar, int k, int n, GameObject[] hands, GameObject[] targets)
    {
        // Compares the bar to 4 decimal places: for example k = 2 of n = 5 expects 0.4.
        Assert.Equal((float)k / n, gh.statusBars[bar].GetComponent<Image>().fillAmount, 4);
        Assert.True(targets[k - 1].tag == "Thron" ? !targets[k - 1].activeSelf : targets[k - 1].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(hands[k - 1].activeSelf);
        // The last target has no successor, so the next hand and collider are checked only while k
        // < n.
        if (k < n) Assert.True(hands[k].activeSelf && targets[k].GetComponent<BoxCollider2D>().enabled);
    }

    void Finished(GameObject tool, int count)
    {
        // toolCounter equals the number of stages completed. After 1.1 s the tool's first
        // TweenPosition, found on the tool itself or else on a parent, must have carried it to x =
        // -50. The danger panel is expected only after the sixth stage.
        Assert.Equal(count, GameHandler.toolCounter);
        Engine.Run(1.1f);
        Assert.Equal(-50, tool.GetComponentInParent<TweenPosition>().transform.position.x);
        Assert.Equal(count == 6, gh.danger.activeSelf);
    }

    [Fact]
    public void H9()
    {
        // These static counters are zeroed so toolCounter and per-tool progress start from 0.
        ZeroStatics(typeof(GameHandler), typeof(HandsHolder), typeof(plucker), typeof(ShampooBrush), typeof(bandage),
            typeof(spray), typeof(iceBag), typeof(sandBag));
        BuildHandler(7);
        foreach (var f in new[] { gh.faceExpression, gh.faceExpression2, gh.faceExpression3, gh.faceExpression4 })
            f.AddComponent<SpriteAnimation>();
        // The bars and guides start visible so the final assertion can show that the run hides
        // every one of them.
        foreach (var g in gh.statusBarsParents.Concat(gh.guideHolder)) g.SetActive(true);
        var hh = Make.With<HandsHolder>();

        var thorns = hh.PluckerThrons = Targets(20, "Thron", "Thron", "Thron", "Thron", "Thron");
        var pl = Tool<plucker>("plucker", 20);
        pl.GetComponent<plucker>().throns = thorns;
        var tray = pl.GetComponent<plucker>().trayCollector = new GameObject("tray") { tag = "TrayCollector" };
        tray.AddComponent<BoxCollider2D>();
        // Chained assignment puts the tray's position, tween start and tween end at one point, so
        // playing its tween never moves it.
        Make.Tween<TweenPosition>(tray).from = tray.GetComponent<TweenPosition>().to = tray.transform.position = new Vector3(-10, 20, 0);
        new GameObject("thorn").transform.SetParent(tray.transform);

        var blood = hh.ScissorThrons = Targets(30, "Blood", "Blood", "Blood", "Blood");
        var brush = Tool<ShampooBrush>("brush", 30);
        new GameObject("foam").AddComponent<Image>().transform.SetParent(brush.transform);
        var cuts = hh.BandageThrons = Targets(40, "Bandage", "Bandage", "Bandage", "Bandage");
        var band = Tool<bandage>("bandage", 40);
        var spots = hh.SprayThrons = Targets(50, "spray", "spray", "spray");
        // The spray gets no tween of its own; its holder's tween to x = -50 is what Finished finds
        // through GetComponentInParent.
        var sp = Tool<spray>("spray", 50, 0);
        sp.transform.SetParent(new GameObject("sprayHolder").transform);
        Make.Tween<TweenPosition>(sp.transform.parent.gameObject).to = new Vector3(-50, 0, 0);
        var ice = hh.IceThrons = Targets(60, "ice", "ice1");
        var bag = Tool<iceBag>("iceBag", 60, 5);
        var sand = hh.SandThrons = Targets(70, "SandBag", "SandBag1");
        var sb = Tool<sandBag>("sandBag", 70, 5);
        // For the ice bag and sand bag, tweens 1 and 2 are pinned onto targets 0 and 1, so playing
        // them moves the tool onto those targets. Tween 0 keeps the return to x = -50.
        foreach (var (tool, t) in new[] { (bag, ice), (sb, sand) })
        {
            tool.AddComponent<UIDragObject>();
            for (int i = 0; i < 2; i++)
            {
                var tw = tool.GetComponents<TweenPosition>()[i + 1];
                tw.from = tw.to = t[i].transform.position;
            }
        }
        Engine.Step();

        Engine.Do(hh.pluckerFirstHand);
        for (int k = 1; k <= 5; k++)
        {
            // Each thorn takes two drops, first onto the thorn and then into the tray, whose child
            // shows only after the second.
            Player.Drop(pl, thorns[k - 1], Engine.frameTime);
            Assert.False(tray.transform.GetChild(0).gameObject.activeSelf);
            Player.Drop(pl, tray, Engine.frameTime);
            Assert.True(tray.transform.GetChild(0).gameObject.activeSelf);
            Done(0, k, 5, hh.PluckerHands, thorns);
        }
        Finished(pl, 1);

        Engine.Do(hh.scissorFirstHand);
        for (int k = 1; k <= 4; k++)
        {
            // Each blood spot takes four brush touches, each followed by a drop on the tray,
            // before its alpha reaches 0; a 1.6 s wait separates spots.
            for (int touch = 0; touch < 4; touch++)
            {
                Player.Drop(brush, blood[k - 1], Engine.frameTime);
                Player.Drop(brush, tray, Engine.frameTime);
            }
            Assert.True(blood[k - 1].GetComponent<Image>().color.a <= 0);
            Done(1, k, 4, hh.ScissorHands, blood);
            Engine.Run(1.6f);
        }
        Finished(brush, 2);

        Engine.Do(hh.BandageFirstHand);
        for (int k = 1; k <= 4; k++)
        {
            Player.Drop(band, cuts[k - 1], Engine.frameTime);
            Done(2, k, 4, hh.BandageHands, cuts);
            Engine.Run(1.6f);
        }
        Finished(band, 3);

        // The cast gives the first tuple's method group a type, which the implicitly typed array
        // needs to infer its element type. Each stage's bar index is its stage number minus one.
        foreach (var (tool, t, bar, hands, first) in new[] {
            (sp, spots, 3, hh.SprayHands, (System.Action)hh.SprayFirstHand),
            (bag, ice, 4, hh.IceHands, hh.IceFirstHand),
            (sb, sand, 5, hh.SandHands, hh.SandFirstHand) })
        {
            Engine.Do(first);
            for (int k = 1; k <= t.Length; k++)
            {
                Player.Drop(tool, t[k - 1], Engine.frameTime);
                Engine.Run(2.1f);
                Done(bar, k, t.Length, hands, t);
            }
            Finished(tool, bar + 1);
        }
        // After the sixth stage, the oxygen mask and hand 6 are expected on, and every status bar
        // and guide is expected off.
        Assert.True(gh.oxygenMask.activeSelf && gh.handHolder[6].activeSelf);
        Assert.DoesNotContain(gh.statusBarsParents.Concat(gh.guideHolder), g => g.activeSelf);
    }

    [Fact]
    public void H10()
    {
        string[] surgery = { "GamePlayHead", "GamePlayNose", "GamePlayFoot", "GamePlayHand" };
        // Patient i is expected to end in the scene with build index buildIndex[i].
        int[] buildIndex = { 6, 5, 7, 8 };
        for (int i = 0; i < 4; i++) SceneManager.Register(surgery[i], buildIndex[i], () => { });
        Emergency em = null;
        OxygenMask mask = null;
        GameObject spot = null, machine = null;
        GameObject[] fractures = null;
        // The factory rebuilds the whole scene on each load and reassigns the captured locals, so
        // each loop pass sees fresh objects.
        SceneManager.Register("GamePlayReceptionAndEmergency", 4, () =>
        {
            BuildHandler(7);
            em = Make.With<Emergency>();
            mask = Make.With<OxygenMask>();
            mask.gameObject.AddComponent<UIDragObject>();
            mask.gameObject.AddComponent<Animator>().enabled = false;
            // The mask starts at x = -10, which is also its tween's start; after the oxygen
            // sequence it must be back there.
            Make.Tween<TweenPosition>(mask.gameObject).from = mask.transform.position = new Vector3(-10, 0, 0);
            spot = new GameObject("maskSpot") { tag = "OxygenMaskCollider" };
            spot.AddComponent<BoxCollider2D>().transform.position = new Vector3(10, 0, 0);
            // The danger panel and hand 6 start active, matching how H9 ends, so the mask drop can
            // be seen hiding them.
            gh.danger.SetActive(true);
            gh.handHolder[6].SetActive(true);
            gh.Xray.AddComponent<SpriteAnimation>();
            gh.skeleton = new Sprite();
            machine = gh.XrayMachine;
            machine.AddComponent<BoxCollider2D>().enabled = false;
            machine.AddComponent<XrayNoise>();
            machine.AddComponent<CollisionForRedDot>();
            // Fracture i sits at x = 3i on row y = 10 and carries the tag that only patient i's
            // red dot should respond to.
            fractures = new[] { "ArmSurgery", "ArmSurgery2", "ArmSurgery3", "ArmSurgery4" }.Select((tag, i) =>
            {
                var f = new GameObject(tag) { tag = tag };
                f.AddComponent<BoxCollider2D>().transform.position = new Vector3(3 * i, 10, 0);
                return f;
            }).ToArray();
        });

        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetInt("CharacterIndex", i);
            SceneManager.LoadScene(4);
            Engine.Step();
            // Only patient 0 goes through the mask. Oxygen ends after 5 s, the mask returns by 7.9
            // s, and the X-ray machine appears between 7.9 and 8.1 s.
            if (i == 0)
            {
                Player.Drop(mask.gameObject, spot, Engine.frameTime);
                Assert.True(gh.oxygen.activeSelf && mask.GetComponent<Animator>().enabled);
                Assert.False(gh.danger.activeSelf || gh.handHolder[6].activeSelf || mask.GetComponent<UIDragObject>().enabled);
                Engine.Run(5f);
                Assert.False(gh.oxygen.activeSelf || mask.GetComponent<Animator>().enabled);
                Engine.Run(2.9f);
                Assert.Equal(-10, mask.transform.position.x);
                Assert.False(machine.activeSelf);
                Engine.Run(0.2f);
            }
            else Engine.Do(() => machine.SetActive(true));
            Assert.True(machine.activeSelf);
            // The machine's collider is off at 1.4 s; by 1.6 s the skeleton sprite shows, the
            // animation has stopped and the collider is on.
            Engine.Run(1.4f);
            Assert.False(machine.GetComponent<BoxCollider2D>().enabled);
            Engine.Run(0.2f);
            Assert.Same(gh.skeleton, gh.Xray.GetComponent<Image>().sprite);
            Assert.False(gh.Xray.GetComponent<SpriteAnimation>().enabled);
            Assert.True(machine.GetComponent<BoxCollider2D>().enabled);

            var dot = new[] { gh.redDot, gh.redDot2, gh.redDot3, gh.redDot4 }[i];
            // Dropping on the next patient's fracture first, which wraps to fracture 0 for patient
            // 3, must show no red dot.
            Player.Drop(machine, fractures[(i + 1) % 4], Engine.frameTime);
            Assert.False(dot.activeSelf);
            Player.Drop(machine, fractures[i], Engine.frameTime);
            Assert.True(dot.activeSelf);
            Assert.False(machine.GetComponent<BoxCollider2D>().enabled);
            // Counting from the correct drop, the recommendation appears between 2.9 and 3.1 s,
            // and the operation theatre between 5.4 and 5.7 s. The interstitial and the scene
            // change follow by 10.2 s.
            Engine.Run(2.9f);
            Assert.False(em.recomendation.activeSelf);
            Engine.Run(0.2f);
            Assert.True(em.recomendation.activeSelf);
            Engine.Run(2.3f);
            Assert.False(mask.operationTheatre.activeSelf);
            Engine.Run(0.3f);
            Assert.True(mask.operationTheatre.activeSelf && mask.otBgExtra.activeSelf);
            Engine.Run(4.5f);
            // ConsoliAds.calls keeps growing across the loop, so the count reaches i + 1 on pass
            // i.
            Assert.Equal(i + 1, ConsoliAds.calls.Count(c => c == "ShowInterstitial(1)"));
            Assert.Equal(buildIndex[i], SceneManager.GetActiveScene().buildIndex);
        }
    }
}
