// Stand-in for Unity's UI text and image: they keep what the scripts set, with no drawing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = System.Math.Clamp(value, 0, 1);
        }
    }
}
