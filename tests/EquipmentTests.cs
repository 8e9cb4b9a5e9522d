/*
 * Covers the inventory of equipment pieces, the equipment tutorial and the level reward that
 * offers a missing piece. The pieces passed to Scene are the ones the profile owns, and the tests
 * check which pieces show, where the tutorial marker sits, and what the profile records.
 */
using System.Linq;
using game;
using Xunit;

public class EquipmentTests
{
    [Fact]
    public void TheInventoryShowsOnlyOwnedPieces()
    {
        var scene = new Scene(EquipmentBonuses.Sword, EquipmentBonuses.Boots);
        scene.Inventory.StartCoroutine(scene.Inventory.Init());

        // Every piece is listed in this fixed order and parented under the inventory, whether
        // owned or not.
        Assert.Equal(new[] { EquipmentBonuses.Helmet, EquipmentBonuses.Sword, EquipmentBonuses.Shield, EquipmentBonuses.Boots },
            scene.Inventory.CurrentEquipment.Select(e => e.Bonus));
        Assert.All(scene.Inventory.CurrentEquipment, e => Assert.Same(scene.Inventory.transform, e.transform.parent));
        // Only owned pieces are active, and only they appear in ActiveEqipment.
        Assert.Equal(new[] { false, true, false, true }, scene.Inventory.CurrentEquipment.Select(e => e.gameObject.activeSelf));
        Assert.Equal(new[] { EquipmentBonuses.Sword, EquipmentBonuses.Boots }, scene.Inventory.ActiveEqipment.Select(e => e.Bonus));
    }

    [Fact]
    public void TheTutorialPointsAtTheFirstOwnedPieceAndFollowsItOnce()
    {
        var scene = new Scene(EquipmentBonuses.Shield);
        scene.Inventory.StartCoroutine(scene.Inventory.Init());
        scene.Tutor.Init();
        var piece = scene.Inventory.ActiveEqipment[0];

        Assert.True(scene.TutorPanel.activeSelf);
        Assert.True(scene.Game.Profile.HasFlag("Show_equipment_tutor"));
        Assert.Equal(new[] { false, true }, scene.Heroes.Select(h => h.activeSelf));
        Assert.Equal("Tap a piece to put it on", scene.TutorTexts[0].text);
        // The marker starts on the first child of the first owned piece.
        Assert.Same(piece.transform.GetChild(0), scene.Marker.parent);
        Assert.Same(piece.transform, piece.View.transform.parent);

        // Equipping moves the piece's View under the bubble and the marker into the View's first
        // child; unequipping hides the View and returns the marker.
        piece.Equip();
        Assert.Same(scene.Bubble.transform, piece.View.transform.parent);
        Assert.True(piece.View.activeSelf);
        Assert.Same(piece.View.transform.GetChild(0), scene.Marker.parent);
        piece.DisEquip();
        Assert.False(piece.View.activeSelf);
        Assert.Same(piece.transform.GetChild(0), scene.Marker.parent);
        // A second Equip leaves the marker on the piece, and only one equip and one unequip event
        // are raised, so the tutorial follows a single round.
        piece.Equip();
        Assert.Same(piece.transform.GetChild(0), scene.Marker.parent);
        Assert.Equal(new[] { "tutor equip", "tutor unequip" }, scene.Raised);

        // A second Init, with the flag now in the profile, hides the panel.
        scene.Tutor.Init();
        Assert.False(scene.TutorPanel.activeSelf);
    }

    [Fact]
    public void NoOwnedPieceHidesTheTutorial()
    {
        var scene = new Scene();
        scene.TutorPanel.SetActive(true);
        // The panel is switched on first so the test proves Init turns it off when nothing is
        // owned.
        scene.Inventory.StartCoroutine(scene.Inventory.Init());
        scene.Tutor.Init();
        Assert.False(scene.TutorPanel.activeSelf);
        Assert.False(scene.Game.Profile.HasFlag("Show_equipment_tutor"));
    }

    [Fact]
    public void ALevelOffersAPieceItsHeroesLackUntilItIsCollected()
    {
        var scene = new Scene(EquipmentBonuses.Helmet);
        var income = scene.RewardStates.GetStateByName("repair").Income.Resources;
        // Owning only the helmet, the level's repair state offers the sword, shown by its icon.
        Assert.Equal("Sword icon", Assert.Single(income.Keys).name);

        // A click empties the offered income before the bonus is granted.
        scene.Reward.gameObject.SendMessage("OnMouseDown");
        Assert.Empty(income);
        // The bonus gives the sword, marks level 1 collected and brings the count to 2.
        scene.Reward.GetEquipmentBonus();
        Assert.True(scene.Game.Profile.IsHaveEquipment(EquipmentBonuses.Sword));
        Assert.True(scene.Game.Profile.isCollectEquipmentForLevel(1));
        Assert.Equal(2, scene.Game.GetProfileManager().GetEqupmentCount());
    }

    [Fact]
    public void ALevelWhosePiecesAreAllOwnedOffersNothing()
    {
        var scene = new Scene(EquipmentBonuses.Helmet, EquipmentBonuses.Sword);
        Assert.Empty(scene.RewardStates.GetStateByName("repair").Income.Resources);
        // With everything owned the level is not marked collected and the count stays at 2.
        scene.Reward.GetEquipmentBonus();
        Assert.False(scene.Game.Profile.isCollectEquipmentForLevel(1));
        Assert.Equal(2, scene.Game.GetProfileManager().GetEqupmentCount());
    }
}
