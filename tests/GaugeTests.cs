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
