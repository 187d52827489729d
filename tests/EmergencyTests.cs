using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EmergencyTests : EngineTest
{
    GameHandler gh;

    GameHandler BuildHandler(int hands)
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        gh = Make.With<GameHandler>();
        gh.handHolder = Enumerable.Range(0, hands).Select(i => Make.Panel("hand" + i)).ToArray();
        foreach (var g in gh.guideHolder) Make.Tween<TweenPosition>(g);
        return gh;
    }

    [Fact]
    public void H8()
    {
        PlayerPrefs.SetInt("CharacterIndex", 2);
        BuildHandler(6);
        new GameObject("Videos").AddComponent<RewardedVideoManger>();
        var em = Make.With<Emergency>();
        Engine.Step();
        Engine.Step();
        Assert.Contains("Background track 1", Debug.logs);
        Assert.True(em.character3And4Objects.activeSelf && em.character3.activeSelf);
        Assert.False(em.character1And2Objects.activeSelf || em.character4.activeSelf || em.character1.activeSelf);

        Engine.Do(() => gh.guideHolderClick(2));
        Assert.Equal(new[] { false, false, true, false, false, false }, gh.guideHolder.Select(g => g.activeSelf));
        Assert.True(gh.guideHolder[2].GetComponent<TweenPosition>().enabled);

        Engine.Do(() => gh.handHolderShow(4));
        Assert.True(gh.handHolder[4].activeSelf);
        Engine.Do(() => gh.handHolderShow(1));
        Engine.Do(() => gh.handHolderShow(4));
        Assert.False(gh.handHolder[4].activeSelf || gh.handHolder[1].activeSelf);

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
}
