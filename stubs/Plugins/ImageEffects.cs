// Stands in for the camera and light image effects: HBAO (Asset Store), LightShafts (Unity sample), the Standard Assets
// ImageEffects package and the See-Through System (Asset Store). They keep what is set on them and draw nothing.
using System.Collections.Generic;
using UnityEngine;

public class HBAO : MonoBehaviour { }

public class LightShafts : MonoBehaviour { }

public class SeeThroughSystem : MonoBehaviour
{
    // renderer -> colour index of the trigger objects shown coloured through walls
    public Dictionary<Renderer, int> colorizedObjects = new Dictionary<Renderer, int>();

    public void ColorizeTriggerObject(Renderer triggerRenderer, int colorIndex)
    {
        colorizedObjects[triggerRenderer] = colorIndex;
    }

    public void DecolorizeTriggerObject(Renderer triggerRenderer)
    {
        colorizedObjects.Remove(triggerRenderer);
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour { }

    public class NoiseAndGrain : MonoBehaviour { }

    public class BloomOptimized : MonoBehaviour { }
}
