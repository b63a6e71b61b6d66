// Stand-in for Unity's UI package (UnityEngine.UI): the text and the filled image the HUD writes to.
using System.Globalization;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";

        public string text
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    Engine.Report("text " + gameObject.Path + " = " + value);
                }
            }
        }
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set
            {
                // Stored unclamped, unlike Unity, which clamps fillAmount to between 0 and 1.
                if (fill != value)
                {
                    fill = value;
                    Engine.Report("fill " + gameObject.Path + " = " + value.ToString("0.##", CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
