/*
 * Declares profile operations over flags, owned equipment and the levels whose equipment was
 * collected, and implements them with three in-memory sets. Setting a value that is already
 * present changes nothing. Nothing is persisted, so each new PlayerProfile starts empty.
 */
using System.Collections.Generic;

namespace game
{
    public interface IPlayerProfile
    {
        bool HasFlag(string flag);
        void SetFlag(string flag);
        bool IsHaveEquipment(EquipmentBonuses equipment);
        void SetEquipmentCollect(EquipmentBonuses equipment);
        bool isCollectEquipmentForLevel(int level);
        void SetCollectEquipmentLevel(int level);
    }

    // The player's progress, kept in memory.
    public class PlayerProfile : IPlayerProfile
    {
        /// <summary>
        /// Flag keys; AwardsInterface uses an award's translation key as its flag, so each award is
        /// shown once.
        /// </summary>
        private readonly HashSet<string> _flags = new HashSet<string>();
        private readonly HashSet<EquipmentBonuses> _equipment = new HashSet<EquipmentBonuses>();
        private readonly HashSet<int> _equipmentLevels = new HashSet<int>();

        public bool HasFlag(string flag) => _flags.Contains(flag);
        public void SetFlag(string flag) => _flags.Add(flag);
        public bool IsHaveEquipment(EquipmentBonuses equipment) => _equipment.Contains(equipment);
        public void SetEquipmentCollect(EquipmentBonuses equipment) => _equipment.Add(equipment);
        public bool isCollectEquipmentForLevel(int level) => _equipmentLevels.Contains(level);
        public void SetCollectEquipmentLevel(int level) => _equipmentLevels.Add(level);
    }
}
