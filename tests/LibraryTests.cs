/*
 * Tests several small components by building their objects by hand instead of taking them from a
 * scene. Speaker wires a balloon prefab to a BalloonScript and a DialogueSystem, and returns the
 * speaker together with a separate target, so the balloon tests can check text, colours,
 * parenting, following and removal. The remaining tests cover UIItemScript's display calls, the
 * copy that InventoryResources hands out, the default result of Action.ExecuteAction, and
 * BulletAttribute's private Reset.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LibraryTests : GameTest
{
    /// <summary>
    /// Declares no members, so ExecuteAction runs the inherited behaviour, which the test expects
    /// to return true even for a null argument.
    /// </summary>
    class Instantaneous : Action { }

    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts from a freshly loaded
    /// MainMenu.
    /// </summary>
    public LibraryTests() => Engine.LoadScene("MainMenu");

    static (DialogueSystem, GameObject) Speaker()
    {
        var balloon = Engine.Prefab("Balao");
        // This one-unit upward offset shows in later positions: a target at (3,2,0) puts the
        // balloon at (3,3,0), and a speaker at (-2,0,0) puts it at (-2,1,0).
        balloon.transform.localPosition = new Vector3(0, 1, 0);
        var script = balloon.AddComponent<BalloonScript>();
        script.background = balloon.AddComponent<SpriteRenderer>();
        var text = new GameObject("Texto");
        // Passing false keeps the text at its local zero, so it sits on the balloon rather than
        // staying where it was created.
        text.transform.SetParent(balloon.transform, false);
        script.dialogueText = text.AddComponent<TextMeshProUGUI>();
        var speaker = new GameObject("Falante").AddComponent<DialogueSystem>();
        speaker.balloonPrefab = balloon;
        return (speaker, new GameObject("Alvo"));
    }

    [Fact]
    public void ABalloonShowsItsTextFollowsItsTargetAndGoesAfterItsTime()
    {
        var (speaker, target) = Speaker();
        // The assertion below shows the mapping: the first colour (red) goes to the background and
        // the second (blue) goes to the text.
        var balloon = speaker.CreateBalloon("Olá", false, KeyCode.None, 2, new Color(1, 0, 0), new Color(0, 0, 1), target.transform);
        Assert.Equal(("Olá", new Color(0, 0, 1), new Color(1, 0, 0)), (balloon.dialogueText.text, balloon.dialogueText.color, balloon.background.color));
        Assert.Same(speaker.transform, balloon.transform.parent);

        target.transform.position = new Vector3(3, 2, 0);
        Engine.Run(1);
        Assert.Equal(new Vector3(3, 3, 0), balloon.transform.position);
        // This brings the total to 2.1 seconds, just past the 2-second lifetime, and Unity's ==
        // null is true once the object is destroyed.
        Engine.Run(1.1f);
        Assert.True(balloon == null);
    }

    [Fact]
    public void ABalloonOnAKeyStaysUntilTheKeyAndFollowsItsSpeakerWithoutATarget()
    {
        var (speaker, _) = Speaker();
        speaker.transform.position = new Vector3(-2, 0, 0);
        // The lifetime is 1 second, but the balloon is still alive after 3 seconds, so in key mode
        // only the key removes it.
        var balloon = speaker.CreateBalloon("Aperte", true, KeyCode.Return, 1, Color.white, Color.white);
        Engine.Run(3);
        // No target was passed, so the balloon follows its speaker with the same offset.
        Assert.Equal(new Vector3(-2, 1, 0), balloon.transform.position);
        Press(KeyCode.Return);
        Assert.True(balloon == null);
    }

    [Fact]
    public void TheSmallPartsDoWhatTheySay()
    {
        var item = new GameObject("Item").AddComponent<UIItemScript>();
        item.resourceAmount = item.gameObject.AddComponent<Text>();
        item.resourceIcon = item.gameObject.AddComponent<Image>();
        var icon = new Sprite { name = "concha" };
        item.ShowNumber(-3);
        item.DisplayIcon(icon);
        Assert.Equal(("-3", icon), (item.resourceAmount.text, item.resourceIcon.sprite));

        var inventory = new InventoryResources { resourcesTypes = new List<string> { "batata", "guarda-sol" } };
        var types = inventory.GetResourceTypes();
        types[0] = "coco";
        // The list was edited after it was returned, and the inventory still reads "batata", so
        // GetResourceTypes returns a copy.
        Assert.Equal(new[] { "coco", "guarda-sol" }, types);
        Assert.Equal("batata", inventory.resourcesTypes[0]);

        Assert.True(new GameObject().AddComponent<Instantaneous>().ExecuteAction(null));
    }

    [Fact]
    public void ABulletsResetGivesItATrigger2DColliderOnlyWhenItHasNone()
    {
        // Reset is a non-public instance method, so the test finds it through reflection and
        // invokes it the way Unity would.
        var reset = typeof(BulletAttribute).GetMethod("Reset", BindingFlags.Instance | BindingFlags.NonPublic);
        var bare = new GameObject("Tiro").AddComponent<BulletAttribute>();
        reset.Invoke(bare, null);
        Assert.True(bare.GetComponent<Collider2D>().isTrigger);

        var round = new GameObject("Redondo");
        round.AddComponent<CircleCollider2D>();
        reset.Invoke(round.AddComponent<BulletAttribute>(), null);
        // This object already had a CircleCollider2D, so Reset must not add a second collider.
        Assert.Single(round.GetComponents<Collider2D>());
    }
}
