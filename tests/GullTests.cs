using System.Linq;
using UnityEngine;
using Xunit;

public class GullTests : GameTest
{
    static GameObject Gull => Spawner("SpawnerMira").gaivota90;

    [Fact]
    public void TheSpawnersSendTheirGullsAtTheAimersAngleAndOnePowerUp()
    {
        Engine.LoadScene("Fase_01");
        var aimer = Spawner("SpawnerMira");
        var angle = 0;
        while (Find("Gaivota") == null)
        {
            angle = aimer.rotateObject.rotationToGo;
            Engine.Run(0);
        }
        var gull = Find("Gaivota");
        Vector2 expected = Quaternion.Euler(0, 0, angle) * new Vector2(0, -3);
        Assert.Equal(expected.x, gull.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(angle > 1, gull.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(angle > 1 || angle < -1 ? "Gaivota45" : "Gaivota90", gull.name);
        Assert.Equal(3.9f, aimer.spawnDelay, 3);

        Engine.Run(9.3f);
        var live = Engine.Live.ToList();
        Assert.Contains(live, g => g.GetComponent<GaivotaHorizontal>() != null);
        Assert.Contains(live, g => g.tag == "GaivotaKamikaze");
        Assert.Contains(live, g => g.GetComponent<Gaivota>()?.gaivotaSplit == true);
        Assert.Single(All("PowerUP"));
        Assert.True(Spawner("SpawnerPowerUp").isSpawnStoped);

        aimer.spawnDelay = 1.05f;
        Engine.Run(4);
        Assert.Equal(1, aimer.spawnDelay);
    }

    [Fact]
    public void AKilledSplitGullStopsItsOwnSpawners()
    {
        QuietLevel();
        var split = Place(Spawner("SpawnerSplit").gaivotaSplit, 0, 3);
        Engine.Run(2.1f);
        Assert.Equal(3, All("Gaivota").Length);
        Place(Shooter.prefabToSpawn, 0, 3);
        Engine.Run(.1f);
        Assert.Empty(split.GetComponents<GaivotaSpawner>());
        Engine.Run(2);
        Assert.Equal(2, All("Gaivota").Length);
    }

    [Fact]
    public void APotatoKillsAGullThatScoresEatsAndFliesOffShrinking()
    {
        QuietLevel();
        MyGameController.persistentScore = 7;
        var gull = Place(Gull, -.8f, 0);
        Press(KeyCode.Space);
        Engine.Run(.3f);
        Assert.Equal((10, 17), (Controller.score, MyGameController.persistentScore));
        Assert.StartsWith("comendoNoAr", Engine.Sounds.Last());
        Assert.Equal("GaivotaIndoEmbora", gull.GetComponent<Animator>().state);
        Assert.Equal(new Vector2(-5, 3), gull.GetComponent<Rigidbody2D>().velocity);
        var scale = gull.transform.localScale.x;
        Engine.Run(.5f);
        Assert.True(gull.transform.localScale.x < scale);
        Engine.Run(.5f);
        Assert.True(gull == null);
    }

    [Fact]
    public void AGullAtTheFinishCostsHalfItsScoreFlooredAndOneAtATableDiesThereForNothing()
    {
        QuietLevel();
        Controller.score = 3;
        MyGameController.persistentScore = 12;
        var finished = Place(Gull, 10, -4.4f, 0, -3);
        Engine.Run(.3f);
        Assert.True(finished == null);
        Assert.Equal((0, 7), (Controller.score, MyGameController.persistentScore));

        var eater = Place(Gull, 0, -1, 0, -3);
        Engine.Run(.5f);
        Assert.False(eater.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal((0, 7), (Controller.score, MyGameController.persistentScore));
        Assert.Equal(2, Named("Mesa1").GetComponent<GuardaSol>().vidaDaMesa);
        Assert.Contains(Engine.Sounds, s => s.StartsWith("comendoNaMesa"));
        Engine.Run(1);
        Assert.True(eater == null);
    }

    [Fact]
    public void ALateralGullDropsOnceWhenTheChanceAllowsAndTheDroppingSplatsOnTheTable()
    {
        QuietLevel();
        var lateral = Spawner("SpawnerLateral").gaivotaDefeca;
        Controller.chanceToSpawnGaivotaCoco = -1;
        Place(lateral, -8, 2, 3, 0);
        Engine.Run(5);
        Assert.Empty(All("Coco"));

        Controller.chanceToSpawnGaivotaCoco = 100;
        Place(lateral, -8, 2, 3, 0);
        Engine.Run(1);
        var coco = Find("Coco");
        Assert.Contains(Engine.Sounds, s => s.StartsWith("cocoSaindo"));
        Assert.StartsWith("cocoCaindo", Engine.Sounds.Last());
        Engine.Run(1);
        Assert.StartsWith("cocoEspatifando", Engine.Sounds.Last());
        Assert.Equal(2, Named("Mesa0").GetComponent<GuardaSol>().vidaDaMesa);
        Engine.Run(3);
        Assert.True(coco == null);
        Assert.Empty(All("Coco"));
    }
}
