// Stand-in for the NGUI widgets that the game's scripts use: their fields only; the host shows what they hold.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    /// <summary>
    /// A plain field, unlike NGUI's text property, which redraws the label.
    /// </summary>
    public string text = "";
}

public class UIPanel : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UITexture : MonoBehaviour
{
    public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}
