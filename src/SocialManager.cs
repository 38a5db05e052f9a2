/*
 * Serves as a static access point for Play Game Services score submission, achievement unlocks and
 * the leaderboard and achievement screens, and for Adbrix analytics events. Rank and achievement
 * IDs come from inspector arrays indexed by the caller's number, and only the A_ arrays are ever
 * read. When the player is not signed in, each Play Games call is either skipped silently or
 * replaced by a sign-in prompt.
 */
using UnityEngine;
using Prime31;
using static IgaworksUnityAOS.IgaworksUnityPluginAOS;

public class SocialManager : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it is null for any call made before this component's Start has run.
	/// </summary>
	public static SocialManager instance;
	public string[] A_Rank;
	public string[] I_Rank;
	public string[] A_Achieve;
	public string[] I_Achieve;

	void Start ()
	{
		instance = this;
    }

    /// <summary>
    /// Nothing is sent when signed out. RankNum must be a valid index into A_Rank.
    /// </summary>
    public void RankEnd(int RankNum, int RankScore)
    {
		if(Prime31.PlayGameServices.isSignedIn() == true){
			Prime31.PlayGameServices.submitScore(A_Rank[RankNum], RankScore, string.Empty);
		}
    }

    public void AchieveEnd(int AchieveNum)
    {
		if(Prime31.PlayGameServices.isSignedIn() == true){
			PlayGameServices.unlockAchievement(A_Achieve[AchieveNum], true);
		}			
    }

    public void Show_Leaderboard()
    {
		if(Prime31.PlayGameServices.isSignedIn() == true){
			Prime31.PlayGameServices.showLeaderboards();
		}
		else{
			Prime31.PlayGameServices.authenticate();
		}
    }

	public void Show_Leaderboard_Select(int numb_)
	{
		if(Prime31.PlayGameServices.isSignedIn() == true){
			Prime31.PlayGameServices.showLeaderboard(A_Rank[numb_]);
		}
		else{
			Prime31.PlayGameServices.authenticate();
		}
	}

	public void Show_Achievement()
	{
		if(Prime31.PlayGameServices.isSignedIn() == true){
			Prime31.PlayGameServices.showAchievements();
		}
		else{
			Prime31.PlayGameServices.authenticate();
		}
    }

    public void IGAWORKS_First(string DataString)
    {
        Adbrix.firstTimeExperience(DataString);
    }

    public void IGAWORKS_Retention(string DataString)
    {
        Adbrix.retention(DataString);
    }

    public void IGAWORKS_Buy(string DataString)
    {
        Adbrix.buy(DataString);
    }
}
