/*
 * Checks the credits list's layout and looping scroll, translation lookup, the trains award and
 * its panel, and the map's equipment button and tutorial. Each test builds a fresh Scene, drives
 * components by calling methods or sending Unity messages by name, then reads back texts,
 * transforms and active flags.
 */
using System.Linq;
using game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scenes share GameController.Instance, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoreTests
{
    [Fact]
    public void CreditsLayOutAuthorsByKindAndScrollInALoop()
    {
        var scene = new Scene();
        // The header's parent is the list holding every credit line, so its children come back in
        // layout order.
        var list = scene.Credits.HeaderText.rectTransform.parent.GetComponent<RectTransform>();
        var texts = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<Text>()).ToList();

        Assert.Equal(new[] { "Credits", "Anna Lee", "Art 2", "Boris Petrov", "Music", "Clara Diaz" }, texts.Select(t => t.text));
        // Headings are 40 high and names 30; the next heading starts 30 below the previous name,
        // e.g. Anna Lee at -40 ends at -70 and Art 2 starts at -100.
        Assert.Equal(new[] { 0f, -40, -100, -140, -200, -240 }, texts.Select(t => t.rectTransform.anchoredPosition.y));
        Assert.Equal(new[] { 40f, 30, 40, 30, 40, 30 }, texts.Select(t => t.rectTransform.sizeDelta.y));

        scene.Credits.SendMessage("Update");
        // Expected value: -600 plus the step of 100/60 that one Update moves the list.
        Assert.Equal(-600 + 100f / 60, list.anchoredPosition.y, 3);
        // Pushing the list to 281 takes it past its end, so the next Update wraps it to -600 and
        // adds the same step.
        list.anchoredPosition = new Vector2(0, 281);
        scene.Credits.SendMessage("Update");
        Assert.Equal(-600 + 100f / 60, list.anchoredPosition.y, 3);
    }

    [Fact]
    public void CreditsWithFewerThanTwoLinesLayOutNothing()
    {
        var scene = new Scene();
        // A single credits line skips layout: the six texts already in the list remain and the
        // header is unchanged.
        scene.Game.SetField("_textReplaceController", new TextReplaceController("authors=Music"));
        scene.Credits.SendMessage("Start");
        Assert.Equal(6, scene.Credits.HeaderText.transform.parent.childCount);
        Assert.Equal("Credits", scene.Credits.HeaderText.text);
    }

    [Fact]
    public void AnUnknownTranslationKeyIsShownAsItIs()
    {
        // Lines may end in CRLF or LF, and only the first '=' splits key from value, so b maps to
        // B=C.
        var translations = new TextReplaceController("a=A\r\nb=B=C\n");
        Assert.Equal("B=C", translations.GetTextByKey("b"));
        Assert.Equal("no_such_key", translations.GetTextByKey("no_such_key"));
    }

    [Fact]
    public void TrainsAwardTheirAwardOnceWhenAllReport()
    {
        var scene = new Scene();
        Assert.All(scene.TrainColliders, c => Assert.False(c.enabled));
        scene.Trains.ActivateTrains();
        Assert.All(scene.TrainColliders, c => Assert.True(c.enabled));

        // One report leaves the panel hidden; the second shows it.
        scene.Trains.CheckAchievement();
        Assert.False(scene.AwardPanel.gameObject.activeSelf);
        scene.Trains.CheckAchievement();
        var panel = scene.AwardPanel;
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal(1f, panel.CanvasGroup.alpha);
        Assert.Equal(new[] { "New award!", "Station master", "Every train is back on the rails" },
            new[] { panel._titleAchivment.text, panel.AwardTitle.text, panel.AwardDescription.text });
        Assert.Equal("medal", panel.AwardImage.sprite.name);

        // Close hides the panel and drops its alpha to 0, and a later Apply does not reopen it.
        scene.Awards.Close();
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(0f, panel.CanvasGroup.alpha);
        scene.Awards.Apply();
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void AnAwardPanelGivenNoAwardStaysAsItWas()
    {
        var panel = new Scene().AwardPanel;
        panel.SetAward(null);
        Assert.Null(panel.AwardTitle.text);
        Assert.Null(panel.AwardImage.sprite);
    }

    [Fact]
    public void TheMapShowsTheEquipmentButtonAndItsTutorialOnceAPieceIsOwned()
    {
        var scene = new Scene(EquipmentBonuses.Boots);
        Assert.True(scene.MapButton.activeSelf);
        Assert.True(scene.MapTutor.activeSelf);

        // Hiding the tutorial and running Awake again keeps it hidden, so it shows only the first
        // time.
        scene.MapTutor.SetActive(false);
        scene.Map.SendMessage("Awake");
        Assert.False(scene.MapTutor.activeSelf);

        var empty = new Scene();
        Assert.False(empty.MapButton.activeSelf);
        Assert.False(empty.MapTutor.activeSelf);
    }
}
