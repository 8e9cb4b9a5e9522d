/*
 * Counts the equipment kinds the profile owns, skipping none; with only the Helmet owned,
 * GetEqupmentCount returns 1.
 */
using System;
using System.Linq;
using game;

namespace Game.Profile.Control
{
    public class ProfileManager
    {
        private readonly IPlayerProfile _profile;

        public ProfileManager(IPlayerProfile profile)
        {
            _profile = profile;
        }

        public int GetEqupmentCount()
            => Enum.GetValues<EquipmentBonuses>().Count(e => e != EquipmentBonuses.none && _profile.IsHaveEquipment(e));
    }
}
