// Stands in for the engine's colour-correction image effect: a plain stand-in component with
// nothing but what MonoBehaviour gives (enabled).
using UnityEngine;

public class ColorCorrectionCurves : MonoBehaviour { }
