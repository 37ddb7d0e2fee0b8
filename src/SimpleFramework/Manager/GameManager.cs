using UnityEngine;

namespace SimpleFramework.Manager
{
    /// <summary>
    /// The game's own manager: quits the application when the platform confirms the exit.
    /// </summary>
    public class GameManager : View
    {
        public void GameQuit()
        {
            Application.Quit();
        }
    }
}
