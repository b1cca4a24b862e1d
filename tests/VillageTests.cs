/*
 * Checks how the village reacts to posters and gauges. Each test loads the scene, advances a fixed
 * number of frames with Play.Frames, then reads named object positions, FMOD event playback and
 * component flags. At and Near look objects up by their scene names, so every assertion depends on
 * those names. Covered are the festive scenes raised by placed posters, garbage tied to
 * City.fillAmountWealth, the guillotine and church sequences, the walking crowd and its spawn
 * rates, and the ambient animations.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class VillageTests
{
    /// <summary>
    /// If no object has the name, Find returns null and reading .transform throws, so a missing
    /// name fails the test with an exception.
    /// </summary>
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    // The movers stop within 0.11 of their mark.
    static bool Near(string mark, string mover) => Vector3.Distance(At(mark), At(mover)) <= 0.11f;

    [Fact]
    public void PlacedPostersSetOffTheVillageScenesUntilTheyAreGone()
    {
        Play.Load("ScenePrincipale2");
        // Eleven posters are placed at once. After 100 frames the four scene objects, the minstrel
        // at the stage, some Menestrel0 event, the applause and the turning couple must all be
        // present, the other villagers must have left their marks, and there is no garbage.
        var posters = new[] { "Fete_N01", "Fete_N02", "Fete_N03", "Fete_N04", "Fete_N05", "Village_N01", "Village_N02", "Village_N04", "Village_N05", "Trouble_N02", "Taxe_N02" }
            .Select(name => Play.Placed(name)).ToList();
        Play.Frames(100);
        foreach (var scene in new[] { "tonneau", "feteNational", "feteFleur", "fetevin" })
            Assert.NotNull(GameObject.Find(scene));
        Assert.True(Near("Estrade", "Menestrel"));
        Assert.Contains(FMODUnity.RuntimeManager.Instances, s => s.path.StartsWith("event:/Menestrel0") && s.playing);
        Assert.True(Play.Playing("event:/Applaudissement"));
        Assert.True(GameObject.Find("Amoureux").GetComponent<RotateCharacters>().enabled);
        Assert.NotEqual(At("Caserne"), At("Garde"));
        Assert.NotEqual(At("Niche"), At("Chien"));
        Assert.NotEqual(At("AmoureuseDepart"), At("Amoureuse"));
        Assert.NotEqual(At("ManifDepart"), At("Manifestant"));
        Assert.NotEqual(At("Echoppe"), At("Commercant"));
        Assert.Null(GameObject.Find("ordures"));

        // Destroying every placed poster and waiting 300 frames must undo all of it. The scenes
        // are gone, MenestrelMove is off, the applause has stopped and the movers are back near
        // their marks.
        posters.ForEach(Object.Destroy);
        Play.Frames(300);
        foreach (var scene in new[] { "tonneau", "feteNational", "feteFleur", "fetevin" })
            Assert.Null(GameObject.Find(scene));
        Assert.False(Play.Get<MenestrelMove>().activated);
        Assert.False(Play.Playing("event:/Applaudissement"));
        Assert.True(Near("Coulisse", "Menestrel"));
        Assert.True(Near("Echoppe", "Commercant"));
        Assert.True(Near("ManifDepart", "Manifestant"));
        Assert.True(Near("AmoureuxDepart", "Amoureux"));
    }

    [Fact]
    public void GarbageLiesAroundWhileTheVillageIsPoor()
    {
        Play.Load("ScenePrincipale2");
        Play.Placed("Fete_N04");
        var city = Play.Get<City>();
        // At wealth 0.1 the plain and plant garbage appear but the wine garbage does not. At 0.5
        // both are gone one frame later.
        city.fillAmountWealth = 0.1f;
        Play.Frames(1);
        Assert.NotNull(GameObject.Find("ordures"));
        Assert.NotNull(GameObject.Find("orduresAndPlant"));
        Assert.Null(GameObject.Find("orduresAndWine"));

        city.fillAmountWealth = 0.5f;
        Play.Frames(1);
        Assert.Null(GameObject.Find("ordures"));
        Assert.Null(GameObject.Find("orduresAndPlant"));
    }

    [Fact]
    public void AnExecutionPosterRunsTheGuillotineBackToRest()
    {
        Play.Load("ScenePrincipale2", "Execution_N01");
        Play.PlaceFromHand();
        var guillotine = Play.Get<GuillotineMove>();
        Assert.True(guillotine.activated);
        Assert.NotNull(GameObject.Find("Condamne"));
        // Timeline in frames: by 170 the Execution event plays. By 195 the corpse has replaced the
        // condemned and the head has left TeteDepart. By 395 the run is over, head and corpse are
        // gone, the blade is at LameHaut, and the object held in guillotine.tete is back at
        // TeteDepart.
        Play.Frames(170);
        Assert.True(Play.Playing("event:/Execution"));
        Play.Frames(25);
        Assert.Null(GameObject.Find("Condamne"));
        Assert.NotNull(GameObject.Find("Cadavre"));
        Assert.NotEqual(At("TeteDepart"), At("Tete"));

        Play.Frames(200);
        Assert.False(guillotine.activated);
        Assert.Null(GameObject.Find("Tete"));
        Assert.Null(GameObject.Find("Cadavre"));
        Assert.Equal(At("LameHaut"), At("Lame"));
        Assert.Equal(At("TeteDepart"), guillotine.tete.transform.position);
    }

    [Fact]
    public void ClickingTheGuillotineDropsTheBladeOnlyWhenNoExecutionRuns()
    {
        Play.Load("ScenePrincipale2");
        // While activated is set, a click on the guillotine plays nothing. After 400 frames the
        // run has ended, and the same click drops the blade to LameBas within 70 frames and raises
        // it back to LameHaut height 60 frames later.
        Play.Get<GuillotineMove>().activated = true;
        Play.Mouse(At("Guillotine"));
        Play.Button(0, true);
        Play.Button(0, false);
        Assert.False(Play.Playing("event:/GuillotineInteract"));

        Play.Frames(400);
        Play.Button(0, true);
        Play.Button(0, false);
        Assert.True(Play.Playing("event:/GuillotineInteract"));
        Play.Frames(70);
        Assert.Equal(At("LameBas"), At("Lame"));
        Play.Frames(60);
        Assert.Equal(At("LameHaut").y, At("Lame").y, 1);
    }

    [Fact]
    public void AChurchPosterRingsTheBellsAndRunsTheProcessionBackToRest()
    {
        Play.Load("ScenePrincipale2", "FOND_EGLISE1");
        // The second of the faithful stands farther back: the procession waits for both.
        GameObject.Find("Fidele2").transform.position = GameObject.Find("FideleDepart2").transform.position = new Vector3(13, -2, 5);
        Play.PlaceFromHand();
        var church = Play.Get<EgliseMove>();
        Assert.True(church.activated);
        Assert.True(Play.Playing("event:/Cloches"));
        // The bells start as soon as the poster is placed. The door sound starts between frames 45
        // and 60. By frame 160 the first of the faithful is past x 8, and by 360 everyone is back
        // at rest.
        Play.Frames(45);
        Assert.False(Play.Playing("event:/Porte Eglise"));
        Play.Frames(15);
        Assert.True(Play.Playing("event:/Porte Eglise"));
        Play.Frames(100);
        Assert.True(At("Fidele1").x < 8);

        Play.Frames(200);
        Assert.False(church.activated);
        Assert.True(Near("FideleDepart1", "Fidele1"));
        Assert.True(Near("FideleDepart2", "Fidele2"));
    }

    [Fact]
    public void ClickingTheBellRingsAndSwingsIt()
    {
        Play.Load("ScenePrincipale2");
        var rest = At("Cloche");
        Play.Mouse(rest);
        Play.Button(0, true);
        Play.Button(0, false);
        Assert.True(Play.Playing("event:/ClocheInteract"));
        Play.Frames(20);
        Assert.NotEqual(rest, At("Cloche"));
    }

    [Fact]
    public void VillagersSpawnAtADoorCrossASquareAndLeave()
    {
        Play.Load("ScenePrincipale2");
        // After 80 frames exactly one walker exists, since Single throws otherwise. It is a V2
        // clone whose spawn differs from its end, ending at a door and crossing Place1 or Place2.
        // It leaves its spawn within 10 frames and is destroyed within 600 more.
        Play.Frames(80);
        var walker = Object.FindObjectsOfType<PeoplewalkToPoint>().Single();
        Assert.EndsWith("V2(Clone)", walker.name);
        Assert.NotSame(walker.spawn, walker.end);
        Assert.StartsWith("Porte", walker.end.name);
        Assert.Contains(walker.mid.name, new[] { "Place1", "Place2" });
        Play.Frames(10);
        Assert.NotEqual(walker.spawn.transform.position, walker.transform.position);

        Play.Frames(600);
        Assert.True(walker == null);
    }

    [Fact]
    public void TheCrowdSpawnsFasterWithDemonstrationsAndWhenAllGaugesAreLow()
    {
        Play.Load("ScenePrincipale2");
        var crowd = Play.Get<SpawnRandomPnj>();
        // Spawn rates traced: 1.5 by default, and 1 while the Village_N03 poster is up with MANIF
        // playing. The rate returns to 1.5 two frames after that poster is destroyed, and drops to
        // 0.15 after key y, with MANIF playing again.
        Assert.Equal(1.5f, crowd.spawnFreq, 4);
        var demonstration = Play.Placed("Village_N03");
        Play.Frames(1);
        Assert.Equal(1f, crowd.spawnFreq, 4);
        Assert.True(Play.Playing("event:/MANIF"));

        Object.Destroy(demonstration);
        Play.Frames(2);
        Assert.False(Play.Playing("event:/MANIF"));
        Assert.Equal(1.5f, crowd.spawnFreq, 4);
        Play.Key("y", true);
        Play.Frames(1);
        Assert.Equal(0.15f, crowd.spawnFreq, 4);
        Assert.True(Play.Playing("event:/MANIF"));
    }

    [Fact]
    public void ThievesComeFirstWhenOrderIsLowMilitiaWhenItIsHighAndBothInBetween()
    {
        List<string> Walkers() => Object.FindObjectsOfType<PeoplewalkToPoint>().Select(w => w.name).ToList();

        Play.Load("ScenePrincipale2");
        // Key y brings thieves (names starting persomechant) within 240 frames and no perso3V3.
        // Key i brings perso3V3 within 360 frames and no thieves. Key u brings both within 410.
        Play.Key("y", true);
        Play.Frames(240);
        var names = Walkers();
        Assert.Contains(names, n => n.StartsWith("persomechant"));
        Assert.DoesNotContain("perso3V3(Clone)", names);

        Play.Load("ScenePrincipale2");
        Play.Key("i", true);
        Play.Frames(360);
        names = Walkers();
        Assert.Contains("perso3V3(Clone)", names);
        Assert.DoesNotContain(names, n => n.StartsWith("persomechant"));

        // Each keeps its own timer: thieves every 6 s do not hold back militia every 8 s.
        Play.Load("ScenePrincipale2");
        Play.Key("u", true);
        Play.Frames(410);
        names = Walkers();
        Assert.Contains("perso3V3(Clone)", names);
        Assert.Contains(names, n => n.StartsWith("persomechant"));        Assert.All(Object.FindObjectsOfType<PeoplewalkToPoint>(), walker => Assert.NotSame(walker.spawn, walker.end));
    }

    [Fact]
    public void TheAmbientPiecesMove()
    {
        Play.Load("ScenePrincipale2");
        var mill = GameObject.Find("Moulin").transform.rotation;
        var priest = GameObject.Find("Pretre").transform.rotation;
        var cloud = At("Nuage");
        // After 30 frames the mill has turned and the cloud has moved 4.5 toward negative x, which
        // is 0.15 per frame. QuestExecutionner.newEvent also reads 1.
        Play.Frames(30);
        Assert.NotEqual(mill, GameObject.Find("Moulin").transform.rotation);
        Assert.Equal(cloud.x - 4.5f, At("Nuage").x, 2);
        var sign = GameObject.Find("Panneau").transform;
        // The sign's forward is its rotation applied to +Z. Its x must match, to three places, the
        // x of the unit vector pointing toward the camera.
        var facing = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, sign.rotation);
        var toCamera = Camera.main.transform.position - sign.position;
        Assert.Equal(toCamera.x / toCamera.magnitude, facing.X, 3);
        Assert.Equal(1, Play.Get<QuestExecutionner>().newEvent);

        // By frame 730 the priest has rotated, the Bedeau stands at PretrePos2, and Femme and
        // Passant are gone.
        Play.Frames(700);
        Assert.NotEqual(priest, GameObject.Find("Pretre").transform.rotation);
        Assert.Equal(At("PretrePos2"), At("Bedeau"));
        Assert.Null(GameObject.Find("Femme"));
        Assert.Null(GameObject.Find("Passant"));
    }
}
