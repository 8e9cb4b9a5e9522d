/*
 * Enumerations shared by the profile, equipment, statue, rail and train code.
 */
namespace game
{
    /// <summary>
    /// none is value 0 and is skipped when ProfileManager counts owned pieces.
    /// </summary>
    public enum EquipmentBonuses { none, Helmet, Sword, Shield, Boots }

    // In the order of CharacterEquipment's hero list.
    public enum E_PEOPLE_TYPE { Knight, Archer }
}

public enum StatueColor { Red, Green, Blue }

public enum ColorObject { Red, Green, Blue }

public enum RailType { Straight, Turn, Cross }

public enum TrainPartType { Wheel, Boiler, Chimney }
