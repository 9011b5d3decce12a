/*
 * Plays through the Tutorial scene one step at a time. Each step optionally walks right first,
 * checks that the step's hint is visible, presses the step's key, and then expects the hint to be
 * hidden and the panel text to name the next step. After Space, the panel closes, gulls and a
 * power-up appear, and the level timer starts counting down.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    [Fact]
    public void EachStepHidesItsHintThenThePanelClosesAndTheSpawnersStart()
    {
        Engine.LoadScene("Tutorial");
        Engine.Run(4);
        // The TutorialController is found by scanning every live object for the component.
        var tutorial = Engine.Live.Select(g => g.GetComponent<TutorialController>()).First(t => t != null);
        // No gulls exist before the steps are done.
        Assert.Empty(All("Gaivota"));

        (string key, float walk, GameObject hint, string next)[] steps =
        {
            ("left", 0, tutorial.leftButton, "seta da direita"),
            ("right", 0, tutorial.rightButton, "na mesa"),
            ("e", .4f, tutorial.mesaButton, "no carrinho"),
            ("e", 1.6f, tutorial.carButton, "espaço"),
        };
        foreach (var (key, walk, hint, next) in steps)
        {
            if (walk > 0) Engine.Run(walk, KeyCode.RightArrow);
            Assert.True(hint.activeSelf);
            // "left" and "right" map to the arrow keys, and every other step presses E.
            Press(key == "left" ? KeyCode.LeftArrow : key == "right" ? KeyCode.RightArrow : KeyCode.E);
            Assert.False(hint.activeSelf);
            Assert.Contains(next, tutorial.tutorialPanelText.text);
        }
        // The "na mesa" step leaves exactly one table with its umbrella up.
        Assert.Single(All("Mesa"), m => m.GetComponent<GuardaSol>().comGuardaSol);

        Press(KeyCode.Space);
        Assert.False(tutorial.spaceButton.activeSelf);
        Assert.False(tutorial.tutorialPanel.activeSelf);
        Assert.True(tutorial.tutorialEnded);
        Assert.NotEmpty(All("Gaivota"));
        Assert.NotNull(Find("PowerUP"));
        var time = Controller.tempoDeFase;
        Engine.Run(1);
        // The level timer counts down at one unit per second, checked to one decimal place.
        Assert.Equal(time - 1, Controller.tempoDeFase, 1);
    }
}
