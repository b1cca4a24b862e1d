using System.Linq;
using UnityEngine;
using Xunit;

public class GaugeTests
{
    [Fact]
    public void PlacedPosterMovesTheGaugesByItsAfficheRowAfterOneTick()
    {
        Play.Load("ScenePrincipale2");
        var city = Play.Get<City>();
        Play.Placed("Taxe_N02");
        Play.Frames(1);
        Assert.Equal("+ 7.5 %", city.pluswtxt.text);
        Assert.Equal("-2.5 %", city.plushtxt.text);
        Assert.Equal("0 %", city.plusotxt.text);

        Play.Frames(250);
        Assert.Equal(0.775f, city.fillAmountWealth, 4);
        Assert.Equal(0.675f, city.fillAmountHappiness, 4);
        Assert.Equal(0.7f, city.fillAmountPublicOrder, 4);
        Assert.Equal("78 %", city.pluswtxtA.text);
        Assert.Equal(0.775f, city.contentWealth.fillAmount, 4);
    }
}

public class GaugeRuleTests
{
    [Fact]
    public void TheGaugesStayBetweenZeroAndOne()
    {
        Play.Load("ScenePrincipale2");
        var city = Play.Get<City>();
        city.fillAmountHappiness = 1.3f;
        city.fillAmountWealth = -0.2f;
        Play.Frames(1);
        Assert.Equal(1, city.fillAmountHappiness);
        Assert.Equal(0, city.fillAmountWealth);
        Assert.Equal("100 %", city.plushtxtA.text);
        Assert.Equal("0 %", city.pluswtxtA.text);
    }

    [Fact]
    public void TheSickCrowdPlaysWhileWealthIsUnderOneFifthAtATick()
    {
        Play.Load("ScenePrincipale2");
        var city = Play.Get<City>();
        city.fillAmountWealth = 0.19f;
        Play.Frames(250);
        Assert.True(Play.Playing("event:/Foule malade"));
        city.fillAmountWealth = 0.2f;
        Play.Frames(251);
        Assert.False(Play.Playing("event:/Foule malade"));
    }

    [Fact]
    public void KeysEmptyHalveAndFillTheGaugesAndTheGaugeSoundFollows()
    {
        Play.Load("ScenePrincipale2");
        var city = Play.Get<City>();
        var sound = FMODUnity.RuntimeManager.Instances.Single(s => s.path == "event:/JAUGES");
        Assert.Equal(0.3f, sound.parameters["PARA01"], 4);
        Play.Key("y", true);
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { city.fillAmountPublicOrder, city.fillAmountHappiness, city.fillAmountWealth });
        Play.Frames(1);
        Assert.Equal(1, sound.parameters["PARA01"]);
        Play.Key("y", false);
        Play.Key("u", true);
        Assert.Equal(0.5f, city.contentWealth.fillAmount);
        Play.Key("u", false);
        Play.Key("i", true);
        Assert.Equal("100 %", city.plusotxtA.text);
    }
}
