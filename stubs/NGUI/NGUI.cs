// Stand-in for the NGUI UI kit: its widgets hold what the scripts set, and TweenAlpha shows or
// hides the panel or widget on its own object at once. Drawing is the host's show command.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public float alpha = 1;
}

public class UIPanel : UIRect { }

public class UIWidget : UIRect { }

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1;
}

public class UITweener : MonoBehaviour
{
    public virtual void PlayForward() { }
    public virtual void PlayReverse() { }
}

public class TweenAlpha : UITweener
{
    public float from = 0;
    public float to = 1;

    public override void PlayForward() => GetComponent<UIRect>().alpha = to;
    public override void PlayReverse() => GetComponent<UIRect>().alpha = from;
}

public class TweenScale : UITweener { }

public class TweenRotation : UITweener { }

public class TweenPosition : UITweener { }
