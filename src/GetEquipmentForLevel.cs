/*
 * Offers one random piece of equipment as a level reward. On start, unless the profile has already
 * recorded equipment for this level, it picks an unowned item for one of the level's heroes. It
 * then adds the item's icon as one unit of income to a named state of the attached interactable
 * and stores the item's bonus. ChangePrice runs when that state's interaction starts and removes
 * the icon from income. GetEquipmentBonus grants the stored bonus and marks the level as
 * collected.
 */
using System.Collections.Generic;
using UnityEngine;


public class GetEquipmentForLevel : MonoBehaviour
{
    [SerializeField]
    private int _levelNumber;
    [SerializeField]
    private string _changeStateName;
    [SerializeField]
    private EquipmentSettingData _equipmentSettingData;
    [SerializeField]
    private List<game.E_PEOPLE_TYPE> _heroForLevel= new List<game.E_PEOPLE_TYPE>();

    private game.EquipmentBonuses equipment; 
    private game.IPlayerProfile _profile;
    private Sprite _saveResourse;
    private Interactable.InteractableObject _interactableObject;
    private game.IPlayerProfile Profile 
        => _profile ??= game.GameController.Instance.Profile;

    void Awake()
    {
        _interactableObject = GetComponent<Interactable.InteractableObject>();
    }

    void Start()
    {
        if (Profile.isCollectEquipmentForLevel(_levelNumber))
            return;

        var rez = GetRandomItemForLevel();

        if (rez == null) return;

        _interactableObject.StatesApi.GetStateByName(_changeStateName).Income
           .Resources.Add(rez.Icon, 1);

        _interactableObject.StatesApi.GetStateByName(_changeStateName).Interaction.StartInteraction.AddListener(ChangePrice);

        _saveResourse = rez.Icon;

        equipment = rez.Bonus;
    }

    private EquipmentSetting GetRandomItemForLevel()
    {
        var result = new List<EquipmentSetting>();
        
        foreach (var item in _equipmentSettingData.EquipmentData)
        {
            // A hero listed twice adds its items twice, which doubles their weight in the pick. An
            // empty hero list means nothing is offered.
            foreach (var hero in _heroForLevel)
            {
                if (item.HeroType == hero && !Profile.IsHaveEquipment(item.Bonus))
                {
                    result.Add(item);
                }
            }
           
        }

        if (result.Count <= 0)
            return null;
        // Range with int arguments excludes the upper bound, so the index runs from 0 to Count-1.
        return result[UnityEngine.Random.Range(0, result.Count)];
    }

    public void ChangePrice()
    {
        _interactableObject.StatesApi.GetStateByName(_changeStateName).Income.Resources.Remove(_saveResourse);
    }


    /// <summary>
    /// The check against none and the per-level record limit the grant to one bonus per level.
    /// </summary>
    public void GetEquipmentBonus()
    {
        //игрок получает оборудование

        if (equipment != game.EquipmentBonuses.none && !Profile.isCollectEquipmentForLevel(_levelNumber))
        {
            Profile.SetEquipmentCollect(equipment);
            Profile.SetCollectEquipmentLevel(_levelNumber);
        }
        
    }
}
