using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


    /// <summary>
    /// Static fields keep their values across scene loads; nothing here resets them.
    /// </summary>
    public static class GameController
    {
        public static bool pauseGame; //Determines if the game is stopped or still running
        public static int portalsDestroyed = 0; //Determines the amount of portals destroyed during playtime

    }
