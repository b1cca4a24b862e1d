/*
 * Tests for the village scene that load it, place poster clones, set keys or gauges, run frames
 * and then check the gauge values, the panel objects, the event components and the sounds that are
 * playing. Each test starts with Play.Load, which resets input and sound instances, sets the
 * language to English, deals the hand from one named poster and runs the first frame.
 */
using UnityEngine;
using Xunit;

public class OlderVillageTests
{
    [Fact]
    public void UnshieldedGaugesDecayEachTickAndTypedPostersApplyTheirEffects()
    {
        Play.Load("ScenePrincipale");
        var city = Play.Get<CityState>();
        // Placed only puts a clone on the wall at x 23 with onBoard set and runs no frame, so its
        // effect shows only after Frames.
        Play.Placed("Village_N01");
        Play.Frames(250);
        Assert.Equal(0.875f, city.fillAmountPublicOrder, 4);
        Assert.Equal(0.525f, city.fillAmountHappiness, 4);
        Assert.Equal(0.75f, city.fillAmountWealth, 4);
        Assert.Equal(0.75f, city.contentWealth.fillAmount, 4);

        // This second poster goes at x 25 and stays next to the village poster for the next run of
        // frames.
        Play.Placed("Taxe_N02", 25);
        Play.Frames(251);
        Assert.Equal(0.9f, city.fillAmountPublicOrder, 4);
        Assert.Equal(0.375f, city.fillAmountHappiness, 4);
        Assert.Equal(0.825f, city.fillAmountWealth, 4);
    }

    [Fact]
    public void ShieldsLastOneTickAndTheSickCrowdFollowsWealthBeforeTheDecay()
    {
        Play.Load("ScenePrincipale");
        var city = Play.Get<CityState>();
        var poster = Play.Placed("Taxe_N02");
        // The gauge field is written directly here and is read by the scene on the next frames.
        city.fillAmountWealth = 0.1f;
        Play.Frames(250);
        Assert.Equal(0.175f, city.fillAmountWealth, 4);
        Assert.True(Play.Playing("event:/Foule malade"));

        // The clone is removed through Object.Destroy before the wealth is reset and more frames
        // run.
        Object.Destroy(poster);
        city.fillAmountWealth = 0.25f;
        Play.Frames(251);
        Assert.Equal(0.15f, city.fillAmountWealth, 4);
        Assert.False(Play.Playing("event:/Foule malade"));
        Play.Frames(251);
        Assert.Equal(0.05f, city.fillAmountWealth, 4);
        Assert.True(Play.Playing("event:/Foule malade"));
    }

    [Fact]
    public void KeysSetTheGaugesAndTheSoundParameter()
    {
        Play.Load("ScenePrincipale");
        var city = Play.Get<CityState>();
        // Load clears RuntimeManager.Instances, so this finds only the gauge event created by this
        // scene.
        var sound = FMODUnity.RuntimeManager.Instances.Find(s => s.path == "event:/JAUGES");
        Assert.Equal(0.25f, sound.parameters["PARA01"], 4);
        // Key adds or removes the key and runs exactly one frame, so each assert sees that frame's
        // result.
        Play.Key("y", true);
        Assert.Equal(0, city.contentHappiness.fillAmount);
        Play.Key("y", false);
        Play.Key("u", true);
        Assert.Equal(0.5f, city.fillAmountPublicOrder);
        Play.Key("u", false);
        Play.Key("i", true);
        Assert.Equal(1, city.fillAmountWealth);
        // The sound parameter is asserted only after one more frame.
        Play.Frames(1);
        Assert.Equal(0, sound.parameters["PARA01"]);
    }

    [Fact]
    public void PanelKeysSetOffTheVillageScenesWhileHeld()
    {
        Play.Load("ScenePrincipale");
        var events = GameObject.Find("EventGameObject");
        // Keys are added straight to Input.keys, so all of them are held together in the single
        // frame below.
        foreach (var key in new[] { "n", "v", "b", "p", "m", "z", "c", "a", "g", "e" })
            Input.keys.Add(key);
        Play.Frames(1);
        foreach (var scene in new[] { "feteNational", "fetevin", "tonneau", "feteFleur" })
            Assert.NotNull(GameObject.Find(scene));
        Assert.True(events.GetComponent<MenestrelMove>().activated);
        Assert.True(events.GetComponent<Commercantpascontent>().activated);
        Assert.True(events.GetComponent<ChienMove>().activated);
        Assert.True(events.GetComponent<AmourMove>().activated);
        Assert.True(events.GetComponent<GuillotineMove>().activated);
        Assert.True(events.GetComponent<EgliseMove>().activated);
        Assert.True(Play.Playing("event:/Cloches"));

        // Clearing the set releases every key at once.
        Input.keys.Clear();
        Play.Frames(1);
        Assert.Null(GameObject.Find("feteNational"));
        Assert.False(events.GetComponent<MenestrelMove>().activated);
        Assert.False(events.GetComponent<ChienMove>().activated);
        Assert.True(events.GetComponent<GuillotineMove>().activated);
    }

    [Fact]
    public void PanelShowsFestivalsAndGarbageFromPlacedPostersAndWealth()
    {
        Play.Load("ScenePrincipale");
        Play.Placed("Fete_N05");
        Play.Placed("Trouble_N02", 25);
        // Get returns the first CityState found, the same object as in the other tests.
        Play.Get<CityState>().fillAmountWealth = 0.1f;
        Play.Frames(1);
        Assert.NotNull(GameObject.Find("fetevin"));
        Assert.NotNull(GameObject.Find("ordures"));
        Assert.NotNull(GameObject.Find("orduresAndWine"));
        Assert.True(Play.Get<ChienMove>().activated);

        Play.Get<CityState>().fillAmountWealth = 0.5f;
        Play.Frames(1);
        Assert.Null(GameObject.Find("ordures"));
        Assert.Null(GameObject.Find("orduresAndWine"));
    }
}
