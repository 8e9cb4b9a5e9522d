using System;
using UnityEngine;

namespace game
{
    [Serializable]
    public class AwardInfo
    {
        public Sprite AwardSprite;
        public string TranslationKey;
    }

    // Shows an award on its panel the first time it is earned.
    public class AwardsInterface : MonoBehaviour
    {
        [SerializeField]
        private AwardInfo _award;
        [SerializeField]
        private AwardPanel _panel;

        public void Apply()
        {
            var profile = GameController.Instance.Profile;
            if (profile.HasFlag(_award.TranslationKey))
                return;
            profile.SetFlag(_award.TranslationKey);
            _panel.SetAward(_award);
            // The panel is inactive until Show, so this object runs its fade.
            StartCoroutine(_panel.Show());
        }

        public void Close()
        {
            StartCoroutine(_panel.Hide());
        }
    }
}
