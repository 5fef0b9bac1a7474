/*
 * Lets the player choose a game. Each selector stores a scene name and a tip text, then shows
 * TipPanel. gotit loads the stored scene, so a selector must run before it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameSelect : MonoBehaviour
{
    public Text description;
    public GameObject TipPanel;
    private string loadedScene = string.Empty;

    public void operator_game()
    {
        loadedScene = "OperatorGame";
        // All five selectors share description and TipPanel, so only the last choice is shown.
        description.text = "Choose The Operator That Satisfy The Equation";
        TipPanel.SetActive(true);
    }

    public void flickmaster_game()
    {
        loadedScene = "FlickGameScene";
        description.text = "Swipe The Green Arrow In That Direction. Swipe The Red Arrows In Opposite Direction";
        TipPanel.SetActive(true);
    }

    public void simplicity_game()
    {
        loadedScene = "SimplicityGame";
        description.text = "Solve Equation And Choose The Right Option";
        TipPanel.SetActive(true);
    }

    public void home()
    {
        SceneManager.LoadScene("MainScreen");
        Ads_Script.current.ShowFullScreenAd();
    }

    public void unfollow_game()
    {
        loadedScene = "UnfollowGame";
        description.text = "Tap The Highlighted Boxes In The Reverse Order";
        TipPanel.SetActive(true);
    }

    public void follow_game()
    {
        loadedScene = "FollowGame";
        description.text = "Tap The Highlighted Boxes In The Order They Appear";
        TipPanel.SetActive(true);
    }

    /// <summary>
    /// Loads the scene stored by the latest selector. Picking another game before confirming
    /// replaces it.
    /// </summary>
    public void gotit()
    {
        SceneManager.LoadScene(loadedScene);
    }
}
