/*
 * Hides the menu and loads a scene in the background while showing how far the load has got.
 * StartGame starts the coroutine. The coroutine enables the loading canvas, then on each frame
 * until the load is done it writes the percentage into a text label and scales the progress bar's
 * width to match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
    //Loading scene item

    Text loadingText;
    GameObject progressBar;
    public string levelToLoad = "main";
    int progress;
    public GameObject Menu;
    // Use this for initialization
    void Start()
    {
        loadingText = GameObject.Find("LoadingScreenText").GetComponent<Text>();
        progressBar = GameObject.Find("ProgressBar");
    }

    public void StartGame()
    {
        Menu.SetActive(false);
        StartCoroutine(DisplayLoadingScreen(levelToLoad));
        
    }


    IEnumerator DisplayLoadingScreen(string level)
    {
        GameObject.Find("LoadingCanvas").GetComponent<Canvas>().enabled = true;
        AsyncOperation async = Application.LoadLevelAsync(level);
        while(!async.isDone)
        {
            // A progress of 0.456 shows as 45, because the cast drops the fraction.
            progress = (int)(async.progress * 100);
            loadingText.text = "Loading Game Progress " + progress + "%...";

            float progressScale = async.progress;
            print(progressScale);
            progressBar.transform.localScale = new Vector3(progressScale, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
            yield return null;
        }
    }

}
