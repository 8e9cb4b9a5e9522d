/*
 * Awake stores this instance as the static Instance and creates three things: the in-memory
 * profile, the translations parsed from the translations text resource, and a ProfileManager over
 * that same profile. Any code that reads Instance or these getters must run after Awake.
 */
using Game.Profile.Control;
using UnityEngine;

namespace game
{
    public class GameController : MonoBehaviour
    {
        public static GameController Instance;

        public IPlayerProfile Profile { get; private set; }

        private TextReplaceController _textReplaceController;
        private ProfileManager _profileManager;

        void Awake()
        {
            Instance = this;
            Profile = new PlayerProfile();
            _textReplaceController = new TextReplaceController(Resources.Load<TextAsset>("translations").text);
            _profileManager = new ProfileManager(Profile);
        }

        public TextReplaceController GetTextReplaceController() => _textReplaceController;

        public ProfileManager GetProfileManager() => _profileManager;
    }
}
