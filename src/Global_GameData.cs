/*
 * Exposes this component through the static instance, set in Awake so the last one to wake wins,
 * with four editable web address strings.
 */
using UnityEngine;

public class Global_GameData : MonoBehaviour
{
    public static Global_GameData instance;

    public string URL_FACEBOOK = "https://example.com/facebook";
    public string URL_NAVER = "https://example.com/community";
    public string URL_REVIEW = "https://example.com/review";
    public string URL_MOREGAMES = "https://example.com/moregames";

    void Awake()
    {
        instance = this;
    }
}
