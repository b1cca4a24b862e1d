using System.Globalization;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static GameObject Card(string tag)
    {
        Play.Frames(1);
        return GameObject.FindGameObjectWithTag(tag);
    }

    // Holds the card down, moves it onto the wall and lets it go.
    static void Drag(GameObject card)
    {
        Play.Mouse(card.transform.position);
        Play.Button(0, true);
        Play.Mouse(new Vector3(23, 1.5f, -3.05f));
        Play.Button(0, false);
        Play.Frames(1);
    }

    [Fact]
    public void DraggingJouerOntoTheWallLoadsTheVillageWhileTheMenuMusicPlays()
    {
        Play.Load("Menu");
        Assert.True(Play.Playing("event:/JAUGES"));
        Assert.Equal(0.5f, FMODUnity.RuntimeManager.Instances.Single().parameters["PARA01"]);

        Drag(Card("Jouer"));
        Assert.Equal("ScenePrincipale2", Player.SceneName);
        Assert.NotNull(GameObject.Find("EventGameObject").GetComponent<City>());
    }

    [Fact]
    public void DraggingQuitterOntoTheWallQuits()
    {
        Play.Load("Menu");
        var card = Card("Quitter");
        Play.Mouse(card.transform.position);
        Play.Button(0, true);
        Play.Button(0, false);
        Assert.False(Player.Quit);
        Assert.False(card.GetComponent<Place_The_Poster>().onBoard);

        // A right click drops the dragged card: a later click on another tagged object picks nothing.
        var creator = Play.Get<MenuPosterCreator>();
        Play.Button(0, true);
        Play.Mouse(new Vector3(23, 1.5f, -3.05f));
        Play.Button(1, true);
        Play.Button(1, false);
        Play.Button(0, false);
        var sign = new GameObject("Enseigne") { tag = "Jouer" };
        sign.transform.position = new Vector3(16, 1, -3);
        sign.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.1f);
        Play.Mouse(sign.transform.position);
        Play.Button(0, true);
        Play.Button(0, false);
        Assert.Equal(0, creator.posterState);
        Play.Frames(60);

        Drag(card);
        Assert.True(Player.Quit);
    }

    [Fact]
    public void ScrollingZoomsTheMenuCameraOntoTheWall()
    {
        Play.Load("Menu");
        var camera = Camera.main.GetComponent<MenuZoom>();
        Input.scroll = 1;
        Play.Frames(1);
        Assert.True(camera.inzoomGo);
        Play.Frames(100);
        Assert.False(camera.inzoomGo);
        Assert.Equal(1, camera.position);
        Assert.InRange(camera.transform.position.z, -7.8f, -7.66f);
        Assert.Equal(23.15f, camera.transform.position.x, 1);
    }

    [Fact]
    public void TheCursorFollowsTheMouse()
    {
        Play.Load("Menu");
        var cursor = GameObject.Find("Curseur").transform;
        Input.mousePosition = new Vector3(100, 200, 0);
        Play.Frames(1);
        Assert.True(cursor.position == new Vector3(1, 2, 0));
        Input.mousePosition = new Vector3(1900, 1000, 0);
        Play.Frames(1);
        Assert.True(cursor.position == new Vector3(19, 10, 0));
    }

    [Fact]
    public void PickingALanguageTranslatesTheMenuAndItsCulture()
    {
        Play.Load("Menu");
        var languages = GameObject.Find("Langues").GetComponent<Dropdown>();
        var choices = GameObject.Find("Choix").GetComponent<Dropdown>();
        var title = GameObject.Find("Titre").GetComponent<Text>();
        Assert.Equal(new[] { "English", "French" }, languages.options.Select(o => o.text));
        Assert.Equal("Pin a poster on the wall: 2 in hand", title.text);
        Assert.Equal("en", CultureInfo.CurrentCulture.Name);

        languages.value = 1;
        Assert.Equal("French", LocalizationManager.CurrentLanguage);
        Assert.Equal("Posez une affiche au mur : 2 en main", title.text);
        Assert.Equal(new[] { "Jouer", "Quitter" }, choices.options.Select(o => o.text));
        Assert.Equal("fr", CultureInfo.CurrentCulture.Name);
        LocalizedString quit = "Quitter";
        Assert.Equal("Quitter", (string)quit);
        Assert.Equal("Jouer", ScriptLocalization.Get("Jouer"));

        GameObject.Find("English").SendMessage("OnClick");
        Assert.Equal("Pin a poster on the wall: 2 in hand", title.text);
        Assert.Equal("Play", choices.caption);
        Assert.Equal("Quit", ScriptLocalization.Get("Quitter", false, 0, false));
        Assert.Equal("en", CultureInfo.CurrentCulture.Name);
    }

    [Fact]
    public void ADropdownIndexOutOfRangePicksTheFirstOrLastLanguage()
    {
        Play.Load("Menu");
        var languages = GameObject.Find("Langues").GetComponent<Dropdown>();
        languages.value = 5;
        Assert.Equal(1, languages.value);
        Assert.Equal("French", LocalizationManager.CurrentLanguage);
        languages.onValueChanged.Invoke(-1);
        Assert.Equal(0, languages.value);
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void ASetLanguageButtonIgnoresALanguageThatIsNotThere()
    {
        Play.Load("Menu");
        var button = GameObject.Find("French").GetComponent<SetLanguage>();
        button._Language = "German";
        button.gameObject.SendMessage("OnClick");
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void SettingAParameterUpdatesOrAppendsItAndRelocalizes()
    {
        Play.Load("Menu");
        var title = GameObject.Find("Titre");
        var parameters = title.GetComponent<LocalizationParamsManager>();
        parameters.SetParameterValue("COUNT", "3");
        Assert.Equal("Pin a poster on the wall: 3 in hand", title.GetComponent<Text>().text);
        Assert.Single(parameters._Params);

        parameters.SetParameterValue("OTHER", "x", false);
        Assert.Equal(2, parameters._Params.Count);
        Assert.Equal("x", parameters.GetParameterValue("OTHER"));
        Assert.Null(parameters.GetParameterValue("NONE"));
    }

    class HandSize : RegisterGlobalParameters
    {
        public override string GetParameterValue(string ParamName) => ParamName == "COUNT" ? "4" : null;
    }

    [Fact]
    public void AGlobalParameterSourceFillsTextsWhileItIsEnabled()
    {
        Play.Load("Menu");
        var label = new GameObject("Aide");
        var text = label.AddComponent<Text>();
        var localize = label.AddComponent<Localize>();
        localize.Term = "Affiches";
        localize.OnLocalize();
        Assert.Equal("Pin a poster on the wall: {[COUNT]} in hand", text.text);

        var source = new GameObject("Main").AddComponent<HandSize>();
        Assert.Equal("Pin a poster on the wall: 4 in hand", text.text);
        Assert.Equal("Pin a poster on the wall: 2 in hand", GameObject.Find("Titre").GetComponent<Text>().text);
        Assert.Single(LocalizationManager.ParamManagers);

        source.enabled = false;
        LocalizationManager.CurrentLanguage = "English";
        Assert.Equal("Pin a poster on the wall: {[COUNT]} in hand", text.text);
        Assert.Empty(LocalizationManager.ParamManagers);
    }
}
