// A stand-in for the Unity engine's UI (not Unity): only the members that the scripts and the example call.
namespace UnityEngine.UI
{
    public class CanvasRenderer
    {
        internal float alpha = 1f;

        public float GetAlpha() => alpha;
    }

    public class Graphic : MonoBehaviour
    {
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        // nothing renders or tweens here: the alpha is set at once, as Unity does for a zero duration
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.alpha = alpha;
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Button : MonoBehaviour
    {
    }
}
