// Stands in for Camera Filter Pack (Vetasoft, Asset Store): camera image effects that keep what is set on them and draw nothing.
using UnityEngine;

public class CameraFilterPack_Pixelisation_OilPaintHQ : MonoBehaviour
{
    public static float ChangeValue;
    public float Value = 1f;
}

public class CameraFilterPack_TV_Distorted : MonoBehaviour
{
    public static float ChangeDistortion;
    public float Distortion = 1f;
}

public class CameraFilterPack_Atmosphere_Rain_Pro : MonoBehaviour { }

public class CameraFilterPack_TV_Vcr : MonoBehaviour { }

public class CameraFilterPack_Color_BrightContrastSaturation : MonoBehaviour { }

public class CameraFilterPack_TV_Vintage : MonoBehaviour { }

public class CameraFilterPack_TV_VHS_Rewind : MonoBehaviour { }
