// Stand-in for the Unity engine: its events, its UI texts and images, and TextMesh Pro's text.
using UnityEngine;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction _calls;

        public void AddListener(UnityAction call) => _calls += call;
        public void Invoke() => _calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
