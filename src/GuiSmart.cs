/*
 * Button handlers that open store and web pages through Application.OpenURL: the publisher's
 * listing, this game's and another game's pages, a games portal and the rating page. Two of them
 * wrap the call in try/catch and name a second address to open instead.
 */
using UnityEngine;

public class GuiSmart : MonoBehaviour
{

    public void moreGames()
    {
        Debug.Log("MORE GAMES ON GUI");
        
        
            try {
            Application.OpenURL("market://search?q=pub:SampleStudio");
            } catch {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
            }
    }


	public void get_the_game()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}

	public void get_the_last_game()
	{

		try {
        Application.OpenURL("market://details?id=com.example.othergame");
		} catch {
        Application.OpenURL("market://search?q=pub:SampleStudio");
		}
	}

	
	public void play_other_page()
	{
		Application.OpenURL("http://www.y8.com");
    }

    public void buyCoins()
    {
    }

    public void rate_me()
    {
        Application.OpenURL("market://details?id=com.example.game");
    }
}
