// Stand-in for 2D Toolkit (tk2d), the sprite asset that no registry serves: tk2dSprite records its
// colour and sprite name (there is no art), tk2dSpriteAnimator a playing flag, and tk2dButton sends
// its message to its target when pressed and released while enabled.
using UnityEngine;

[MadeOnLookup]
public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
    public string spriteName;

    public void SetSprite(string name) { spriteName = name; }
}

[MadeOnLookup]
public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }

    public void Play() { Playing = true; }

    public void Stop() { Playing = false; }
}

[MadeOnLookup]
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";
    public object messageArgument;

    bool pressed;

    void OnMouseDown() { pressed = enabled; }

    void OnMouseUp()
    {
        if (!pressed || !enabled || targetObject == null || messageName == "") return;
        pressed = false;
        if (messageArgument == null) targetObject.SendMessage(messageName);
        else targetObject.SendMessage(messageName, messageArgument);
    }
}
