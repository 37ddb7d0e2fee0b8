// Stand-in for the engine's immediate-mode GUI styles: GUIStyle and the text colour of its states.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }
}
