// Stand-in for the engine's immediate-mode GUI: buttons pressed by the host's mouse, and GUIStyle.
namespace UnityEngine
{
    public partial class GUI
    {
        /// <summary>True when the mouse was released inside the rect this frame (GUI y runs down from the top).</summary>
        public static bool Button(Rect position, string text)
        {
            Vector3 m = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
        }
    }

    public partial class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public partial class GUIStyleState
    {
        public Color textColor;
    }
}
