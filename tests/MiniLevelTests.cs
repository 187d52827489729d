using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniLevelTests : EngineTest
{
    static GameObject Txt(string name) { var go = new GameObject(name); go.AddComponent<Text>(); return go; }

    /// <summary>A tray tool: drag, collider, controller and three disabled tweens of each kind.</summary>
    static GameObject Tool(GameObject go)
    {
        go.AddComponent<UIDragObject>();
        go.AddComponent<ToolController>();
        for (int i = 0; i < 3; i++) { Make.Tween<TweenPosition>(go); Make.Tween<TweenRotation>(go); Make.Tween<TweenScale>(go); }
        return go;
    }

    static QuitPopUp Menus(Game_Manager.GameState first, BaseMenu screen)
    {
        var gm = new GameObject("GM").AddComponent<Game_Manager>();
        gm.initialState = first;
        screen.state = first;
        var quit = Make.With<QuitPopUp>();
        quit.state = Game_Manager.GameState.QuitPopUp;
        quit.gameObject.SetActive(false);
        new GameObject("MenuManager").AddComponent<MenuManager>();
        return quit;
    }

    [Fact]
    public void M6()
    {
        var s = Make.With<ScarSurgery>();
        s.scarOnFace = Enumerable.Range(0, 7).Select(i => Make.Panel("scar" + i)).ToArray();
        foreach (var t in new[] { s.iodine, s.scissor, s.tube, s.injection, s.laserTool, s.machine, s.iodineSpillOne, s.iodineSpillTwo, s.imageOne })
            Tool(t);
        Make.Tween<TweenPosition>(s.tray);
        s.pimpleOne.AddComponent<BoxCollider2D>();
        s.pimpleTwo.AddComponent<BoxCollider2D>();
        var spill = new GameObject("spill"); spill.transform.SetParent(s.tube.transform); Make.Tween<TweenScale>(spill);
        var laser = new GameObject("laser"); laser.transform.SetParent(s.laserTool.transform);
        s.laserTool.AddComponent<Animator>();
        s.injection.AddComponent<SpriteAnimation>();
        s.iodine.GetComponents<TweenPosition>()[2].onFinished.AddListener(s.ResetIodine);
        s.injection.GetComponents<TweenPosition>()[2].onFinished.AddListener(s.RestInjectionAll);
        s.machine.GetComponents<TweenPosition>()[1].onFinished.AddListener(s.MachineReset);
        s.iodine.SetActive(true);
        s.backButton.SetActive(true);
        var quit = Menus(Game_Manager.GameState.ScarSurgeryScene, s);
        Engine.Step();
        Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));

        // Back during the level: paused, QuitPopUp over it; "no" resumes.
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Game_Manager.GameState.QuitPopUp, Game_Manager.Instance.Stack_Peek);
        Engine.Do(quit.OnNoButtonPress);
        Assert.False(quit.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Iodine on both spots, its return tween unlocks the scissor.
        Engine.Do(() => { s.IodineOneSpill(); s.StartIodineOneSpill(); s.IodineTwoSpill(); s.StartIodineTwoSpill(); });
        Engine.Run(5.1f);
        Assert.Equal(1f, s.pimpleSpillOne.GetComponent<Image>().canvasAlpha, 3);
        Engine.Do(s.IodineBackToTray);
        Engine.Run(2.6f);
        Assert.False(s.iodine.activeSelf);
        Assert.True(s.scissor.activeSelf);

        Engine.Do(() => { s.OnIodineOneHit(); s.OnIodineTwoHit(); });
        Engine.Run(7.2f);
        Assert.True(s.tube.activeSelf);
        Engine.Do(() => { s.OnTubeOneAppear(); s.OnTubeTwoAppear(); });
        Engine.Run(8.3f);
        Assert.True(s.plaster.activeSelf);
        Engine.Do(s.PlasterTrayReverse);
        Engine.Run(1.6f);
        Assert.True(s.injection.activeSelf);

        // The injection spots raise the three flags; the return tween's end then moves to the laser.
        Game_Manager.Instance.isInjectionOne = Game_Manager.Instance.isInJectionTwo = Game_Manager.Instance.isInJectionThree = true;
        Engine.Do(s.TweenRotationPlay);
        Engine.Run(5.7f);
        Assert.True(s.laserTool.activeSelf);
        Engine.Do(s.LaserAppear);
        Engine.Run(8.2f);
        Assert.All(s.scarOnFace, g => Assert.Equal(0.3f, g.GetComponent<Image>().canvasAlpha, 3));
        Assert.True(s.machine.activeSelf);

        foreach (var pass in new System.Action[] { s.MachineRotateAndImageScale, s.MachineRotateAndImageScaleAgain, s.MahineImageOneAppear })
        {
            Engine.Do(pass);
            Engine.Run(4.1f);
        }
        Assert.Equal(3, s.machineCounter);
        Engine.Run(2.1f);
        Assert.True(s.report.activeSelf);
        Assert.False(s.backButton.activeSelf);
        Assert.All(s.scarOnFace, g => Assert.Equal(0f, g.GetComponent<Image>().canvasAlpha, 3));

        Engine.Do(s.OnNextButtonPress);
        Assert.Equal(1, PlayerPrefs.GetInt("levelFour"));

        // Back with the report up: paused, no pop-up.
        Engine.Do(s.LevelBack);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Game_Manager.GameState.ScarSurgeryScene, Game_Manager.Instance.Stack_Peek);
    }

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
        new GameObject("GM").AddComponent<Game_Manager>();
        new GameObject("Sound").AddComponent<_SoundManager>();
        var nose = Make.With<NoseSurgery>();
        Txt("step").transform.SetParent(nose.Steps.transform);
        Make.Tween<TweenPosition>(nose.Steps);
        Make.Tween<TweenPosition>(nose.tray);
        var scissor = new GameObject("4_ScissorForRemovingCuts");
        scissor.transform.position = new Vector3(0, 10, 0);
        scissor.AddComponent<UIDragObject>();
        scissor.AddComponent<ToolController>();
        Make.Tween<TweenPosition>(scissor);
        var bar = Make.Panel("bar").GetComponent<Image>();
        bar.fillAmount = 0;
        bar.transform.SetParent(Make.Panel("barFrame").transform);
        var cuts = new RemovingCuts[5];
        for (int i = 4; i >= 0; i--)
        {
            cuts[i] = Make.With<RemovingCuts>((i + 1).ToString());
            cuts[i].gameObject.AddComponent<Image>();
            cuts[i].transform.position = new Vector3(10 * (i + 1), 0, 0);
            cuts[i].gameObject.AddComponent<BoxCollider2D>().enabled = i == 0;
            cuts[i].NextCut = i == 4 ? scissor : cuts[i + 1].gameObject;
            cuts[i].ProgressBar = bar.gameObject;
        }
        Engine.Step();

        // Five passes leave the first cut nearly clear; the sixth finishes it and opens the next.
        for (int i = 0; i < 5; i++) Pass(scissor, cuts[0].gameObject);
        Assert.Equal(0, Game_Manager.Instance.countcuts);
        Assert.InRange(cuts[0].GetComponent<Image>().color.a, 0f, 0.01f);
        Pass(scissor, cuts[0].gameObject);
        Assert.Equal(1, Game_Manager.Instance.countcuts);
        Assert.Equal(0.3f, bar.fillAmount, 3);
        Assert.True(cuts[0].HandNext.activeSelf && cuts[0].Particles.activeSelf);
        Assert.False(cuts[0].GetComponent<BoxCollider2D>().enabled);
        Assert.True(cuts[1].GetComponent<BoxCollider2D>().enabled);

        // The cut named "5" raises CheckXray, which NoseSurgery turns into the marker step.
        for (int c = 1; c < 5; c++)
            for (int i = 0; i < 6; i++) Pass(scissor, cuts[c].gameObject);
        Assert.Equal(5, Game_Manager.Instance.countcuts);
        Assert.Equal(1f, bar.fillAmount);
        Assert.False(bar.transform.parent.gameObject.activeSelf);
        Assert.False(Game_Manager.Instance.CheckXray);
        Assert.True(nose.marker.activeSelf);
        Assert.Equal("Marker", nose.Steps.transform.GetChild(0).GetComponent<Text>().text);
        Assert.False(scissor.activeSelf);
        Engine.Run(1.6f);
        Assert.True(nose.pointedHand.activeSelf);
        Assert.True(nose.Steps.GetComponent<TweenPosition>().enabled);

        // Lips: the injection on the lower-left spot locks both and glides back by its fifth tween.
        var lips = Make.With<LipsHit>("lowerOneHit");
        lips.lipsPointer.SetActive(true);
        lips.transform.position = new Vector3(100, 0, 0);
        lips.gameObject.AddComponent<BoxCollider2D>();
        var injection = Tool(new GameObject("2_Injection"));
        for (int i = 0; i < 3; i++) Make.Tween<TweenPosition>(injection);
        // Hair sampling: sample "3" dropped on the level slides and scales back.
        var level = Make.With<HairSamplingHit>("level");
        level.pointerToMachine.SetActive(true);
        level.transform.position = new Vector3(200, 0, 0);
        level.gameObject.AddComponent<BoxCollider2D>();
        var sample = Tool(new GameObject("3"));
        injection.transform.position = new Vector3(100.2f, 0, 0);
        sample.transform.position = new Vector3(200.2f, 0, 0);
        Engine.Step();
        Assert.False(lips.lipsPointer.activeSelf || level.pointerToMachine.activeSelf);
        Assert.False(lips.GetComponent<BoxCollider2D>().enabled);
        foreach (var tool in new[] { injection, sample })
            Assert.False(tool.GetComponent<BoxCollider2D>().enabled || tool.GetComponent<ToolController>().enabled || tool.GetComponent<UIDragObject>().enabled);
        Assert.Equal(new Vector3(100.2f, 0, 0), injection.GetComponents<TweenPosition>()[4].from);
        Assert.True(injection.GetComponents<TweenPosition>()[4].enabled);
        Assert.True(sample.GetComponents<TweenPosition>()[0].enabled && sample.GetComponents<TweenScale>()[0].enabled);
    }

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

    static GameObject Box(string name, float x)
    {
        var box = new GameObject(name);
        box.transform.position = new Vector3(x, 0, 0);
        box.AddComponent<BoxCollider2D>();
        return box;
    }

    [Fact]
    public void M8()
    {
        new GameObject("GM").AddComponent<Game_Manager>();
        var handler = Make.With<MiniGameHandler>();
        var scored = Item("itemOne", 0);
        var released = Item("itemOne", 20);
        var fallen = Item("itemTwo", 40);
        Engine.Step();
        Assert.Same(handler, MiniGameHandler._instance);

        // Game one: a matching box counts on its label; a release or the despawner costs a life.
        Engine.Do(scored.OnItemPress);
        Assert.False(scored.GetComponent<TweenPosition>().enabled);
        Assert.Equal(101, scored.GetComponent<SpriteRenderer>().sortingOrder);
        Box("box2", 0.3f);
        Engine.Step();
        Assert.Equal(0, Game_Manager.Instance.counterTwo);
        Box("box1", 0.3f);
        Engine.Step();
        Assert.Equal(1, Game_Manager.Instance.counterOne);
        Assert.Equal("1", scored.labelOne.text);
        Assert.True(scored.dummyItemOne.activeSelf && scored.dummyItemOne.GetComponent<TweenPosition>().enabled);
        Assert.False(scored.gameObject.activeSelf || scored.GetComponent<UIDragObject>().enabled);
        Engine.Do(released.OnItemRelease);
        Assert.Equal(released.transform.localPosition, released.heartMinus.transform.localPosition);
        Assert.True(released.heartMinus.GetComponent<TweenScale>().enabled);
        Box("floor", 40.3f).tag = "Despawner";
        Engine.Step();
        Assert.True(fallen.heartMinusDown.GetComponent<TweenScale>().enabled);
        Assert.Equal(2, Game_Manager.Instance.lifeCounter);
        Assert.Equal(new[] { scored.gameObject, released.gameObject, fallen.gameObject }, SimplePool.pooled);
        Assert.False(released.gameObject.activeSelf || fallen.gameObject.activeSelf);

        // Game two: a matching item ticks its slot and comes back a second later.
        var row = new GameObject("row");
        Make.Tween<TweenPosition>(row).tweenFactor = 1;
        var slot = Box("slot", 100);
        slot.transform.SetParent(row.transform);
        slot.AddComponent<ItemProperty>().itemName = "scissor";
        slot.AddComponent<MiniGameTwoHit>();
        var tick = new GameObject("tick");
        tick.SetActive(false);
        tick.transform.SetParent(slot.transform);
        var tool = Box("tool", 100.3f);
        tool.AddComponent<ItemProperty>().itemName = "scissor";
        tool.AddComponent<ToolController>();
        Make.Tween<TweenScale>(tool);
        Make.Tween<TweenPosition>(tool).to = new Vector3(90, 0, 0);
        Engine.Step();
        Assert.True(tick.activeSelf && slot.GetComponent<ItemProperty>().ishit);
        Assert.False(tool.GetComponent<BoxCollider2D>().enabled || tool.GetComponent<ToolController>().enabled);
        Assert.True(tool.GetComponent<TweenScale>().enabled && tool.GetComponent<TweenPosition>().enabled);
        Engine.Run(1.02f);
        Assert.True(tool.GetComponent<BoxCollider2D>().enabled && tool.GetComponent<ToolController>().enabled);
        Assert.True(row.GetComponent<TweenPosition>().enabled);

        // The keeper moves toward the last touch at 15 units a second.
        var cam = new GameObject("cam") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        var keeper = new GameObject("keeper").AddComponent<GoalKeeperMovement>();
        Input.touches.Add(new Touch());
        Input.mousePosition = new Vector3(1000, 360, 0);
        Engine.Step();
        Engine.Run(0.2f);
        Assert.Equal(3f, keeper.transform.position.x, 3);
        Engine.Run(1f);
        Assert.Equal(new Vector3(5, 0, 0), keeper.transform.position);
    }

    [Fact]
    public void M9()
    {
        var m = Make.With<MainActivities>();
        m.TimerText = Txt("timer");
        m.CoinsText = Txt("coins");
        m.CustomerText = Txt("customer");
        m.FailToEarnedCoins = Txt("failCoins");
        var bar = m.TimeBarImage.GetComponent<Image>();
        bar.transform.SetParent(Make.Panel("barFrame").transform);
        Make.Panel("fill").transform.SetParent(bar.transform);
        Make.Tween<TweenScale>(bar.gameObject);
        PlayerPrefs.SetInt("Score", 40);
        Engine.Step();
        Assert.Equal("40", m.CoinsText.GetComponent<Text>().text);
        Assert.Equal("1", m.CustomerText.GetComponent<Text>().text);

        // The first activity starts the clock and shows the time bar.
        Engine.Do(m.OnCustomerActivity);
        Assert.True(bar.gameObject.activeInHierarchy);
        Engine.Run(2.1f);
        Assert.Equal("00:1", m.TimerText.GetComponent<Text>().text);

        // Pause stops time, so the clock stands still.
        Engine.Do(m.PauseButtonPressed);
        Engine.Run(2f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("00:1", m.TimerText.GetComponent<Text>().text);
        Time.timeScale = 1;

        // An empty bar offers the second chance once; CompleteReward refills it to 0.7.
        bar.fillAmount = 0;
        Engine.Step();
        Assert.True(m.RewardedPanel.activeSelf);
        Engine.Do(m.CompleteReward);
        Assert.Equal(0.7f, bar.fillAmount);
        Assert.True(bar.transform.GetChild(0).gameObject.activeSelf && bar.GetComponent<TweenScale>().enabled);
        Assert.False(m.RewardedPanel.activeSelf);
        m.Panels[0].SetActive(true);
        bar.fillAmount = 0;
        Engine.Step();
        Assert.False(m.RewardedPanel.activeSelf || m.Panels[0].activeSelf);
        Assert.True(m.LevelFailedWindow.activeSelf);
        Assert.Equal("Earned Coins 0", m.FailToEarnedCoins.GetComponent<Text>().text);
        Engine.Run(1.02f);
        Assert.Contains("Stop Timer", Debug.logs);

        // The stamp marks the slip paid after 2 s; notes and coins count by tag.
        var stamp = new GameObject("stamp");
        stamp.AddComponent<Button>();
        stamp.AddComponent<SpriteAnimation>();
        Make.Tween<TweenPosition>(stamp);
        m.Slip.AddComponent<Button>().enabled = false;
        Engine.Do(() => m.ResetStamp(stamp));
        Engine.Run(1.9f);
        Assert.False(m.slipPaidImage.activeSelf);
        Engine.Run(0.2f);
        Assert.True(m.slipPaidImage.activeSelf && m.Slip.GetComponent<Button>().enabled);
        Assert.False(stamp.GetComponent<Button>().enabled);
        Engine.Run(0.6f);
        Assert.True(m.SlipIndication.activeSelf);
        foreach (var tag in new[] { "50", "Coin2", "Coin1", "Untagged" })
            Engine.Do(() => m.GiveSalaryCashToCustomer(new GameObject(tag) { tag = tag }));
        Engine.Step();
        Assert.Equal("Count Salary :53", Debug.logs.Last(l => l.StartsWith("Count Salary")));
        Assert.Null(GameObject.Find("Coin1"));
    }

    [Fact]
    public void M10()
    {
        // Cheque: the active customer's name and a salary, the name typed key by key, then the options.
        var customers = new GameObject("customers");
        for (int i = 0; i < 5; i++)
        {
            var c = Make.Panel("customer" + i).AddComponent<CustomerProperties>();
            c.Name = "Bo" + i;
            c.transform.SetParent(customers.transform);
        }
        customers.transform.GetChild(2).gameObject.SetActive(true);
        var cheque = Make.With<ScholarShip>();
        cheque.Customers = customers;
        foreach (var f in new[] { "NameOnCheque", "AmountOnCheque", "AccountNo", "NameForCheque" })
            typeof(ScholarShip).GetField(f).SetValue(cheque, Txt(f));
        var loading = cheque.LoadingImageForCheque.GetComponent<Image>();
        loading.fillAmount = 0;
        Engine.Step();
        Assert.Equal("Bo2", cheque.NameOnCheque.GetComponent<Text>().text);
        int salary = int.Parse(cheque.AmountOnCheque.GetComponent<Text>().text);
        Assert.True(salary >= 400 && salary <= 795 && salary % 5 == 0, salary + "");
        foreach (var key in new[] { "B", "x", "o", "2" })
            Engine.Do(() => cheque.InputFromKeyBoard(new GameObject(key)));
        Assert.Equal("Bo2", cheque.NameForCheque.GetComponent<Text>().text);
        Engine.Run(2f);
        Assert.False(cheque.OptionWindow.activeSelf);
        Engine.Run(0.6f);
        Assert.True(cheque.OptionWindow.activeSelf);
        Assert.Equal(0, loading.fillAmount);

        // SetMoney: 788 is 15 fifties and one of each smaller note, then the money hand.
        var money = Make.With<SetMoney>();
        var notes = new[] { money.fifty, money.twnty, money.ten, money.five, money.two, money.one };
        foreach (var n in notes) n.transform.SetParent(new GameObject("stack " + n.name).transform);
        Engine.Step();
        Engine.Do(() => money.GenerateSalary(788));
        Engine.Run(0.9f);
        Assert.Equal(1, money.fifty.transform.parent.childCount);
        Engine.Run(0.2f);
        Assert.Equal(new[] { 15, 1, 1, 1, 1, 1 }, notes.Select(n => n.transform.parent.childCount - 1));
        Assert.True(money.fifty.transform.parent.GetChild(15).gameObject.activeSelf);
        Assert.True(money.MoneyHand.activeSelf);

        // CollectMonez sums notes and coins by tag and removes each; CardDetact starts the machine.
        var till = Box("till", 300).AddComponent<CollectMonez>();
        foreach (var tag in new[] { "50", "20", "Coin5", "Coin1", "Untagged" })
            Box(tag, 300.2f).tag = tag;
        var reader = Make.With<CardDetact>();
        reader.gameObject.AddComponent<BoxCollider2D>();
        reader.transform.position = new Vector3(400, 0, 0);
        Make.Tween<TweenScale>(reader.CardForMachine);
        reader.Hand.SetActive(true);
        var card = Box("Card", 400.2f);
        card.AddComponent<Image>();
        Engine.Step();
        Engine.Step();
        Assert.Equal(76, typeof(CollectMonez).GetField("count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(till));
        Assert.Null(GameObject.Find("Coin5"));
        Assert.Null(GameObject.Find("Untagged"));
        Assert.True(reader.CardForMachine.activeSelf && reader.CardForMachine.GetComponent<TweenScale>().enabled);
        Assert.False(reader.Hand.activeSelf || card.GetComponent<Image>().enabled);

        // A pressed activity turns opaque.
        var pick = Make.With<ActivitySellection>();
        var activity = new GameObject("activity").AddComponent<Image>();
        activity.color = new Color(0.2f, 0.4f, 0.6f, 0.3f);
        Engine.Step();
        Engine.Do(() => pick.ClickOnActivityButton(activity.gameObject));
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 1f), activity.color);
    }
}
