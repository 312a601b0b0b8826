// Stand-in for the widget UI library: widgets hold the values the scripts set; nothing draws.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal, Hover, Pressed, Disabled
	}

	public State state;
}

public class UIButton : UIButtonColor
{
	public bool isEnabled = true;

	public void SetState(State state, bool immediate)
	{
		this.state = state;
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}
