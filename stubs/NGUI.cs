// Stand-in for NGUI: the widgets, buttons, press trigger, drag, tweens and broadcast that the game's
// panels use. A tapped button sends its handler's name upwards with its own GameObject as the value.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight
	}

	public int depth;
	public AspectRatioSource keepAspectRatio;
	protected int w = 100, h = 100;

	public int width
	{
		get { return w; }
		set { h = Scaled( h, value, w ); w = value; }
	}

	public int height
	{
		get { return h; }
		set { w = Scaled( w, value, h ); h = value; }
	}

	// With a kept aspect, setting one side sets the other.
	int Scaled( int side, int newOther, int other )
	{
		return keepAspectRatio == AspectRatioSource.Free ? side : side * newOther / other;
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public void MakePixelPerfect()
	{
		w = mainTexture.width;
		h = mainTexture.height;
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	/// <summary>
	/// Here it is a handler name; in NGUI, onClick is a list of event delegates.
	/// </summary>
	public string onClick;

	void OnClick()
	{
		if( isEnabled )
			SendMessageUpwards( onClick, gameObject );
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public string onPress, onRelease;

	void OnPress( bool pressed )
	{
		SendMessageUpwards( pressed ? onPress : onRelease, gameObject );
	}
}

public class UIDragObject : MonoBehaviour
{
	void OnDrag( Vector3 delta )
	{
		if( enabled )
			transform.localPosition += delta;
	}
}

/// <summary>
/// Empty here; NGUI's UICenterOnChild centres its scroll view on the nearest child.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
}

// Runs from its current factor towards 1 (forward) or 0 (reverse) over its duration, then turns off.
public class UITweener : MonoBehaviour
{
	public float duration = 1;
	protected float factor;
	int direction = 1;

	public void PlayForward()
	{
		direction = 1;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Apply();
	}

	void Update()
	{
		factor = System.Math.Clamp( factor + direction * Engine.deltaTime / duration, 0f, 1f );
		Apply();
		if( factor == ( direction > 0 ? 1 : 0 ) )
			enabled = false;
	}

	protected virtual void Apply()
	{
	}

	protected Vector3 Lerp( Vector3 from, Vector3 to )
	{
		return new Vector3( from.x + ( to.x - from.x ) * factor, from.y + ( to.y - from.y ) * factor, from.z + ( to.z - from.z ) * factor );
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	protected override void Apply()
	{
		if( worldSpace )
			transform.position = Lerp( from, to );
		else
			transform.localPosition = Lerp( from, to );
	}

	public static TweenPosition Begin( GameObject go, float duration, Vector3 pos, bool worldSpace )
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.factor = 0;
		tween.PlayForward();
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to = Vector3.one;

	protected override void Apply()
	{
		transform.localScale = Lerp( from, to );
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to, value;

	protected override void Apply()
	{
		// Only records the angle; NGUI's TweenRotation turns the transform.
		value = Lerp( from, to );
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to, value = 1;

	protected override void Apply()
	{
		// Only records the alpha; NGUI's TweenAlpha sets it on the widget or panel.
		value = from + ( to - from ) * factor;
	}
}

public static class NGUITools
{
	// Sends the message to every active object; no receiver is needed.
	public static void Broadcast( string funcName )
	{
		foreach( GameObject go in Engine.objects.ToArray() )
			go.Deliver( funcName, null );
	}
}
