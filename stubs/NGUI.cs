// Stand-in for NGUI, a UI renderer: its widgets hold what is set on them and draw nothing.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public void MarkAsChanged () { }
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
}

public class UITweener : MonoBehaviour {
	public void ResetToBeginning () { }
}

public class TweenAlpha : UITweener { }
public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }
