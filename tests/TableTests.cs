/*
 * Tests tables that carry a GuardaSol: placing an umbrella with E, the umbrella absorbing three
 * hits from gulls or droppings, the table then losing life and breaking only once, and the cart
 * that refills the player's potatoes. MiddleTable walks right for 0.4 seconds to reach "Mesa1".
 * Gull is SpawnerMira's gaivota90 prefab.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
    static GameObject Gull => Spawner("SpawnerMira").gaivota90;

    static GuardaSol MiddleTable()
    {
        QuietLevel();
        Engine.Run(.4f, KeyCode.RightArrow);
        return Named("Mesa1").GetComponent<GuardaSol>();
    }

    [Fact]
    public void AnUmbrellaTakesThreeHitsThenTheTableLosesLifeAndBreaksOnce()
    {
        var mesa = MiddleTable();
        Press(KeyCode.E);
        Press(KeyCode.E);
        // After two presses of E, the player's umbrella count is 1 and this table's umbrella and
        // its collision object are active.
        Assert.Equal(1, Player.numeroDeGuardaSois);
        Assert.True(mesa.comGuardaSol && mesa.guardaSolCollision.activeSelf);
        Assert.Contains("guardaSolAbrindo0", Engine.Sounds);

        HitFromAbove(Gull);
        // A dropping counts as an umbrella hit just like a gull, so after gull, Coco, gull the
        // third hit removes the umbrella.
        HitFromAbove(Coco);
        Assert.True(mesa.comGuardaSol);
        HitFromAbove(Gull);
        Assert.False(mesa.comGuardaSol || mesa.guardaSolCollision.activeSelf);
        Engine.Run(.3f);
        Assert.False(mesa.guardaSolChildren.GetComponent<SpriteRenderer>().enabled);
        // Life is still at its starting value of 3, because the umbrella took all three hits.
        Assert.Equal(3, mesa.vidaDaMesa);

        HitFromAbove(Gull);
        Assert.Equal(2, mesa.vidaDaMesa);
        // The potato sprite follows the table's life, so life 2 shows "batatas2".
        Assert.Equal("batatas2", mesa.batatas.GetComponent<SpriteRenderer>().sprite.name);

        Press(KeyCode.E);
        Place(Spawner("SpawnerKamikaze").gaivotaKamikaze, -2, -3, 3, 0);
        Engine.Run(.6f);
        // The umbrella stays up through the kamikaze gull, yet life still drops from 2 to 1.
        Assert.True(mesa.comGuardaSol);
        Assert.Equal(1, mesa.vidaDaMesa);

        HitFromAbove(Coco);
        HitFromAbove(Coco);
        HitFromAbove(Coco);
        HitFromAbove(Gull);
        Assert.Equal(0, mesa.vidaDaMesa);
        // The last hit takes life to 0 and the table count to 2. The extra gull below must not
        // lower the count again.
        Assert.Equal(2, Controller.numeroDeMesas);
        Assert.False(mesa.aboveMesaTrigger.activeSelf);
        HitFromAbove(Gull);
        Assert.Equal(2, Controller.numeroDeMesas);

        Player.numeroDeGuardaSois = 0;
        Engine.Run(1.6f, KeyCode.LeftArrow);
        Press(KeyCode.E);
        // With no umbrellas left, pressing E at "Mesa0" places nothing.
        Assert.False(Named("Mesa0").GetComponent<GuardaSol>().comGuardaSol);
    }

    [Fact]
    public void ANewUmbrellaTakesThreeHitsAgain()
    {
        var mesa = MiddleTable();
        Press(KeyCode.E);
        for (int i = 0; i < 3; i++) HitFromAbove(Gull);
        Assert.False(mesa.comGuardaSol);
        Press(KeyCode.E);
        HitFromAbove(Gull);
        Assert.True(mesa.comGuardaSol);
        // The umbrella's hit count resets when a new one is placed: one hit leaves it at 2.
        Assert.Equal(2, mesa.vidaDoGuardaSol);
    }

    [Fact]
    public void EAtTheCartFillsThePotatoesFromItAndItsSpriteFollowsItsCount()
    {
        QuietLevel();
        Player.numberOfPotatos = 3;
        Engine.Run(2, KeyCode.RightArrow);
        Press(KeyCode.E);
        var cart = Find<Carrinho>("Carrinho");
        // Seven potatoes move: the player goes from 3 to 10 and the cart goes down to 43.
        Assert.Equal((10, 43), (Player.numberOfPotatos, cart.numberOfPotatosInCart));
        Assert.Equal("CarrinhoAbrindo", cart.GetComponentInChildren<Animator>().state);
        Assert.Equal("PotatoIncreasedFeedBack", Player.potatoIncreasedFeedbackAnimation.GetComponent<Animator>().state);
        Assert.StartsWith("carrinho", Engine.Sounds.Last());

        // Select is lazy, so each count is set and run only when Assert.Equal enumerates the
        // sequence, in order.
        var sprites = new[] { 50, 45, 44, 16, 15, 1, 0 }.Select(count =>
        {
            cart.numberOfPotatosInCart = count;
            Engine.Run(0);
            return cart.GetComponentInChildren<SpriteRenderer>().sprite?.name;
        });
        // From the counts above, the sprite changes at 45/44 and 16/15. Counts from 15 down to 1
        // show "carrinho0", and an empty cart shows no sprite.
        Assert.Equal(new[] { "carrinho4", "carrinho3", "carrinho2", "carrinho1", "carrinho0", "carrinho0", null }, sprites);

        cart.numberOfPotatosInCart = 2;
        Player.numberOfPotatos = 0;
        Press(KeyCode.E);
        // The cart gives up only what it holds: with 2 in the cart, the player gets 2 and the cart
        // is emptied.
        Assert.Equal((2, 0), (Player.numberOfPotatos, cart.numberOfPotatosInCart));
    }
}
