using UnityEngine;

namespace SimpleFramework.Manager
{
    /// <summary>
    /// The game's own manager: has Lua save the game, and quits the application when the platform
    /// confirms the exit.
    /// </summary>
    public class GameManager : View
    {
        /// <summary>
        /// Saving is done by the Lua module GameManager.
        /// </summary>
        public void GameSave()
        {
            Util.CallMethod("GameManager", "GameSave");
        }

        public void GameQuit()
        {
            Application.Quit();
        }
    }
}
