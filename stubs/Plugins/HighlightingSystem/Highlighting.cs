// Stand-in for the Highlighting System asset (namespace HighlightingSystem; no registry serves it): plain data.
// Nothing is drawn; a Highlighter keeps the settings the code gives it and the camera's renderer does nothing.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
        public bool tween, constant;
        public Color color, constantColor;
        public float tweenDuration = 2f;
        public Gradient tweenGradient = new Gradient();

        public void ConstantOn(Color color, float time) { constantColor = color; constant = true; }
        public void ConstantOff(float time) { constant = false; }
    }

    public class HighlightingRenderer : MonoBehaviour { }
}
