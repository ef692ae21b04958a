/*
 * Drives the limited-version menu: buyNow switches to the FreeVersion scene at once, while
 * playFree fixes pattern A and time trial in GameManager's static state and loads the stored
 * airport's scene asynchronously behind a loading overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class UIControl_PlayingLimitedVersion : MonoBehaviour
{
    public GameObject LoadingScene;
    public Image LoadingBar;

    AsyncOperation async;

    void Start()
    {
    }
    public void buyNow()
    {
        SceneManager.LoadScene("FreeVersion");
    }
    public void playFree()
    {

        // Set before the load begins so the airport scene reads pattern A and time-trial mode from
        // GameManager.
        GameManager.trafficPattern = GameManager.TrafficPattern.PatternA;
        GameManager.gameMode = GameMode.timeTrial;

        StartCoroutine(TimeTrialCoroutine());
    }

    IEnumerator TimeTrialCoroutine()
    {
        LoadingScene.SetActive(true);
        // Only KingstonJamaica and TorontoIsland are handled; any other airport leaves async null and the
        // loop below throws.
        if (GameManager.airport == Airport.KingstonJamaica)
        {
            Debug.Log("load kj");
            async = SceneManager.LoadSceneAsync("KingstonJamaica", LoadSceneMode.Single);
        }
        else if (GameManager.airport == Airport.TorontoIsland)
        {
            Debug.Log("load to");
            async = SceneManager.LoadSceneAsync("TorontoIsland", LoadSceneMode.Single);
        }
        LoadingBar.fillAmount = 0;

        while (!async.isDone)
        {
            // Copies the load's progress fraction into the bar once per frame until the load
            // reports done.
            LoadingBar.fillAmount = async.progress;
            yield return null;
        }
    }
}
