using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    static string Shown(string name) => Named(name).GetComponent<TextMeshProUGUI>().text;

    static void BreakTable(float x)
    {
        for (int i = 0; i < 3; i++)
        {
            HitFromAbove(Spawner("SpawnerMira").gaivota90, x);
        }
    }

    [Fact]
    public void AtTimeUpTheSpawnersStopThenTheScoreScreenTheFadeAndTheNextLevel()
    {
        QuietLevel();
        MyGameController.persistentScore = 40;
        Controller.tempoDeFase = 1;
        Engine.Run(1.1f);
        Assert.All(All("Spawner"), s => Assert.True(s.GetComponent<GaivotaSpawner>().isSpawnStoped));
        Assert.Equal(340, MyGameController.persistentScore);
        Engine.Run(2.8f);
        Assert.False(Controller.endScoreScreen.activeSelf);
        Engine.Run(.3f);
        Assert.True(Controller.endScoreScreen.activeSelf);
        Assert.Equal(("Score = 0", "+ 300", "Final = 300"), (Shown("EndScore"), Shown("MesasBonus"), Shown("FinalScore")));
        Assert.StartsWith("personagemFeliz", Engine.Sounds.Last());
        Engine.Run(5);
        Assert.Equal("FadeOut", Named("LevelChanger").GetComponent<Animator>().state);
        Engine.Run(1.1f);
        Assert.Equal("Fase_02", Scene);
    }

    [Fact]
    public void TheBonusAddedIsTheOneShownWhenATableIsBroken()
    {
        QuietLevel("Fase_09");
        BreakTable(0);
        Controller.tempoDeFase = 0;
        Engine.Run(5);
        Assert.Equal("+ 200", Shown("MesasBonus"));
        Assert.Equal(200, MyGameController.persistentScore);
        Engine.Run(6);
        Assert.Equal("Credits", Scene);
    }

    [Fact]
    public void EscapeOrLosingEveryTableEndsTheGameAndGoesBackToTheMenu()
    {
        QuietLevel();
        MyGameController.persistentScore = 50;
        Press(KeyCode.Escape);
        Assert.True(Controller.gameOverPanel.activeSelf);
        Assert.Equal("SCORE 50", Shown("GameOverScore"));
        Assert.Equal(0, MyGameController.persistentScore);
        Assert.Contains(Engine.Sounds, s => s.StartsWith("personagemTriste"));
        Engine.Run(2.8f);
        Assert.Equal("Fase_01", Scene);
        Engine.Run(.3f);
        Assert.Equal("MainMenu", Scene);

        QuietLevel();
        BreakTable(-5);
        BreakTable(0);
        Assert.False(Controller.isGameOver);
        BreakTable(5);
        Assert.True(Controller.isGameOver && Controller.gameOverPanel.activeSelf);
    }

    [Fact]
    public void TheHudFollowsTheGame()
    {
        QuietLevel();
        Engine.Run(5);
        Assert.Equal(("0", "SCORE 0", "5", "2", "20"), (Shown("Score"), Shown("PersistentScore"), Shown("Batatas"), Shown("GuardaSois"), Shown("Timer")));
        Place(Spawner("SpawnerMira").gaivota90, -.8f, 0);
        Press(KeyCode.Space);
        Engine.Run(.4f, KeyCode.RightArrow);
        Press(KeyCode.E);
        Assert.Equal(("10", "SCORE 10", "4", "1"), (Shown("Score"), Shown("PersistentScore"), Shown("Batatas"), Shown("GuardaSois")));
        Assert.Equal("ScoreTextAnimation", Named("Score").GetComponent<Animator>().state);
    }

    [Fact]
    public void CloudsDriftAndWrapTheWaterFlipsAndTheSunSpins()
    {
        QuietLevel();
        var cloud = Named("Nuvem0").transform;
        var water = Named("Agua").GetComponent<SpriteRenderer>();
        var flips = 0;
        var x = cloud.position.x;
        var wrapped = false;
        var start = Time.time;
        var sun = Named("Sol").transform;
        var angle = sun.eulerAngles.z;
        for (int frame = 0; frame < 24 * 30 && !wrapped; frame++)
        {
            var flipped = water.flipX;
            Engine.Run(0);
            if (water.flipX != flipped) flips++;
            wrapped = cloud.position.x < x;
            if (!wrapped) x = cloud.position.x;
        }
        Assert.True(wrapped);
        Assert.InRange(x, 15, 15.1f);
        Assert.InRange(cloud.position.x, -13, -12.9f);
        var elapsed = Time.time - start;
        Assert.InRange(flips, 2 * elapsed - 1, 2 * elapsed);
        Assert.Equal((angle + 30 * elapsed) % 360, sun.eulerAngles.z, 0);
    }
}
