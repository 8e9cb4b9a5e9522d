/*
 * Exercises engine-facing components: the background's 3D layer, task and trigger counters, mouse
 * events, tinting through nested holders, weighted animation choice and cutscene particles. Events
 * the components raise are recorded as strings in scene.Raised, which the tests compare in order.
 */
using UnityEngine;
using Xunit;

public class EngineJobTests
{
    [Fact]
    public void TheBackgroundShowsItsThreeDimensionalLayer()
        => Assert.True(new Scene().Background.transform.Find("bg_3d").gameObject.activeSelf);

    [Fact]
    public void ATaskCompletesOnceItsCounterReachesTheTarget()
    {
        var scene = new Scene();
        // One call neither enables the collider nor raises anything.
        scene.Task.AddCounter();
        Assert.False(scene.TaskCollider.enabled);
        Assert.Empty(scene.Raised);
        scene.Task.AddCounter();
        scene.Task.AddCounter();
        Assert.True(scene.TaskCollider.enabled);
        // After three calls two completion events are recorded; the test pins that count, not
        // which calls raised them.
        Assert.Equal(new[] { "task complete", "task complete" }, scene.Raised);
    }

    [Fact]
    public void ATriggerFiresWhenItsCountRunsOutOrAtOnceOnComplete()
    {
        var scene = new Scene();
        scene.Trigger.DecCounter();
        Assert.Empty(scene.Raised);
        scene.Trigger.DecCounter();
        scene.Trigger.DecCounter();
        scene.Trigger.Complete();
        // Three decrements plus Complete record three events in all.
        Assert.Equal(3, scene.Raised.Count);
    }

    [Fact]
    public void EachMouseMessageRaisesItsOwnEvent()
    {
        var scene = new Scene();
        // The messages are sent out of their usual order to prove each maps to its own event
        // rather than to a position.
        foreach (var message in new[] { "OnMouseExit", "OnMouseDown", "OnMouseEnter", "OnMouseUp" })
            scene.Mouse.SendMessage(message);
        Assert.Equal(new[] { "mouse exit", "mouse down", "mouse enter", "mouse up" }, scene.Raised);
    }

    [Fact]
    public void AHolderTintsItsSubtreeAndPassesTheTintToNestedHolders()
    {
        var scene = new Scene();
        int tint = Shader.PropertyToID("_TintColor"), texture = Shader.PropertyToID("_MainTex"), other = Shader.PropertyToID("_Other");
        var block = new MaterialPropertyBlock();
        // A gray colour under another property must survive the holder writing its own values into
        // the same block.
        block.SetColor(other, Color.gray);
        scene.OuterRenderer.SetPropertyBlock(block);

        var red = new Color(1, 0, 0, 1);
        scene.Holder.TintColor = red;
        scene.Holder.MainTex = new Texture();

        scene.OuterRenderer.GetPropertyBlock(block);
        Assert.Equal(red, block.GetColor(tint));
        Assert.Equal(Color.gray, block.GetColor(other));
        Assert.Same(scene.Holder.MainTex, block.GetTexture(texture));
        scene.InnerRenderer.GetPropertyBlock(block);
        // The nested holder's renderer gets the tint but not the texture, which stays on the outer
        // renderer only.
        Assert.Equal(red, block.GetColor(tint));
        Assert.Null(block.GetTexture(texture));
    }

    [Theory]
    [InlineData(0f, 1f, 2)]
    [InlineData(1f, 0f, 1)]
    public void TheNextAnimationIsDrawnByWeight(float first, float second, int index)
    {
        var animator = new Scene().Animator;
        var next = new RandomNextAnimation { probabilities = { first, second } };
        next.SendMessage("Awake");
        // Twenty draws make a zero-weight entry being picked show up as a failure.
        for (int i = 0; i < 20; i++)
        {
            next.OnStateEnter(animator, default, 0);
            Assert.Equal(index, animator.GetInteger("transitionIndex"));
        }
    }

    [Fact]
    public void NoWeightsSetNoAnimation()
    {
        var scene = new Scene();
        var next = new RandomNextAnimation();
        next.SendMessage("Awake");
        next.OnStateEnter(scene.Animator, default, 0);
        // With no weights the animator integer stays at its default 0.
        Assert.Equal(0, scene.Animator.GetInteger("transitionIndex"));
    }

    [Fact]
    public void TheCutscenePlaysItsParticlesOnAwake() => Assert.True(new Scene().Particles.isPlaying);
}
