// Stand-in for the NGUI user-interface package's widgets: UIWidget, UILabel, UISprite, UIProgressBar, UISlider, UIButton, UIToggle.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget { }

public class UIProgressBar : MonoBehaviour
{
    public float value;

    // Nothing is drawn, so there is nothing to redraw.
    public void ForceUpdate() { }
}

public class UISlider : UIProgressBar { }

public class UIButton : MonoBehaviour { }

public class UIToggle : MonoBehaviour { }
