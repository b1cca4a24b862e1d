/*
 * The scenes that the Unity editor would hold, built in code: every script's fields wired to the
 * objects they name, blank placeholder objects where the art would be, prefabs kept out of the
 * scene. "Menu" is the title scene, "ScenePrincipale2" the village, "ScenePrincipale" the older
 * village driven by Panel and CityState.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Layer numbers set on the wall, bell and guillotine objects; every other object made here
    /// stays on layer 0.
    /// </summary>
    public const int WallLayer = 8, BellLayer = 9, GuillotineLayer = 10;

    /// <summary>
    /// Maps each scene name to the code that builds it; Program calls this before Player.Load. Both
    /// village names share Village, and the flag picks the older script set.
    /// </summary>
    public static void Register()
    {
        Player.Scenes["Menu"] = Menu;
        Player.Scenes["ScenePrincipale2"] = () => Village(false);
        Player.Scenes["ScenePrincipale"] = () => Village(true);
    }

    /// <summary>
    /// Made with new, so the object joins the loaded scene at once and has only its Transform until
    /// components are added.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", int layer = 0)
    {
        var gameObject = new GameObject(name) { tag = tag, layer = layer };
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static void Box(GameObject gameObject, float x, float y, float z, bool trigger = false)
    {
        var box = gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    // A card: kept out of the scene until PosterCreator or MenuPosterCreator instantiates it.
    static GameObject Poster(string name, string tag)
    {
        var poster = Player.Prefab(name);
        // Instantiate copies the tag, so every card cloned from this prefab carries it.
        poster.tag = tag;
        poster.AddComponent<Place_The_Poster>();
        poster.AddComponent<MouseInteraction>();
        // A flat 1.2 by 1.6 trigger, 0.05 thick, which reports overlaps without blocking other
        // colliders.
        Box(poster, 1.2f, 1.6f, 0.05f, true);
        return poster;
    }

    // Writes a private [SerializeField] field, as the editor does.
    static void Serialize(object component, string field, object value)
    {
        // GetField returns null for a misspelt or public field name, so SetValue then throws
        // NullReferenceException; a value of the wrong type throws ArgumentException.
        component.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(component, value);
    }

    static T Label<T>(string name) where T : MonoBehaviour, new()
    {
        return Make(name, 0, 0, 0).AddComponent<T>();
    }

    // The notice wall, x 20 to 26 and y -0.7 to 2.8, near z = -3.
    static void Wall()
    {
        // Centred on (23, 1.05), the 6 by 3.5 box spans 23 ± 3 in x and 1.05 ± 1.75 in y, which
        // gives the ranges above.
        Box(Make("Mur", 23, 1.05f, -3, layer: WallLayer), 6, 3.5f, 0.1f);
        Make("EmptyPlace", 23, 1, -3.1f);
    }

    static GameObject MainCamera()
    {
        // Tagged MainCamera, the tag Unity's Camera.main looks up, and Program's show uses
        // Camera.main for screen positions. At z -30 with no rotation, it faces +z toward the
        // wall.
        var camera = Make("Main Camera", 14.2f, 1.2f, -30, "MainCamera");
        camera.AddComponent<Camera>();
        return camera;
    }

    static void Menu()
    {
        MainCamera().AddComponent<MenuZoom>();
        Wall();
        var menu = Make("Menu", 0, 0, 0);
        var creator = menu.AddComponent<MenuPosterCreator>();
        // Two hands 3 apart at x 21.5 and 24.5, below the wall, as many as the two cards.
        creator.handPosition = new[] { Make("Main1", 21.5f, -3, -4), Make("Main2", 24.5f, -3, -4) };
        creator.typeOfPoster = new List<GameObject> { Poster("Jouer", "Jouer"), Poster("Quitter", "Quitter") };
        menu.AddComponent<MenuQuest>();
        menu.AddComponent<MenuSon>();
        menu.AddComponent<AutoChangeCultureInfo>();

        Label<Dropdown>("Langues").gameObject.AddComponent<SetLanguageDropdown>();
        Label<Dropdown>("Choix").gameObject.AddComponent<LocalizeDropdown>()._Terms = new List<string> { "Jouer", "Quitter" };
        var title = Label<Text>("Titre").gameObject;
        // Added before Localize, whose OnLocalize reads the LocalizationParamsManager on the same
        // object to fill a {[COUNT]} in the Affiches text with 2.
        title.AddComponent<LocalizationParamsManager>().SetParameterValue("COUNT", "2", false);
        title.AddComponent<Localize>().Term = "Affiches";
        Label<SetLanguage>("English")._Language = "English";
        Label<SetLanguage>("French")._Language = "French";

        // The UI overlay: one world unit a hundred pixels, the screen's bottom left at the origin.
        var overlay = Make("Camera UI", 9.6f, 5.4f, 0).AddComponent<Camera>();
        overlay.orthographic = true;
        // A half-height of 5.4 shows 10.8 units. Centred at (9.6, 5.4) on a 16:9 screen, the view
        // spans x 0 to 19.2 and y 0 to 10.8, so 1920 by 1080 pixels give 100 to a unit.
        overlay.orthographicSize = 5.4f;
        Make("Curseur", 0, 0, 0).AddComponent<Suitsouris>();
    }

    static void Village(bool older)
    {
        MainCamera().AddComponent<ZoomCamera>();
        Wall();
        Box(Make("Cloche", 10, 6, 2, layer: BellLayer), 1.5f, 1.5f, 1.5f);
        Box(Make("Guillotine", 5, 1, 2, layer: GuillotineLayer), 2, 4, 1);

        var events = Make("EventGameObject", 0, 0, 0);
        var creator = events.AddComponent<PosterCreator>();
        // Hands at x 20.75, 22.25, 23.75 and 25.25, 1.5 apart and within the wall's 20 to 26,
        // named Main1 to Main4.
        creator.handPosition = Enumerable.Range(0, 4).Select(i => Make("Main" + (i + 1), 20.75f + 1.5f * i, -3, -4)).ToArray();
        // The first line is skipped as a header, and blank lines are dropped. Column 1 names the
        // card prefab, and column 0 is its tag in the older village; the newer one tags every card
        // affichage. A row with one column throws IndexOutOfRangeException.
        foreach (var row in Resources.Load<TextAsset>("Affiche").text.Split('\n').Skip(1).Where(line => line != "").Select(line => line.Split(';')))
            creator.typeOfPoster.Add(Poster(row[1], older ? row[0] : "affichage"));

        // dynamic binds each member by name at run time, so one set of assignments serves both
        // CityState and City. A field the chosen type lacks throws RuntimeBinderException here,
        // not at compile time.
        dynamic gauges = older ? events.AddComponent<CityState>() : events.AddComponent<City>();
        gauges.contentPublicOrder = Label<Image>("JaugeOrdre");
        gauges.contentHappiness = Label<Image>("JaugeBonheur");
        gauges.contentWealth = Label<Image>("JaugeRichesse");
        dynamic quests = older ? events.AddComponent<Panel>() : events.AddComponent<QuestExecutionner>();
        // Reflection sets each named public field on Panel or QuestExecutionner to a placeholder
        // at (6, -2, 3). A name the type lacks makes GetField return null and SetValue throw.
        foreach (var field in new[] { "feteNational", "feteFleur", "fetevin", "ordures", "tonneau", "orduresAndWine", "orduresAndPlant", "eglise1", "eglise2", "eglise3" })
            quests.GetType().GetField(field).SetValue(quests, Make(field, 6, -2, 3));
        // Only the newer village gets the Plus and bare gauge texts, the guards and demonstrators,
        // the StartQuest object and the crowd.
        if (!older)
        {
            gauges.plusotxt = Label<Text>("PlusOrdre");
            gauges.plushtxt = Label<Text>("PlusBonheur");
            gauges.pluswtxt = Label<Text>("PlusRichesse");
            gauges.plusotxtA = Label<Text>("Ordre");
            gauges.plushtxtA = Label<Text>("Bonheur");
            gauges.pluswtxtA = Label<Text>("Richesse");
            quests.Gardes = Make("Gardes", 7, -2, 3);
            quests.manifestants = Make("Manifestants", 8, -2, 3);
            Make("Quete", 0, 0, 0).AddComponent<StartQuest>().choseScript = 1;
            Crowd(events);
        }

        var guillotine = events.AddComponent<GuillotineMove>();
        guillotine.menestrel = Make("Condamne", 5, 0, 1.5f);
        guillotine.cadavre = Make("Cadavre", 5, -0.5f, 1.5f);
        guillotine.peoplesPositionStart = Make("TeteDepart", 5, 0.5f, 1.5f);
        guillotine.peoplesPositionEnd = Make("TeteArrivee", 6.5f, -1, 1.5f);
        guillotine.tete = Make("Tete", 5, 0.5f, 1.5f);
        guillotine.guillotinePositionStart = Make("LameHaut", 5, 2.5f, 1.4f);
        guillotine.guillotinePositionEnd = Make("LameBas", 5, 0.5f, 1.4f);
        // Each mover starts on its start marker: the blade Lame at y 2.5 like LameHaut, which is 2
        // above LameBas, and the head Tete at TeteDepart.
        guillotine.guillotino = Make("Lame", 5, 2.5f, 1.4f);
        var blade = events.AddComponent<InteractWithGuillotine>();
        // InteractWithGuillotine's private fields get the very objects given to GuillotineMove, so
        // both scripts act on one blade and one pair of markers.
        Serialize(blade, "guillotine", guillotine.guillotino);
        Serialize(blade, "guillotinePositionEnd", guillotine.guillotinePositionEnd);
        Serialize(blade, "guillotinePositionStart", guillotine.guillotinePositionStart);
        var bell = events.AddComponent<InteractWithCloche>();
        // Found by name, so this depends on the Cloche made earlier in this method; without it,
        // the field would get null.
        Serialize(bell, "cloche", GameObject.Find("Cloche"));
        Serialize(bell, "point", Make("ClocheAxe", 10, 7, 2));

        var church = events.AddComponent<EgliseMove>();
        // Each array has two entries, and each Fidele starts on the FideleDepart of the same
        // index; Parvis lies at z 1, and Procession lies 8 further left in x.
        church.peoples = new[] { Make("Fidele1", 12, -2, 4), Make("Fidele2", 13, -2, 4) };
        church.peoplesPositionStart = new[] { Make("FideleDepart1", 12, -2, 4), Make("FideleDepart2", 13, -2, 4) };
        church.peoplesPositionMid = new[] { Make("Parvis1", 12, -2, 1), Make("Parvis2", 13, -2, 1) };
        church.peoplesPositionEnd = new[] { Make("Procession1", 4, -2, 1), Make("Procession2", 5, -2, 1) };

        var minstrel = events.AddComponent<MenestrelMove>();
        // The minstrel starts at Coulisse, the end marker at (-2, -2, 2), not at Estrade.
        minstrel.menestrel = Make("Menestrel", -2, -2, 2);
        minstrel.menestrelPositionStart = Make("Estrade", 2, -2, 2);
        minstrel.menestrelPositionEnd = Make("Coulisse", -2, -2, 2);
        minstrel.peoples = new[] { Make("Spectateur1", 0, -2, 6), Make("Spectateur2", 1, -2, 6) };
        minstrel.peoplesPositionStart = new[] { Make("Public1", 1.5f, -2, 1), Make("Public2", 2.5f, -2, 1) };
        minstrel.peoplesPositionEnd = new[] { Make("Maison1", 0, -2, 6), Make("Maison2", 1, -2, 6) };

        var lover = events.AddComponent<AmourMove>();
        lover.homme = Make("Amoureux", 8, -2, 6);
        lover.homme.AddComponent<RotateCharacters>();
        lover.hommePositionStart = Make("AmoureuxDepart", 8, -2, 6);
        lover.hommePositionEnd = Make("Rendezvous1", 9.5f, -2, 2);
        var lover1 = events.AddComponent<AmourMove1>();
        lover1.homme = Make("Amoureuse", 11, -2, 6);
        lover1.homme.AddComponent<RotateCharacters>();
        lover1.hommePositionStart = Make("AmoureuseDepart", 11, -2, 6);
        lover1.hommePositionEnd = Make("Rendezvous2", 10, -2, 2);

        var dog = events.AddComponent<ChienMove>();
        dog.homme = Make("Chien", 14, -2, 6);
        dog.hommePositionStart = Make("Niche", 14, -2, 6);
        // The dog gets three end points and the guard two, where the other walkers have one.
        dog.hommePositionEnd = new[] { Make("Chien1", 15, -2, 2), Make("Chien2", 17, -2, 3), Make("Chien3", 16, -2, 5) };
        var guard = events.AddComponent<GardeMouv>();
        guard.homme = Make("Garde", -4, -2, 6);
        guard.hommePositionStart = Make("Caserne", -4, -2, 6);
        guard.hommePositionEnd = new[] { Make("Ronde1", -4, -2, 1), Make("Ronde2", 3, -2, 1) };
        var demonstrator = events.AddComponent<ManifScript>();
        demonstrator.homme = Make("Manifestant", -6, -2, 6);
        demonstrator.hommePositionStart = Make("ManifDepart", -6, -2, 6);
        demonstrator.hommePositionEnd = Make("ManifArrivee", 3, -2, 0);
        var merchant = events.AddComponent<Commercantpascontent>();
        merchant.homme = Make("Commercant", 16, -2, 6);
        merchant.hommePositionStart = Make("Echoppe", 16, -2, 6);
        merchant.hommePositionEnd = Make("Marche", 12, -2, 0);

        Make("Moulin", -8, 4, 8).AddComponent<RotateMoulin>();
        Make("Pretre", 12.5f, -2, 5).AddComponent<TurnPreast>();
        Make("PretrePos1", 11, -2, 4.5f);
        Make("PretrePos2", 14, -2, 4.5f);
        Make("Bedeau", 12.5f, -2, 4.5f).AddComponent<preastStay>();
        Make("Panneau", 3, -1, 0).AddComponent<FaceCamera>();
        Make("Nuage", 30, 12, 10).AddComponent<RectMouvement>();
        var walker = Make("Femme", 15, -2, -1);
        walker.AddComponent<PeopleAleaWalk>();
        walker.AddComponent<FemmeWalk>();
        var passer = Make("Passant", 18, -2, -0.5f);
        passer.AddComponent<PeopleAleaWalk>().finish = 2;
        passer.AddComponent<StraightWalkDestroy>();
    }

    // Villagers, militia and thieves come out of a door, cross a square and leave by another door.
    static void Crowd(GameObject events)
    {
        var doors = new[] { Make("Porte1", -6, -2, 8), Make("Porte2", 6, -2, 8), Make("Porte3", 16, -2, 8) };
        var squares = new[] { Make("Place1", 2, -2, 0), Make("Place2", 10, -2, 0) };
        var villagers = events.AddComponent<SpawnRandomPnj>();
        var militia = events.AddComponent<SpawnMiliceVoleur>();
        // A chained assignment, so all four fields hold the same array, and both spawners use the
        // same three doors to start and end.
        villagers.spawners = villagers.ends = militia.spawners = militia.ends = doors;
        villagers.mids = militia.mids = squares;
        // Range(2, 12) gives perso2V2 to perso13V2, and Range(1, 6) gives persomechant1 to
        // persomechant6; with perso3V3, that makes 19 paths.
        var paths = Enumerable.Range(2, 12).Select(i => "Perso/perso" + i + "V2")
            .Concat(Enumerable.Range(1, 6).Select(i => "Perso/persomechant" + i)).Append("Perso/Principaux/perso3V3");
        foreach (var path in paths)
        {
            // Stored under the full path, the key Resources.Load<GameObject> looks up, while the
            // prefab takes only the last segment as its name, such as perso3V3.
            Resources.prefabs[path] = Player.Prefab(path.Substring(path.LastIndexOf('/') + 1));
            // Every clone then carries PeoplewalkToPoint, and its spawn, mid and end are left
            // unset on the prefab.
            Resources.prefabs[path].AddComponent<PeoplewalkToPoint>();
        }
    }
}
