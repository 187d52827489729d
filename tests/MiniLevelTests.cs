/*
 * Plays the smaller levels and mini-games through their components. M6 runs the scar surgery from
 * iodine to the report, and M7 runs nose cut removal and the lips and hair-sampling hits. M8
 * covers the item-to-box game, the item-to-slot game and the goalkeeper. M9 covers the customer
 * activity screen with its timer and second chance, and M10 the cheque, salary notes, money
 * collection, card reader and activity picker. The helpers build tray tools, boxed colliders and
 * text fields, and objects are placed so their 2D colliders overlap before a step.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniLevelTests : EngineTest
{
    static GameObject Txt(string name) { var go = new GameObject(name); go.AddComponent<Text>(); return go; }
    static Text T(GameObject go) { return go.GetComponent<Text>(); }
    /// <summary>
    /// Sets each named public field of c by reflection to a new Text object named after it. A wrong
    /// name makes GetField return null, and the call then throws.
    /// </summary>
    static void Texts(object c, params string[] fields) { foreach (var f in fields) c.GetType().GetField(f).SetValue(c, Txt(f)); }
    /// <summary>
    /// The index picks among repeated components, as with the injection's fifth TweenPosition.
    /// </summary>
    static bool On<C>(GameObject go, int i = 0) where C : Behaviour { return go.GetComponents<C>()[i].enabled; }

    /// <summary>A tray tool: drag (with its collider), controller and three disabled tweens of each kind.</summary>
    static GameObject Tool(GameObject go)
    {
        go.AddComponent<UIDragObject>();
        go.AddComponent<ToolController>();
        // Each round adds one tween of each kind, so GetComponents<TweenPosition>() returns
        // indices 0 to 2, which the tests wire by index.
        for (int i = 0; i < 3; i++) { Make.Tween<TweenPosition>(go); Make.Tween<TweenRotation>(go); Make.Tween<TweenScale>(go); }
        return go;
    }

    /// <summary>
    /// A named 2D collider at (x, 0, 0). Its default size is one unit, so boxes 0.2 or 0.3 apart
    /// overlap; that is how contacts are set up here.
    /// </summary>
    static GameObject Box(string name, float x)
    {
        var box = new GameObject(name);
        box.transform.position = new Vector3(x, 0, 0);
        box.AddComponent<BoxCollider2D>();
        return box;
    }

    [Fact]
    public void M6()
    {
        var s = Make.With<ScarSurgery>();
        // Seven scars, all faded to alpha 0 by the report.
        s.scarOnFace = Enumerable.Range(0, 7).Select(i => Make.Panel("scar" + i)).ToArray();
        var tray = new Vector3(50, 50, 0);
        // Every tool rests at (50, 50, 0), and each position tween returns there unless it is
        // rewired below.
        foreach (var t in new[] { s.iodine, s.scissor, s.tube, s.plaster, s.injection, s.laserTool, s.machine })
        {
            Tool(t).transform.position = tray;
            foreach (var move in t.GetComponents<TweenPosition>()) move.to = tray;
        }
        // The spots and pointers take the tools; pimpleTwo takes the steps named One.
        float x = -9;
        foreach (var target in new[] { s.pimpleTwo, s.pimpleOne, s.injectionPointerOne, s.injectionPointerTwo, s.injectionPointerThree,
            s.laserPointer, s.machinePointerOne, s.machinePointerTwo, s.machinePointerThree })
        {
            // x += 3 from -9 puts the targets at -6, -3, 0 and onward, three units apart, so a
            // tool over one target overlaps no other.
            target.transform.position = new Vector3(x += 3, 0, 0);
            target.AddComponent<BoxCollider2D>();
            target.AddComponent<ScarSurgeryHit>().scarSurgery = s;
        }
        s.pimpleOne.SetActive(true);
        s.pimpleTwo.SetActive(true);
        foreach (var t in new[] { s.iodine, s.scissor })
            for (int i = 0; i < 2; i++) t.GetComponents<TweenPosition>()[i].to = (i == 0 ? s.pimpleTwo : s.pimpleOne).transform.position;
        Make.Tween<TweenPosition>(s.tray);
        Make.Tween<TweenScale>(s.iodineSpillOne, s.StartIodineOneSpill);
        Make.Tween<TweenScale>(s.iodineSpillOne);
        Make.Tween<TweenScale>(s.iodineSpillOne, s.IodineBackToTray);
        Make.Tween<TweenScale>(s.iodineSpillTwo, s.StartIodineTwoSpill);
        Make.Tween<TweenScale>(s.iodineSpillTwo);
        Make.Tween<TweenScale>(s.iodineSpillTwo, s.IodineBackToTray);
        Make.Tween<TweenScale>(s.imageOne);
        Make.Tween<TweenScale>(s.imageOne);
        Make.Tween<TweenScale>(new GameObject("spill")).transform.SetParent(s.tube.transform);
        new GameObject("laser").transform.SetParent(s.laserTool.transform);
        s.laserTool.AddComponent<Animator>();
        s.injection.AddComponent<SpriteAnimation>();
        var iodine = s.iodine.GetComponents<TweenPosition>();
        // These listeners tie the tween ends to the level. Iodine's three tweens go to
        // IodineOneSpill, IodineTwoSpill and ResetIodine, the scissor's first two go to its hit
        // handlers, and one tween each on the injection and the machine goes to their resets.
        iodine[0].onFinished.AddListener(s.IodineOneSpill);
        iodine[1].onFinished.AddListener(s.IodineTwoSpill);
        iodine[2].onFinished.AddListener(s.ResetIodine);
        s.scissor.GetComponents<TweenPosition>()[0].onFinished.AddListener(s.OnIodineOneHit);
        s.scissor.GetComponents<TweenPosition>()[1].onFinished.AddListener(s.OnIodineTwoHit);
        s.injection.GetComponents<TweenPosition>()[2].onFinished.AddListener(s.RestInjectionAll);
        s.machine.GetComponents<TweenPosition>()[1].onFinished.AddListener(s.MachineReset);
        s.iodine.SetActive(true);
        s.backButton.SetActive(true);
        // The level's state matches the initial state, so Escape pushes QuitPopUp over it.
        var gm = new GameObject("GM").AddComponent<Game_Manager>();
        gm.initialState = s.state = Game_Manager.GameState.ScarSurgeryScene;
        var quit = Make.Menu<QuitPopUp>(Game_Manager.GameState.QuitPopUp);
        new GameObject("MenuManager").AddComponent<MenuManager>();
        Engine.Step();
        // Starting the level stores currentLevel 3.
        Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));

        // Back during the level pauses under QuitPopUp; "no" resumes.
        Player.Escape();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Game_Manager.GameState.QuitPopUp, gm.Stack_Peek);
        Engine.Do(quit.OnNoButtonPress);
        Assert.Equal(1, Time.timeScale);

        // Iodine, scissor and cream on each spot in turn; a spot done with a tool takes it no more.
        foreach (var (tool, next) in new[] { (s.iodine, s.scissor), (s.scissor, s.tube), (s.tube, s.plaster) })
        {
            // Each tool finishes pimpleTwo and is dropped there again briefly to show that a done
            // spot refuses it (collider still on, no pointer hand). It then finishes pimpleOne,
            // which shows the next tool and hides this one.
            Player.Drop(tool, s.pimpleTwo, 10f);
            Player.Drop(tool, s.pimpleTwo, 0.1f);
            Assert.True(On<BoxCollider2D>(tool) && !s.pointerHandOne.activeSelf);
            Player.Drop(tool, s.pimpleOne, 12f);
            Assert.True(next.activeSelf && !tool.activeSelf);
        }
        // A short drop on pimpleTwo places plasterOne; pimpleOne then takes plasterTwo and shows
        // the injection.
        Player.Drop(s.plaster, s.pimpleTwo, 0.1f);
        Assert.True(s.plasterOne.activeSelf && !s.plasterTwo.activeSelf);
        Player.Drop(s.plaster, s.pimpleOne, 1.6f);
        Assert.True(s.plasterTwo.activeSelf && s.injection.activeSelf);

        // The injection on a spot that is not its own does nothing; each pointer takes it once.
        Player.Drop(s.injection, s.pimpleOne, 0.1f);
        Assert.True(On<BoxCollider2D>(s.injection) && !gm.isInjectionOne);
        foreach (var p in new[] { s.injectionPointerOne, s.injectionPointerTwo, s.injectionPointerThree })
            Player.Drop(s.injection, p, 4.2f);
        Engine.Run(1.6f);
        Player.Drop(s.laserTool, s.laserPointer, 8.2f);
        Assert.True(s.machine.activeSelf && !s.laserTool.activeSelf);
        foreach (var p in new[] { s.machinePointerOne, s.machinePointerTwo, s.machinePointerThree })
            Player.Drop(s.machine, p, 4.1f);
        Engine.Run(2.1f);
        Assert.True(s.report.activeSelf && !s.backButton.activeSelf);
        Assert.All(s.scarOnFace, g => Assert.Equal(0f, g.GetComponent<Image>().canvasAlpha));
        Engine.Do(s.OnNextButtonPress);
        Assert.Equal(1, PlayerPrefs.GetInt("levelFour"));

        // Back with the report up: no pause, no pop-up.
        Engine.Do(s.LevelBack);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Game_Manager.GameState.ScarSurgeryScene, gm.Stack_Peek);
    }

    /// <summary>
    /// Moves the tool onto the target and back again, one step each; M7's cuts count these passes.
    /// </summary>
    static void Pass(GameObject tool, GameObject target)
    {
        Vector3 away = tool.transform.position;
        tool.transform.position = target.transform.position;
        Engine.Step();
        tool.transform.position = away;
        Engine.Step();
    }

    [Fact]
    public void M7()
    {
        var gm = new GameObject("GM").AddComponent<Game_Manager>();
        new GameObject("Sound").AddComponent<_SoundManager>();
        var nose = Make.With<NoseSurgery>();
        // The marker step writes its name into this child Text of Steps.
        Txt("step").transform.SetParent(nose.Steps.transform);
        Make.Tween<TweenPosition>(nose.Steps);
        Make.Tween<TweenPosition>(nose.tray);
        var scissor = Tool(new GameObject("4_ScissorForRemovingCuts"));
        scissor.transform.position = new Vector3(0, 10, 0);
        var bar = Make.Panel("bar").GetComponent<Image>();
        bar.fillAmount = 0;
        bar.transform.SetParent(Make.Panel("barFrame").transform);
        var cuts = new GameObject[6];
        // cuts[5] is the scissor, so cut 5's NextCut is the scissor itself.
        cuts[5] = scissor;
        // Cuts are built from 5 down to 1 so that each can point at the one after. Cut n sits at x
        // = 10n, and only cut 1 starts with its collider on.
        for (int i = 4; i >= 0; i--)
        {
            var cut = Make.With<RemovingCuts>((i + 1).ToString());
            cut.gameObject.AddComponent<Image>();
            cut.transform.position = new Vector3(10 * (i + 1), 0, 0);
            cut.gameObject.AddComponent<BoxCollider2D>().enabled = i == 0;
            cut.NextCut = cuts[i + 1];
            cut.ProgressBar = bar.gameObject;
            cuts[i] = cut.gameObject;
        }
        Engine.Step();

        // Five passes leave the first cut nearly clear; the sixth finishes it and opens the next.
        for (int i = 0; i < 5; i++) Pass(scissor, cuts[0]);
        Assert.Equal(0, gm.countcuts);
        Pass(scissor, cuts[0]);
        Assert.Equal(1, gm.countcuts);
        Assert.Equal(0.3f, bar.fillAmount, 3);
        Assert.True(cuts[0].GetComponent<RemovingCuts>().HandNext.activeSelf && !On<BoxCollider2D>(cuts[0]) && On<BoxCollider2D>(cuts[1]));

        // The cut named "5" raises CheckXray, which NoseSurgery turns into the marker step.
        for (int c = 1; c < 5; c++)
            for (int i = 0; i < 6; i++) Pass(scissor, cuts[c]);
        Assert.Equal(5, gm.countcuts);
        // One more step lets NoseSurgery act on CheckXray: it clears the flag, hides the bar frame
        // and scissor, shows the marker and writes Marker as the step.
        Engine.Step();
        Assert.False(bar.transform.parent.gameObject.activeSelf || gm.CheckXray || scissor.activeSelf);
        Assert.True(nose.marker.activeSelf);
        Assert.Equal("Marker", T(nose.Steps.transform.GetChild(0).gameObject).text);
        Engine.Run(1.6f);
        Assert.True(nose.pointedHand.activeSelf && On<TweenPosition>(nose.Steps));

        // The injection on a lower lip spot locks both and glides by its fifth tween; a hair
        // sample on the level slides and scales back.
        var lips = Box("lowerOneHit", 100);
        lips.AddComponent<LipsHit>().lipsPointer = Make.Panel("pointer");
        var injection = Tool(Box("2_Injection", 100.2f));
        for (int i = 0; i < 3; i++) Make.Tween<TweenPosition>(injection);
        Box("level", 200).AddComponent<HairSamplingHit>().pointerToMachine = Make.Panel("pointer");
        var sample = Tool(Box("3", 200.2f));
        Engine.Step();
        // Both hits disable the tool's collider, controller and drag; the lip hit also disables
        // its own collider.
        Assert.False(On<BoxCollider2D>(lips));
        foreach (var tool in new[] { injection, sample })
            Assert.False(On<BoxCollider2D>(tool) || On<ToolController>(tool) || On<UIDragObject>(tool));
        Assert.True(On<TweenPosition>(injection, 4) && On<TweenPosition>(sample) && On<TweenScale>(sample));
    }

    /// <summary>
    /// The item's position tween runs from and to its own spot, so it plays without moving. The
    /// dummy items and hearts get the tweens that the collisions play.
    /// </summary>
    static MiniGameCollision Item(string tag, float x)
    {
        var item = Make.With<MiniGameCollision>(tag);
        item.tag = tag;
        item.transform.position = new Vector3(x, 0, 0);
        item.gameObject.AddComponent<SpriteRenderer>();
        item.gameObject.AddComponent<UIDragObject>();
        var drop = Make.Tween<TweenPosition>(item.gameObject);
        drop.from = drop.to = item.transform.position;
        drop.PlayForward();
        foreach (var g in new[] { item.dummyItemOne, item.dummyItemTwo }) Make.Tween<TweenPosition>(g);
        foreach (var g in new[] { item.heartMinus, item.heartMinusDown }) Make.Tween<TweenScale>(g);
        return item;
    }

    [Fact]
    public void M8()
    {
        var gm = new GameObject("GM").AddComponent<Game_Manager>();
        var handler = Make.With<MiniGameHandler>();
        var scored = Item("itemOne", 0);
        var released = Item("itemOne", 20);
        var fallen = Item("itemTwo", 40);
        Engine.Step();
        Assert.Same(handler, MiniGameHandler._instance);

        // Game one: the matching box counts on its label; a release or the despawner costs a life.
        Engine.Do(scored.OnItemPress);
        Assert.False(On<TweenPosition>(scored.gameObject));
        // box2 is met first and does not count an itemOne; box1 does. The result is counterOne 1,
        // counterTwo 0, label 1, and the dummy item's tween playing.
        Box("box2", 0.3f);
        Engine.Step();
        Box("box1", 0.3f);
        Engine.Step();
        Assert.Equal(new[] { 1, 0 }, new[] { gm.counterOne, gm.counterTwo });
        Assert.Equal("1", scored.labelOne.text);
        Assert.True(scored.dummyItemOne.activeSelf && On<TweenPosition>(scored.dummyItemOne));
        // A release costs a life through heartMinus and the Despawner costs one through
        // heartMinusDown; the two losses leave lifeCounter at 2.
        Engine.Do(released.OnItemRelease);
        Assert.True(On<TweenScale>(released.heartMinus));
        Box("floor", 40.3f).tag = "Despawner";
        Engine.Step();
        Assert.True(On<TweenScale>(fallen.heartMinusDown));
        Assert.Equal(2, gm.lifeCounter);
        // All three items end inactive in SimplePool.pooled, in creation order.
        Assert.Equal(new[] { scored.gameObject, released.gameObject, fallen.gameObject }, SimplePool.pooled.Where(g => !g.activeSelf));

        // Game two: a matching item ticks its slot and comes back a second later.
        var row = new GameObject("row");
        // tweenFactor 1 puts the row tween at its end; once the tool comes back, the row tween is
        // enabled again.
        Make.Tween<TweenPosition>(row).tweenFactor = 1;
        var slot = Box("slot", 100);
        slot.transform.SetParent(row.transform);
        slot.AddComponent<ItemProperty>().itemName = "scissor";
        slot.AddComponent<MiniGameTwoHit>();
        Make.Panel("tick").transform.SetParent(slot.transform);
        var tool = Box("tool", 100.3f);
        tool.AddComponent<ItemProperty>().itemName = "scissor";
        tool.AddComponent<ToolController>();
        Make.Tween<TweenScale>(tool);
        // The tool overlaps a slot with the same itemName, so the tick shows and ishit is set. The
        // tool loses its collider and controller and gets them back after 1.02 s.
        Make.Tween<TweenPosition>(tool).to = new Vector3(90, 0, 0);
        Engine.Step();
        Assert.True(slot.transform.Find("tick").gameObject.activeSelf && slot.GetComponent<ItemProperty>().ishit);
        Assert.False(On<BoxCollider2D>(tool) || On<ToolController>(tool));
        Engine.Run(1.02f);
        Assert.True(On<BoxCollider2D>(tool) && On<ToolController>(tool) && On<TweenPosition>(row));

        // The keeper moves toward the last touch at 15 units a second.
        var cam = new GameObject("cam") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        var keeper = new GameObject("keeper").AddComponent<GoalKeeperMovement>();
        Input.touches.Add(new Touch { position = new Vector2(1000, 360) });
        Engine.Step();
        Engine.Run(0.2f);
        // At 15 units a second, 0.2 s covers 3 units; a second later the keeper has stopped at (5,
        // 0, 0).
        Assert.Equal(3f, keeper.transform.position.x, 3);
        Engine.Run(1f);
        Assert.Equal(new Vector3(5, 0, 0), keeper.transform.position);
    }

    [Fact]
    public void M9()
    {
        var m = Make.With<MainActivities>();
        Texts(m, "TimerText", "CoinsText", "CustomerText", "FailToEarnedCoins");
        var bar = m.TimeBarImage.GetComponent<Image>();
        bar.transform.SetParent(Make.Panel("barFrame").transform);
        Make.Panel("fill").transform.SetParent(bar.transform);
        Make.Tween<TweenScale>(bar.gameObject);
        PlayerPrefs.SetInt("Score", 40);
        Engine.Step();
        // Score 40 shows as the coins, and the customer count starts at 1.
        Assert.Equal("40 1", T(m.CoinsText).text + " " + T(m.CustomerText).text);

        // The first activity starts the clock and shows the time bar, hidden and full a second later;
        // pause stops the clock until the pause menu's "no".
        var pause = new GameObject("pause").AddComponent<PauseMenu>();
        Engine.Do(m.OnCustomerActivity);
        Assert.True(bar.gameObject.activeInHierarchy);
        Engine.Run(1.1f);
        Assert.False(bar.transform.parent.gameObject.activeSelf || bar.gameObject.activeSelf);
        Assert.Equal(1f, bar.fillAmount);
        Engine.Run(1f);
        Engine.Do(m.PauseButtonPressed);
        Engine.Run(2f);
        // Two paused seconds leave the timer at 00:1; one second after no, it reads 00:2.
        Assert.Equal("00:1", T(m.TimerText).text);
        Engine.Do(pause.No);
        Engine.Run(1f);
        Assert.Equal("00:2", T(m.TimerText).text);

        // The bar, emptied by its scene, offers the second chance once (refilled to 0.7), then fails.
        bar.fillAmount = 0;
        Engine.Step();
        Assert.True(m.RewardedPanel.activeSelf);
        Engine.Do(m.CompleteReward);
        Assert.True(bar.fillAmount == 0.7f && !m.RewardedPanel.activeSelf);
        // Panels[0], open at the second emptying, closes along with the reward panel, and the fail
        // window shows 0 coins earned.
        m.Panels[0].SetActive(true);
        bar.fillAmount = 0;
        Engine.Step();
        Assert.False(m.RewardedPanel.activeSelf || m.Panels[0].activeSelf);
        Assert.True(m.LevelFailedWindow.activeSelf);
        Assert.Equal("Earned Coins 0", T(m.FailToEarnedCoins).text);

        // The stamp marks the slip paid after 2 s; notes and coins count by tag and go.
        var stamp = new GameObject("stamp");
        stamp.AddComponent<Button>();
        stamp.AddComponent<SpriteAnimation>();
        Make.Tween<TweenPosition>(stamp);
        m.Slip.AddComponent<Button>().enabled = false;
        Engine.Do(() => m.ResetStamp(stamp));
        Engine.Run(2.1f);
        Assert.True(m.slipPaidImage.activeSelf && On<Button>(m.Slip) && !On<Button>(stamp));
        Engine.Run(0.6f);
        Assert.True(m.SlipIndication.activeSelf);
        // The tags count 50 + 2 + 1 = 53 and Untagged adds nothing; afterwards Coin1 can no longer
        // be found.
        foreach (var tag in new[] { "50", "Coin2", "Coin1", "Untagged" })
            Engine.Do(() => m.GiveSalaryCashToCustomer(new GameObject(tag) { tag = tag }));
        Engine.Step();
        Assert.Equal("Count Salary :53", Debug.logs.Last(l => l.StartsWith("Count Salary")));
        Assert.Null(GameObject.Find("Coin1"));
    }

    [Fact]
    public void M10()
    {
        // Cheque: the active customer's name and salary, the name typed key by key, then the options.
        var customers = new GameObject("customers");
        for (int i = 0; i < 5; i++)
        {
            var c = Make.Panel("customer" + i).AddComponent<CustomerProperties>();
            c.Name = "Bo" + i;
            c.transform.SetParent(customers.transform);
        }
        // Only customer 2 is active, so its name Bo2 goes on the cheque.
        customers.transform.GetChild(2).gameObject.SetActive(true);
        var cheque = Make.With<ScholarShip>();
        cheque.Customers = customers;
        Texts(cheque, "NameOnCheque", "AmountOnCheque", "AccountNo", "NameForCheque");
        var loading = cheque.LoadingImageForCheque.GetComponent<Image>();
        loading.fillAmount = 0;
        Engine.Step();
        Assert.Equal("Bo2", T(cheque.NameOnCheque).text);
        int salary = int.Parse(T(cheque.AmountOnCheque).text);
        // The salary is random: a multiple of 5 from 400 to 795.
        Assert.True(salary >= 400 && salary <= 795 && salary % 5 == 0, salary + "");
        // The x key is dropped, so B, o, 2 spell Bo2. 2.6 s later the options show, with the
        // loading image back at 0.
        foreach (var key in new[] { "B", "x", "o", "2" })
            Engine.Do(() => cheque.InputFromKeyBoard(new GameObject(key)));
        Assert.Equal("Bo2", T(cheque.NameForCheque).text);
        Engine.Run(2.6f);
        Assert.True(cheque.OptionWindow.activeSelf && loading.fillAmount == 0);

        // SetMoney: 788 is 15 fifties and one of each smaller note, then the money hand.
        var money = Make.With<SetMoney>();
        var notes = new[] { money.fifty, money.twnty, money.ten, money.five, money.two, money.one };
        // Each note gets its own stack parent, and childCount minus the note itself counts the
        // copies laid out: 788 = 15 × 50 + 20 + 10 + 5 + 2 + 1.
        foreach (var n in notes) n.transform.SetParent(new GameObject("stack " + n.name).transform);
        Engine.Step();
        Engine.Do(() => money.GenerateSalary(788));
        Engine.Run(1.1f);
        Assert.Equal(new[] { 15, 1, 1, 1, 1, 1 }, notes.Select(n => n.transform.parent.childCount - 1));
        Assert.True(money.MoneyHand.activeSelf);

        // CollectMonez sums notes and coins by tag and removes each; CardDetact starts the machine.
        var till = Box("till", 300).AddComponent<CollectMonez>();
        // The till's private count reaches 50 + 20 + 5 + 1 = 76. Coin5 and even Untagged can no
        // longer be found afterwards, though Untagged adds nothing.
        foreach (var tag in new[] { "50", "20", "Coin5", "Coin1", "Untagged" })
            Box(tag, 300.2f).tag = tag;
        var reader = Box("reader", 400).AddComponent<CardDetact>();
        reader.CardForMachine = Make.Panel("machine");
        Make.Tween<TweenScale>(reader.CardForMachine);
        reader.Hand = new GameObject("hand");
        var card = Box("Card", 400.2f).AddComponent<Image>();
        Engine.Step();
        Engine.Step();
        Assert.Equal(76, typeof(CollectMonez).GetField("count", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(till));
        Assert.Null(GameObject.Find("Coin5") ?? GameObject.Find("Untagged"));
        Assert.True(reader.CardForMachine.activeSelf && On<TweenScale>(reader.CardForMachine));
        // The card on the reader shows the machine card with its scale tween and hides both the
        // hand and the card image.
        Assert.False(reader.Hand.activeSelf || card.enabled);

        // A pressed activity turns opaque.
        var pick = Make.With<ActivitySellection>();
        var activity = new GameObject("activity").AddComponent<Image>();
        activity.color = new Color(0.2f, 0.4f, 0.6f, 0.3f);
        Engine.Step();
        // ClickOnActivityButton keeps the pressed image's colour and sets its alpha to 1.
        Engine.Do(() => pick.ClickOnActivityButton(activity.gameObject));
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 1f), activity.color);
    }
}
