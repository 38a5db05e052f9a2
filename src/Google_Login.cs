/*
 * When the scene starts, begins Play Game Services sign-in unless the player is already signed in.
 */
using UnityEngine;
using Prime31;

public class Google_Login : MonoBehaviour
{
    void Start()
    {
        if (PlayGameServices.isSignedIn() == false) {
            PlayGameServices.authenticate();
        }
    }
}
