// Stands in for TextFx (Asset Store text animation): a UI Text whose animation manager records the animations played.
namespace TextFx
{
    public class TextFxUGUI : UnityEngine.UI.Text
    {
        TextFxAnimationManager animationManager;

        public TextFxAnimationManager AnimationManager
        {
            get
            {
                if (animationManager == null)
                    animationManager = new TextFxAnimationManager();
                return animationManager;
            }
        }
    }

    public class TextFxAnimationManager
    {
        public int timesPlayed;
        public int lastAnimationPlayed = -1;
        public float lastDelay;

        public void PlayAnimation(float delay = 0f, int animationIndex = 0)
        {
            timesPlayed++;
            lastAnimationPlayed = animationIndex;
            lastDelay = delay;
        }
    }
}
