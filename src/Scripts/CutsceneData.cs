using System.Collections.Generic;

public class CutsceneData
{
    public List<SlideData> slideData;
    public int cutsceneExitType; // Enums.CutsceneExitType: 0 = load exitSceneName, 1 = start the first mission (opening cutscene)
    public string exitSceneName;
    public bool individualVOForEachSlide; // false = one voice over track, started on the first slide
    public string cutsceneBGMString;
    public float cutsceneBGMVolume;

    public CutsceneData(List<SlideData> slideDataIn, int cutsceneExitTypeIn, string exitSceneNameIn, int numberOfVOTracksIn, int numberOfBGMTracksIn,
        string cutsceneBGMStringIn, float cutsceneBGMVolumeIn)
    {
        slideData = slideDataIn;
        cutsceneExitType = cutsceneExitTypeIn;
        exitSceneName = exitSceneNameIn;
        individualVOForEachSlide = numberOfVOTracksIn > 1;
        cutsceneBGMString = cutsceneBGMStringIn;
        cutsceneBGMVolume = cutsceneBGMVolumeIn;
    }
}
