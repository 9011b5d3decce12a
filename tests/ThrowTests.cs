/*
 * Tests throwing. Space throws a spinning potato that costs one and is rate-limited, potatoes come
 * back through pickups and power-ups, and the ultimate bar fills so Q can throw the special
 * potato. It also checks that the special potato kills gulls and clears droppings while it stays
 * in play. Most checks read Player, Controller, the recorded sounds and the live "Tiro" objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ThrowTests : GameTest
{
    [Fact]
    public void SpaceThrowsASpinningPotatoThatCostsOneNoFasterThanTheRateAndVanishes()
    {
        QuietLevel();
        Press(KeyCode.Space);
        var potato = Find("Tiro");
        Assert.Equal(4, Player.numberOfPotatos);
        Assert.Equal(1, potato.GetComponent<BulletAttribute>().playerId);
        // The potato leaves at a rotation between 78 and 80 degrees, and a non-zero angular
        // velocity shows it is spinning.
        Assert.InRange(potato.transform.eulerAngles.z, 78, 80);
        Assert.NotEqual(0, potato.GetComponent<Rigidbody2D>().angularVelocity);
        Assert.StartsWith("arremesso", Engine.Sounds.Last());

        Engine.Run(1, KeyCode.Space);
        // Holding Space for a full second throws only two more potatoes, from 4 down to 2, which
        // shows the throw rate limit.
        Assert.Equal(2, Player.numberOfPotatos);
        Engine.Run(5);
        Assert.True(potato == null);

        Player.numberOfPotatos = 0;
        var flying = All("Tiro").Length;
        Press(KeyCode.Space);
        Assert.Equal("semBatata0", Engine.Sounds.Last());
        // With no potatoes, Space plays "semBatata0" and the number of flying potatoes stays the
        // same.
        Assert.Equal(flying, All("Tiro").Length);
    }

    [Fact]
    public void APotatoIsRefundedOnThePlayerDestroysADroppingAndCollectsAPowerUp()
    {
        QuietLevel();
        var back = Place(Shooter.prefabToSpawn, -2, -1);
        Engine.Run(1);
        // The returning potato placed near the player is gone within a second and raises the count
        // to 6.
        Assert.True(back == null);
        Assert.Equal(6, Player.numberOfPotatos);

        Press(KeyCode.Space);
        var potato = Find("Tiro");
        // The dropping is placed 0.2 units right of and 1.5 units above the thrown potato, so they
        // meet. Both are destroyed within half a second.
        var coco = Place(Coco, potato.transform.position.x + .2f, potato.transform.position.y + 1.5f);
        Engine.Run(.5f);
        Assert.True(potato == null && coco == null);

        Spawner("SpawnerPowerUp").DelayedSpawn();
        var powerUp = Find("PowerUP");
        Engine.Run(5.3f);
        Press(KeyCode.Space);
        Engine.Run(1);
        Assert.True(powerUp == null);
        Assert.Empty(All("Tiro"));
        // After the throw, the power-up and every potato are gone, and the player has 3 umbrellas.
        Assert.Equal(3, Player.numeroDeGuardaSois);
    }

    [Fact]
    public void TheBarFillsThenQThrowsTheSpecialPotatoThatBurstsIntoPotatoes()
    {
        QuietLevel();
        var bar = Named("UltimateBar").GetComponent<UltimateBar>();
        Engine.Run(5);
        Assert.Equal("barra6", bar.spriteNormal.GetComponent<SpriteRenderer>().sprite.name);
        Press(KeyCode.Q);
        // After 5 seconds the bar shows "barra6" but is not full, so Q throws nothing.
        Assert.Empty(All("TiroUltimate"));

        Engine.Run(5);
        Assert.Equal(1, Controller.progressToUlt);
        Assert.True(bar.spriteAnimada.activeSelf && bar.qButton.activeSelf);
        Assert.Equal("UltimatePoping", bar.anim.state);
        Assert.Contains("ultimatePronta0", Engine.Sounds);

        Press(KeyCode.Q);
        var special = Find("TiroUltimate");
        // Throwing the special potato resets progress to at most 0.01 and hides the Q hint.
        Assert.InRange(Controller.progressToUlt, 0, .01f);
        Assert.False(bar.qButton.activeSelf);
        Engine.Run(1.6f);
        var pieces = All("TiroUltimate").Where(t => t != special).Select(t => t.GetComponent<Rigidbody2D>().velocity);
        // Velocities are rounded so that near-equal values merge. Four distinct pairs mean the
        // burst sends its pieces in four different directions.
        Assert.Equal(4, pieces.Select(v => (MathF.Round(v.x), MathF.Round(v.y))).Distinct().Count());
        Assert.False(special.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void ASpecialPotatoKillsGullsForFiveLessWithoutBeingUsedUpAndClearsDroppings()
    {
        QuietLevel();
        MyGameController.persistentScore = 20;
        var gull = Spawner("SpawnerMira").gaivota90;
        var gulls = new[] { Place(gull, 3, -1), Place(gull, 3, -2.6f) };
        var coco = Place(Coco, 3, -.3f);
        var special = Place(Shooter.prefabToSpawnUltimate, 3, 0);
        Engine.Run(1);
        Assert.All(gulls, g => Assert.False(g.GetComponent<BoxCollider2D>().enabled));
        // Two gulls add 10 to score, 5 each, and persistentScore goes from 20 to 30. The special
        // potato survives while the dropping is destroyed.
        Assert.Equal((10, 30), (Controller.score, MyGameController.persistentScore));
        Assert.True(special != null && coco == null);
    }
}
