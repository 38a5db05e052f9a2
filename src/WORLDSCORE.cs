/*
 * Opens the Play Game Services leaderboard or achievement screen if the player is signed in.
 * Otherwise it only starts sign-in, so the player must trigger the screen again once signed in.
 */
using UnityEngine;
using Prime31;

public class WORLDSCORE : MonoBehaviour
{
    void Start()
    {
    }

    void showleaderboard()
    {
        if (PlayGameServices.isSignedIn() == true)
        {
            PlayGameServices.showLeaderboards();
        }
        else
        {
            PlayGameServices.authenticate();
        }

    }
    
    void ShowAchieve()
    {
        if (PlayGameServices.isSignedIn() == true)
        {
            PlayGameServices.showAchievements();
        }
        else
        {
            PlayGameServices.authenticate();
        }

    }
}
