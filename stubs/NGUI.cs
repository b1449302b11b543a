// Stands in for NGUI's button and texture widgets.
using UnityEngine;

public class UIButtonColor : MonoBehaviour { public virtual void OnPress(bool isPressed) { } }

public class UIButton : UIButtonColor { }

public class UITexture : MonoBehaviour { public Texture mainTexture; }
