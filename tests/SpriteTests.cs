/*
 * Checks that the bow, statue, variant, rail and train part pick their states and sprites from
 * their settings. Two tests change a private field and resend OnValidate to show that an unlisted
 * colour or a missing renderer leaves the sprites as they were.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpriteTests
{
    [Fact]
    public void TheBowDropsItsTargetsInOrder()
    {
        var scene = new Scene();
        Assert.Equal(new[] { "stand", "stand" }, scene.Targets.Select(t => t.CurrentState.Name));
        // Each SetTarget drops the next standing target, first to last.
        scene.Bow.SetTarget();
        Assert.Equal(new[] { "drop", "stand" }, scene.Targets.Select(t => t.CurrentState.Name));
        scene.Bow.SetTarget();
        Assert.Equal(new[] { "drop", "drop" }, scene.Targets.Select(t => t.CurrentState.Name));
    }

    [Fact]
    public void TheStatueTakesItsColorsSpritesAndIgnoresAnUnlistedColor()
    {
        var scene = new Scene();
        Assert.Equal("green statue", scene.StatueImage.sprite.name);
        Assert.Equal(new[] { "green statue", "green statue 2", "green statue 3" }, scene.StatueSteps.SpritesToShow.Select(s => s.name));

        // Blue is not among the statue's listed colours, so OnValidate keeps the green sprite and
        // its three steps.
        scene.Statue.SetField("_statueColor", StatueColor.Blue);
        scene.Statue.SendMessage("OnValidate");
        Assert.Equal("green statue", scene.StatueImage.sprite.name);
        Assert.Equal(3, scene.StatueSteps.SpritesToShow.Count);
    }

    [Fact]
    public void TheVariantShowsItsColorsSprite() => Assert.Equal("blue vase", new Scene().VariantImage.sprite.name);

    [Fact]
    public void TheRailShowsItsTypesSprite() => Assert.Equal("turn rail", new Scene().RailImage.sprite.name);

    [Fact]
    public void TheTrainPartTakesItsTypesSpritesAndName()
    {
        var scene = new Scene();
        Assert.Equal(new[] { "broken boiler", "boiler" }, new[] { scene.BrokenPart.sprite.name, scene.RepairedPart.sprite.name });
        Assert.Equal("Boiler", scene.TrainPart.name);
        Assert.Equal("Boiler", scene.TrainPart.NameTitle);
    }

    [Fact]
    public void ATrainPartMissingARendererChangesNothing()
    {
        var scene = new Scene();
        var swapper = scene.TrainPart.GetComponent<TrainSpriteSwapper>();
        swapper.SetField("_type", TrainPartType.Wheel);
        // With the repair renderer removed, switching to Wheel changes neither the broken sprite
        // nor the title.
        swapper.SetField("_repairState", null);
        swapper.SendMessage("OnValidate");
        Assert.Equal("broken boiler", scene.BrokenPart.sprite.name);
        Assert.Equal("Boiler", scene.TrainPart.NameTitle);
    }
}
