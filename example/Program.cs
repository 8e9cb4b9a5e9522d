/*
 * Builds one Scene in which the Helmet is already owned, then drives its parts in a fixed sequence
 * and prints one console line per feature. Each step either calls a public method or sends an
 * engine message such as Update or OnMouseDown. All steps share that one scene, so whatever state
 * one step leaves behind is what the next step sees. Events wired by the scene collect in
 * scene.Raised, and the local Raised function empties that list as it reads it.
 */
using System;
using System.Linq;
using game;
using UnityEngine;
using UnityEngine.UI;

// The start: loads the scene, then plays what the player's clicks, buttons and frames would call,
// printing a line a job.
var scene = new Scene(EquipmentBonuses.Helmet);
// Drains scene.Raised, so each printed group lists only the events fired since the previous call.
// It gives an empty string when none fired.
string Raised()
{
    var raised = string.Join(", ", scene.Raised);
    scene.Raised.Clear();
    return raised;
}

var list = scene.Credits.HeaderText.transform.parent.GetComponent<RectTransform>();
// The query is lazy: it reads the texts and their y positions only when the Console line below
// joins it. That happens after the frames have run, so it shows where the lines ended up, not
// where they started.
var credits = Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<Text>())
    .Select(t => $"{t.text} at {t.rectTransform.anchoredPosition.y}");
// Sixty Update messages, at the stub's fixed delta of 1/60 s, make one simulated second.
for (int i = 0; i < 60; i++)
    scene.Credits.SendMessage("Update");
Console.WriteLine($"credits: {string.Join(", ", credits)}; a second later the list is at {list.anchoredPosition.y}");

var before = scene.TrainColliders.Count(c => c.enabled);
scene.Trains.ActivateTrains();
// Calls CheckAchievement once per collider, so twice with the two trains.
scene.TrainColliders.ForEach(_ => scene.Trains.CheckAchievement());
var panel = scene.AwardPanel;
Console.WriteLine($"trains: {before} then {scene.TrainColliders.Count(c => c.enabled)} clickable; award: {panel._titleAchivment.text} " +
    $"{panel.AwardImage.sprite.name}, {panel.AwardTitle.text}: {panel.AwardDescription.text}, alpha {panel.CanvasGroup.alpha}");
scene.Awards.Close();
Console.WriteLine($"award closed: shown {panel.gameObject.activeSelf}, alpha {panel.CanvasGroup.alpha}");

Console.WriteLine($"map: equipment button shown {scene.MapButton.activeSelf}, tutorial shown {scene.MapTutor.activeSelf}");

// StartCoroutine runs Init to its end before returning, so the next line reads the finished
// inventory.
scene.Inventory.StartCoroutine(scene.Inventory.Init());
Console.WriteLine($"inventory: {scene.Inventory.CurrentEquipment.Count} pieces, shown: " +
    string.Join(", ", scene.Inventory.CurrentEquipment.Where(e => e.gameObject.activeSelf).Select(e => e.Bonus)));

scene.Tutor.Init();
// Indexing throws unless ActiveEqipment holds at least one piece by this point.
var piece = scene.Inventory.ActiveEqipment[0];
var tutor = $"tutor: shown {scene.TutorPanel.activeSelf}, hero {scene.Heroes.Single(h => h.activeSelf).name}, " +
    $"\"{string.Join(" / ", scene.TutorTexts.Select(t => t.text))}\", marker on {piece.Bonus} {scene.Marker.parent.name}";
piece.Equip();
tutor += $", equipped: marker on {scene.Marker.parent.name}";
piece.DisEquip();
Console.WriteLine($"{tutor}, unequipped: marker on {scene.Marker.parent.name} ({Raised()})");

// Keeps a reference to the live dictionary, so the count taken after the click reflects what the
// click changed. The offer text is joined before the click.
var income = scene.RewardStates.GetStateByName("repair").Income.Resources;
var offer = string.Join(", ", income.Keys.Select(s => s.name));
// Sent to the chest object, the message reaches each of its components that declares a
// parameterless OnMouseDown.
scene.Reward.gameObject.SendMessage("OnMouseDown");
var afterClick = income.Count;
scene.Reward.GetEquipmentBonus();
Console.WriteLine($"level reward: offers {offer}, {afterClick} left after the click; reward given, owns Sword " +
    $"{scene.Game.Profile.IsHaveEquipment(EquipmentBonuses.Sword)}, level collected {scene.Game.Profile.isCollectEquipmentForLevel(1)}");

scene.Bow.SetTarget();
var bow = string.Join(", ", scene.Targets.Select(t => t.CurrentState.Name));
scene.Bow.SetTarget();
Console.WriteLine($"bow: {bow}, then {string.Join(", ", scene.Targets.Select(t => t.CurrentState.Name))}");

Console.WriteLine($"statue: shows {scene.StatueImage.sprite.name}, steps {string.Join(", ", scene.StatueSteps.SpritesToShow.Select(s => s.name))}");
Console.WriteLine($"variant: shows {scene.VariantImage.sprite.name}");
Console.WriteLine($"rail: shows {scene.RailImage.sprite.name}");
Console.WriteLine($"train part: {scene.TrainPart.name} \"{scene.TrainPart.NameTitle}\", {scene.BrokenPart.sprite.name} / {scene.RepairedPart.sprite.name}");
Console.WriteLine($"background: bg_3d shown {scene.Background.transform.Find("bg_3d").gameObject.activeSelf}");

scene.Task.AddCounter();
var task = $"task: after 1 {scene.TaskCollider.enabled} ({Raised()})";
scene.Task.AddCounter();
Console.WriteLine($"{task}, after 2 collider enabled {scene.TaskCollider.enabled} ({Raised()})");

scene.Trigger.DecCounter();
var trigger = $"trigger: after 1 ({Raised()})";
scene.Trigger.DecCounter();
Console.WriteLine($"{trigger}, after 2 ({Raised()})");

foreach (var message in new[] { "OnMouseDown", "OnMouseUp", "OnMouseEnter", "OnMouseExit" })
    scene.Mouse.SendMessage(message);
Console.WriteLine($"mouse: {Raised()}");

var red = new Color(1, 0, 0, 1);
scene.Holder.TintColor = red;
scene.Holder.MainTex = new Texture { name = "stone" };
// Reads back both renderers' blocks. An unset colour prints as all zeros, and a missing texture
// prints as no texture.
var blocks = new[] { scene.OuterRenderer, scene.InnerRenderer }.Select(r =>
{
    var block = new MaterialPropertyBlock();
    r.GetPropertyBlock(block);
    return $"{r.name} {block.GetColor(Shader.PropertyToID("_TintColor"))} {block.GetTexture(Shader.PropertyToID("_MainTex"))?.name ?? "no texture"}";
});
Console.WriteLine($"property blocks: {string.Join("; ", blocks)}");

scene.NextAnimation.OnStateEnter(scene.Animator, default, 0);
Console.WriteLine($"animation: weights 0 and 1 give transitionIndex {scene.Animator.GetInteger("transitionIndex")}");
Console.WriteLine($"cutscene: particles playing {scene.Particles.isPlaying}");
