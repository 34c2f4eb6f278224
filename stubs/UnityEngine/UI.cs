// Stand-in for Unity's UI (UnityEngine.UI): the widgets as plain values, only the members that the
// scripts and the player call. Nothing is drawn; the player's show command prints the texts.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class InputField : Behaviour { }
}
