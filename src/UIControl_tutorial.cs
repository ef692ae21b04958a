/*
 * Tutorial screen: opening it records in PlayerPrefs that the tutorial was shown, and its GotIt
 * button loads ChooseLevel if a purchase flag is stored as 1, otherwise FreeVersion, each by an
 * asynchronous single-mode load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class UIControl_tutorial : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.SetInt("tutorial_shown", 1);
    }
    public void GotIt()
    {
        // A missing key reads as 0, so an unset flag sends the player to FreeVersion.
        if (PlayerPrefs.GetInt("free_version_purchased") == 1)
        {
            StartCoroutine(ChooseLevelCoroutine());
        }
        else
        {
            StartCoroutine(freeVersionCoroutine());
        }
    }

    IEnumerator freeVersionCoroutine()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("FreeVersion", LoadSceneMode.Single);

        while (!async.isDone)
        {
            yield return null;
        }
    }

    IEnumerator ChooseLevelCoroutine()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("ChooseLevel", LoadSceneMode.Single);

        while (!async.isDone)
        {
            yield return null;
        }
    }
}
