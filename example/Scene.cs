/*
 * Assembles in code every object a run needs. GameController is created and awakened first, so its
 * static Instance and profile exist before the owned pieces are stored in that profile. Each
 * component then gets its private fields by name through SetField. Objects made through Make are
 * remembered so the closing loop can send OnValidate, Awake and Start to them; the GameController
 * and the RandomNextAnimation are not among them and get only their own Awake. UnityEvents made by
 * Event append their name to Raised when invoked, and public fields hand Program the parts it
 * inspects.
 */
using System;
using System.Collections.Generic;
using game;
using Game;
using Interactable;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The scene, built in code as the engine loads it: the GameController awake first, the player's
// owned pieces as the save holds them, then every component with its serialized fields set and
// OnValidate, Awake and Start sent to each object. The events wired in the inspector log to Raised.
public class Scene
{
    /// <summary>
    /// Every GameObject made through Make, children included, kept in creation order; the closing
    /// loop sends lifecycle messages in this order.
    /// </summary>
    private readonly List<GameObject> _objects = new List<GameObject>();
    /// <summary>
    /// Names of fired events, appended by the listeners that Event adds. Program drains this list.
    /// </summary>
    public readonly List<string> Raised = new List<string>();

    public readonly GameController Game;
    public readonly CreditsPanel Credits;
    public readonly TrainActivatorController Trains;
    public readonly List<Collider2D> TrainColliders;
    public readonly AwardsInterface Awards;
    public readonly AwardPanel AwardPanel;
    public readonly EquipmentTutorMap Map;
    public readonly GameObject MapTutor, MapButton;
    public readonly EquipmentInventory Inventory;
    public readonly EquipmentBubble Bubble;
    public readonly EquipmentTutor Tutor;
    public readonly GameObject TutorPanel;
    public readonly List<GameObject> Heroes;
    public readonly Transform Marker;
    public readonly List<Text> TutorTexts;
    public readonly GetEquipmentForLevel Reward;
    public readonly StateController RewardStates;
    public readonly BowController Bow;
    public readonly List<StateController> Targets;
    public readonly RecolorStatue Statue;
    public readonly SpriteRenderer StatueImage, VariantImage, RailImage, BrokenPart, RepairedPart;
    public readonly OnStateProgressSpriteSwap StatueSteps;
    public readonly InteractableObject TrainPart;
    public readonly BG Background;
    public readonly CompleteTaskController Task;
    public readonly Collider2D TaskCollider;
    public readonly MultipleManualEventTrigger Trigger;
    public readonly OnMouseEventHolder Mouse;
    public readonly PropertyBlockHolder Holder;
    public readonly SpriteRenderer OuterRenderer, InnerRenderer;
    public readonly RandomNextAnimation NextAnimation;
    public readonly Animator Animator;
    public readonly ParticleSystem Particles;

    public Scene(params EquipmentBonuses[] owned)
    {
        Game = new GameObject("game").AddComponent<GameController>();
        // Awake must run before the owned pieces are stored, since it creates the profile. It also
        // loads translations through Resources.Load, which in this run reads
        // Resources/translations.txt from the program's base directory.
        Game.SendMessage("Awake");
        foreach (var piece in owned)
            Game.Profile.SetEquipmentCollect(piece);

        Credits = Add<CreditsPanel>("credits");
        // Passing RectTransform makes it the object's transform, so the list can be fetched as a
        // RectTransform, and both texts sit under it.
        var list = Make("list", Credits.transform, typeof(RectTransform)).transform;
        // The heights 40 and 30 go into sizeDelta.y; no text is set yet.
        Credits.HeaderText = MakeText("header", list, 40, null);
        Credits.BodyText = MakeText("body", list, 30, null);
        Credits.HeaderSpacing = 20;
        Credits.BodySpacing = 10;

        AwardPanel = Add<AwardPanel>("award panel");
        // The panel starts hidden and fully transparent.
        AwardPanel.gameObject.SetActive(false);
        AwardPanel.CanvasGroup = AwardPanel.gameObject.AddComponent<CanvasGroup>();
        AwardPanel.CanvasGroup.alpha = 0;
        AwardPanel._titleAchivment = Add<TextMeshProUGUI>("title", AwardPanel.transform);
        AwardPanel.AwardImage = Add<Image>("image", AwardPanel.transform);
        AwardPanel.AwardTitle = Add<TextMeshProUGUI>("award title", AwardPanel.transform);
        AwardPanel.AwardDescription = Add<TextMeshProUGUI>("description", AwardPanel.transform);
        Awards = Add<AwardsInterface>("awards");
        // SetField throws MissingFieldException when neither the type nor its bases has a field of
        // that name.
        Awards.SetField("_award", new AwardInfo { AwardSprite = Art("medal"), TranslationKey = "award_trains" });
        Awards.SetField("_panel", AwardPanel);
        Trains = Add<TrainActivatorController>("trains");
        TrainColliders = new List<Collider2D> { Add<Collider2D>("train 1"), Add<Collider2D>("train 2") };
        Trains.SetField("_trains", TrainColliders);
        Trains.SetField("_awardsInterface", Awards);

        Map = Add<EquipmentTutorMap>("map");
        // The assignment inside each call also keeps the object in a public field. The tutorial
        // starts inactive and the button starts active.
        Map.SetField("_tutor", MapTutor = Make("map tutor", inactive: true));
        Map.SetField("_button", MapButton = Make("equipment button"));

        var data = new EquipmentSettingData();
        // Four settings, two per hero; each icon is named after its bonus, for example Sword icon.
        foreach (var (hero, bonus) in new[] { (E_PEOPLE_TYPE.Knight, EquipmentBonuses.Helmet), (E_PEOPLE_TYPE.Knight, EquipmentBonuses.Sword),
            (E_PEOPLE_TYPE.Archer, EquipmentBonuses.Shield), (E_PEOPLE_TYPE.Archer, EquipmentBonuses.Boots) })
            data.EquipmentData.Add(new EquipmentSetting { HeroType = hero, Bonus = bonus, Icon = Art($"{bonus} icon") });
        // An inactive template holding a slot child and an inactive View with its own child. If
        // Object.Instantiate copies it, the copy's View points at the copy's own view child,
        // because references into the copied hierarchy are remapped.
        var prefab = Add<Equipment>("piece", inactive: true);
        Make("slot", prefab.transform);
        prefab.View = Make("view", prefab.transform, inactive: true);
        Make("view slot", prefab.View.transform);
        Bubble = Add<EquipmentBubble>("bubble");
        Inventory = Add<EquipmentInventory>("inventory");
        Inventory.SetField("EquipmentViewData", data);
        Inventory.SetField("_equipmentPrefab", prefab);
        Inventory.SetField("_bubble", Bubble);
        Inventory.ActiveEqipment = new List<Equipment>();

        Tutor = Add<EquipmentTutor>("tutor");
        var character = Add<CharacterEquipment>("character");
        // Knight comes before Archer, the same order as E_PEOPLE_TYPE, so an enum value cast to
        // int picks the matching hero in SetHero. Both heroes start active.
        character.SetField("_heroes", Heroes = new List<GameObject> { Make("Knight"), Make("Archer") });
        Tutor.SetField("_tutor", TutorPanel = Make("tutor panel", inactive: true));
        Tutor.SetField("_inventory", Inventory);
        Tutor.SetField("_equipment", character);
        Tutor.SetField("_firstItem", Marker = Make("marker").transform);
        // The texts start out holding the translation keys tutor_equipment and tutor_hero rather
        // than translated text.
        Tutor.SetField("_texts", TutorTexts = new List<Text> { MakeText("hint", TutorPanel.transform, 30, "tutor_equipment"),
            MakeText("hero hint", TutorPanel.transform, 30, "tutor_hero") });
        Tutor.SetField("_equap", Event("tutor equip"));
        Tutor.SetField("_disEqup", Event("tutor unequip"));

        RewardStates = Add<StateController>("chest");
        // The first state, repair, stays current until SetStateByName picks another.
        RewardStates.SetField("_states", new List<State> { new State { Name = "repair" }, new State { Name = "repaired" } });
        RewardStates.gameObject.AddComponent<InteractableObject>();
        // The chest object carries its states, an InteractableObject and the reward, so a single
        // OnMouseDown message reaches all three.
        Reward = RewardStates.gameObject.AddComponent<GetEquipmentForLevel>();
        Reward.SetField("_levelNumber", 1);
        Reward.SetField("_changeStateName", "repair");
        Reward.SetField("_equipmentSettingData", data);
        Reward.SetField("_heroForLevel", new List<E_PEOPLE_TYPE> { E_PEOPLE_TYPE.Knight });

        Bow = Add<BowController>("bow");
        Targets = new List<StateController> { Add<StateController>("target 1"), Add<StateController>("target 2") };
        // Each target gets its own list and starts at stand.
        Targets.ForEach(t => t.SetField("_states", new List<State> { new State { Name = "stand" }, new State { Name = "drop" } }));
        Bow.SetField("_vior", Targets);

        Statue = Add<RecolorStatue>("statue");
        Statue.SetField("_statueColor", StatueColor.Green);
        // Red has two sprites, and Green, the chosen colour, has three.
        Statue.SetField("_statue", new List<StatueColorData> {
            new StatueColorData { color = StatueColor.Red, sprites = { Art("red statue"), Art("red statue 2") } },
            new StatueColorData { color = StatueColor.Green, sprites = { Art("green statue"), Art("green statue 2"), Art("green statue 3") } } });
        Statue.SetField("_onStateProgressSpriteSwap", StatueSteps = Statue.gameObject.AddComponent<OnStateProgressSpriteSwap>());
        Statue.SetField("_statueImage", StatueImage = Statue.gameObject.AddComponent<SpriteRenderer>());
        Statue.SetField("_stateController", Statue.gameObject.AddComponent<StateController>());

        var variant = Add<RecolorVariant>("variant");
        // The sprites are listed in ColorObject order, so Blue, value 2, matches the third sprite,
        // blue vase.
        variant.SetField("_poolSprite", new List<Sprite> { Art("red vase"), Art("green vase"), Art("blue vase") });
        variant.SetField("_colorObject", ColorObject.Blue);
        variant.SetField("_spriteRenderer", VariantImage = variant.gameObject.AddComponent<SpriteRenderer>());
        variant.SetField("_interactableObject", variant.gameObject.AddComponent<InteractableObject>());

        var rail = Add<RailController>("rail");
        rail.SetField("_spriteRenderer", RailImage = rail.gameObject.AddComponent<SpriteRenderer>());
        rail.SetField("_type", RailType.Turn);
        // The sprites are listed in RailType order; Turn is value 1 and matches turn rail.
        rail.SetField("_sprites", new List<Sprite> { Art("straight rail"), Art("turn rail"), Art("cross rail") });

        TrainPart = Add<InteractableObject>("train part");
        var swapper = TrainPart.gameObject.AddComponent<TrainSpriteSwapper>();
        // The entries follow TrainPartType order; Boiler is value 1 and matches the second entry,
        // broken boiler and boiler.
        swapper.SetField("_trainSprites", new List<TrainSprite> { new TrainSprite { _destroy = Art("broken wheel"), _repair = Art("wheel") },
            new TrainSprite { _destroy = Art("broken boiler"), _repair = Art("boiler") } });
        swapper.SetField("_type", TrainPartType.Boiler);
        swapper.SetField("_breakState", BrokenPart = Add<SpriteRenderer>("broken", TrainPart.transform));
        swapper.SetField("_repairState", RepairedPart = Add<SpriteRenderer>("repaired", TrainPart.transform));

        Background = Add<BG>("background");
        // The bg_3d child starts inactive, so Program can see whether anything shows it.
        Make("bg_3d", Background.transform, inactive: true);

        Task = Add<CompleteTaskController>("task");
        // The completion count is 2, and the collider starts disabled.
        Task.SetField("_counterToComplete", 2);
        Task.SetField("_collider", TaskCollider = Task.gameObject.AddComponent<Collider2D>());
        TaskCollider.enabled = false;
        // OnComplete is public, so it is assigned directly instead of through SetField.
        Task.OnComplete = Event("task complete");

        Trigger = Add<MultipleManualEventTrigger>("trigger");
        Trigger.SetField("countToDone", 2);
        Trigger.SetField("onComplete", Event("trigger complete"));

        Mouse = Add<OnMouseEventHolder>("mouse");
        foreach (var e in new[] { "Down", "Up", "Enter", "Exit" })
            Mouse.SetField($"OnMouse{e}Event", Event($"mouse {e.ToLower()}"));

        Holder = Add<PropertyBlockHolder>("holder");
        OuterRenderer = Add<SpriteRenderer>("outer sprite", Holder.transform);
        // The outer sprite sits directly under Holder; the inner sprite sits under a second holder
        // nested inside it.
        InnerRenderer = Add<SpriteRenderer>("inner sprite", Add<PropertyBlockHolder>("nested holder", Holder.transform).transform);

        // A StateMachineBehaviour, not a component, so it is made with new and stays outside
        // _objects. The initializer adds the weights 0 and 1 to its existing list.
        NextAnimation = new RandomNextAnimation { probabilities = { 0, 1 } };
        Animator = Add<Animator>("animator");

        Particles = Add<ParticleSystem>("particles");
        Add<CutSceneKostyl>("cutscene").SetField("_particleSystem", Particles);

        // Each message reaches every object before the next message is sent, so all Awake calls
        // finish before any Start. Inactive objects receive the messages too, since SendMessage
        // here ignores activeSelf.
        foreach (var message in new[] { "OnValidate", "Awake", "Start" })
            _objects.ForEach(o => o.SendMessage(message));
        NextAnimation.SendMessage("Awake");
    }

    /// <summary>
    /// A sprite carrying only a name, which Program prints to tell which art is shown.
    /// </summary>
    public static Sprite Art(string name) => new Sprite { name = name };

    private UnityEvent Event(string name)
    {
        var e = new UnityEvent();
        // Invoking the event appends its name to Raised.
        e.AddListener(() => Raised.Add(name));
        return e;
    }

    private GameObject Make(string name, Transform parent = null, Type transform = null, bool inactive = false)
    {
        // The transform type defaults to Transform, and a RectTransform can be asked for instead.
        var o = new GameObject(name, transform ?? typeof(Transform));
        o.transform.SetParent(parent);
        o.SetActive(!inactive);
        // Registering the object here is what gets it the lifecycle messages.
        _objects.Add(o);
        return o;
    }

    private T Add<T>(string name, Transform parent = null, bool inactive = false) where T : Component
        => Make(name, parent, inactive: inactive).AddComponent<T>();

    private Text MakeText(string name, Transform parent, float height, string text)
    {
        var t = Make(name, parent, typeof(RectTransform)).AddComponent<Text>();
        t.rectTransform.sizeDelta = new Vector2(0, height);
        t.text = text;
        return t;
    }
}
