/*
 * Drives the poster scene frame by frame through the Play helper and checks how cards move.
 * Hovering a card in the four-card hand lifts it and sets PosterCreator.posterState to 1. Pressing
 * the left button picks it (state 2), and dragging it to the wall and releasing places and numbers
 * it. The hand refills a frame later. Each test begins with Play.Load, so no test relies on state
 * left by another.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PosterTests
{
    /// <summary>
    /// A point on the wall plane. A picked card dragged here ends at x 24 and z -3.09, which is
    /// 0.04 in front of the point's z of -3.05.
    /// </summary>
    static readonly Vector3 wall = new Vector3(24, 2, -3.05f);

    [Fact]
    public void ACardIsLiftedPickedMovedOntoTheWallAndPlacedThenTheHandRefills()
    {
        Play.Load("ScenePrincipale2", null);
        var creator = Play.Get<PosterCreator>();
        Assert.Equal(4, creator.cardsInHand.Count);
        var card = creator.cardsInHand[1];
        Play.Hover(card);
        Assert.Equal(1, creator.posterState);
        Assert.Equal(card, creator.posterTouched);
        Assert.True(card.GetComponent<MouseInteraction>().mouse_On_Poster);
        Assert.Equal(-2, card.transform.position.y, 3);

        Play.Button(0, true);
        Play.Mouse(wall);
        Play.Frames(1);
        Assert.Equal(24, card.transform.position.x, 1);
        Assert.Equal(-3.09f, card.transform.position.z, 3);
        Play.Button(0, false);
        Play.Frames(1);
        Assert.True(card.GetComponent<Place_The_Poster>().onBoard);
        Assert.Equal(1, card.GetComponent<Place_The_Poster>().number);
        Assert.True(Play.Playing("event:/Pose affiche"));
        // The card leaves the hand in the same frame it is placed. Its replacement and the appear
        // sound only come one frame later, so the count drops to 3 and then returns to 4.
        Assert.Equal(3, creator.cardsInHand.Count);
        Play.Frames(1);
        Assert.True(Play.Playing("event:/Apparition affiche"));
        Assert.Equal(4, creator.cardsInHand.Count);
        Assert.DoesNotContain(card, creator.cardsInHand);
    }

    [Fact]
    public void HoveringAPlacedPosterThenACardStillPicksTheCard()
    {
        Play.Load("ScenePrincipale2");
        var placed = Play.Placed("Fete_N02");
        // Hovering a poster that is already on the wall for two frames must leave posterState at
        // 0. The card pick that follows shows this hover does not block the hand.
        Play.Mouse(placed.transform.position);
        Play.Frames(2);
        Assert.Equal(0, Play.Get<PosterCreator>().posterState);

        Play.Hover(Play.Get<PosterCreator>().cardsInHand[0]);
        Play.Button(0, true);
        Assert.Equal(2, Play.Get<PosterCreator>().posterState);
        Play.Button(0, false);
    }

    [Fact]
    public void ARightClickCancelsTheCardInEveryStep()
    {
        Play.Load("ScenePrincipale2");
        var creator = Play.Get<PosterCreator>();
        var card = creator.cardsInHand[2];
        Play.Hover(card);
        // Right-click is tried while the card is only hovered, then while it is picked, then while
        // it is dragged over the wall, and each time posterState must go back to 0.
        Play.Button(1, true);
        Assert.Equal(0, creator.posterState);
        Assert.True(Play.Playing("event:/Annulation Affiche"));
        Play.Button(1, false);

        Play.Hover(card);
        Play.Button(0, true);
        Play.Button(1, true);
        Assert.Equal(0, creator.posterState);
        Play.Button(1, false);
        Play.Button(0, false);

        Play.Hover(card);
        Play.Button(0, true);
        Play.Mouse(wall);
        Play.Frames(1);
        Play.Button(1, true);
        Play.Button(0, false);
        Play.Button(1, false);
        Play.Frames(30);
        Assert.False(card.GetComponent<Place_The_Poster>().onBoard);
        Assert.Equal(-3, card.transform.position.y, 1);
        Assert.Equal(-4, card.transform.position.z, 3);
    }

    [Fact]
    public void EscapeQuits()
    {
        Play.Load("ScenePrincipale2");
        Play.Key("escape", true);
        Assert.True(Player.Quit);
    }

    [Fact]
    public void ANewerPlacedPosterRemovesTheOlderOneItCovers()
    {
        Play.Load("ScenePrincipale2");
        // Posters 1 and 2 overlap at x 22 and 22.5, so the older one is removed. Poster 3 at x 25
        // is far enough away to stay.
        var older = Play.Placed("Fete_N01", 22, 1, 1);
        var newer = Play.Placed("Fete_N02", 22.5f, 1.2f, 2);
        var apart = Play.Placed("Fete_N03", 25, 1, 3);
        Play.Frames(1);
        // The check uses == so that UnityEngine.Object equality decides whether the destroyed
        // poster counts as gone.
        Assert.True(older == null);
        Assert.True(newer != null);
        Assert.True(apart != null);
    }

    [Fact]
    public void OnlyTwoNumberedPostersOnTheWallCoverEachOther()
    {
        Play.Load("ScenePrincipale2");
        // A poster numbered 0, and one whose onBoard is set to false, both survive a newer poster
        // that overlaps them.
        var unnumbered = Play.Placed("Fete_N01", 22, 1, 0);
        Play.Placed("Fete_N02", 22.5f, 1, 2);
        var inHand = Play.Placed("Fete_N03", 24.5f, 1, 1);
        inHand.GetComponent<Place_The_Poster>().onBoard = false;
        Play.Placed("Fete_N04", 24, 1, 3);
        Play.Frames(1);
        Assert.True(unnumbered != null);
        Assert.True(inHand != null);
    }

    [Fact]
    public void ScrollingZoomsInAndOutAndCardsAreHandledOnlyWhenZoomedOut()
    {
        Play.Load("ScenePrincipale2");
        var zoom = Camera.main.GetComponent<ZoomCamera>();
        var creator = Play.Get<PosterCreator>();
        // Scrolling up for 80 frames zooms in to position 1, with the camera z near -7.7, and
        // hovering then selects nothing. Scrolling down returns the camera to exactly (14.2, 1.2,
        // -30), and selection works again.
        Input.scroll = 1;
        Play.Frames(80);
        Assert.Equal(1, zoom.position);
        Assert.InRange(Camera.main.transform.position.z, -7.8f, -7.66f);
        Play.Hover(creator.cardsInHand[0]);
        Assert.Equal(0, creator.posterState);

        Input.scroll = -1;
        Play.Frames(80);
        Assert.Equal(0, zoom.position);
        Assert.Equal(new Vector3(14.2f, 1.2f, -30), Camera.main.transform.position);
        Play.Hover(creator.cardsInHand[0]);
        Assert.Equal(1, creator.posterState);
    }
}
