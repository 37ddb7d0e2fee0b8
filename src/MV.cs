using UnityEngine;

    public class MV : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
            // Plays the intro video full screen once at start; any input cancels it.
            Handheld.PlayFullScreenMovie("lua/mv.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
