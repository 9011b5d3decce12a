/*
 * Holds the arrow keys on a quiet level and checks the player's position, the sign of its x scale
 * and the "Correndo" flag. A zero-length run with no key clears the flag, and the player then
 * stays put, to one decimal place.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void ArrowsMoveThePlayerFlipItsSpriteAndSetTheRunAnimation()
    {
        QuietLevel();
        var player = Find("Player");
        var animator = player.GetComponent<Animator>();

        Engine.Run(1, KeyCode.LeftArrow);
        Assert.InRange(player.transform.position.x, -7.1f, -6.7f);
        Assert.True(player.transform.localScale.x < 0);
        Assert.True(animator.GetBool("Correndo"));

        Engine.Run(0);
        Assert.False(animator.GetBool("Correndo"));
        var x = player.transform.position.x;
        Engine.Run(1);
        Assert.Equal(x, player.transform.position.x, 1);

        Engine.Run(.5f, KeyCode.RightArrow);
        // Half a second to the right moves the player between 2.2 and 2.6 units from where it
        // stopped.
        Assert.InRange(player.transform.position.x, x + 2.2f, x + 2.6f);
        Assert.True(player.transform.localScale.x > 0);
    }
}
