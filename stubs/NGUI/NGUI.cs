// Stand-in for NGUI: the sprite behaviour and the UI volume. NGUI delivers OnClick and
// OnPress(bool) through GameObject.SendMessage, which the host calls.
using UnityEngine;

public class UISprite : MonoBehaviour { }

public static class NGUITools
{
    public static float soundVolume = 1f;
}
