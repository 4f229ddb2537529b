// Stand-in for the Unity engine: the UI pieces the scripts use.
using System;

namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class Button : Component
{
    public bool interactable = true;
    public readonly ButtonClickedEvent onClick = new();

    // reaches the listeners only while shown and interactable
    public void Click()
    {
        if (gameObject.activeSelf && interactable)
            onClick.Invoke();
    }

    public class ButtonClickedEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}
