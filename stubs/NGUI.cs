// Stand-in for NGUI, the UI package the menus and the HUD are built with: the widgets keep what
// the scripts set (text, sprite, fill, button state); nothing is drawn. A click reaches a
// button's scripts as SendMessage("OnClick"), a press as SendMessage("OnPress", bool).
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";

    /// <summary>Sizes the label to its text in the real package; with nothing drawn here there is nothing to size.</summary>
    public void MakePixelPerfect() { }
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }
    public State state = State.Normal;
}

public class UIButton : UIButtonColor
{
    public string normalSprite = "";
}

/// <summary>Puts a localized text on its label in the real package; here only a component that can be disabled.</summary>
public class UILocalize : MonoBehaviour { }
