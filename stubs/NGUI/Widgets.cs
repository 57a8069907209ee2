// Stand-in for NGUI's widgets, panel, camera, button and progress bar: they keep their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour { public bool useMouse = true; }

public class UIRect : MonoBehaviour
{
	float mAlpha = 1f;
	public virtual float alpha { get => mAlpha; set => mAlpha = Mathf.Clamp01(value); }
}

public class UIWidget : UIRect { }
public class UIPanel : UIRect { }
public class UILabel : UIWidget { public string text = ""; }

public class UISprite : UIWidget
{
	float mFill = 1f;
	public string spriteName;
	public float fillAmount { get => mFill; set => mFill = Mathf.Clamp01(value); }
}

public class UITable : MonoBehaviour { }
public class UIAnchor : MonoBehaviour { }
public class UIStretch : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// A plain field here; in NGUI isEnabled is a property tied to the button's collider and state.
	/// </summary>
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIProgressBar : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue;

	public float value
	{
		get => mValue;
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}
}
