/*
 * Drives a loading screen. LoadScene runs as a coroutine: it starts an async scene load with
 * activation held back and steps currentProgress up by 0.02 per frame toward the reported
 * progress. It then keeps stepping to 1, and only after that lets the scene activate. Update spins
 * the slider's Bg and Fg children in opposite directions until SetProgress sees a full value, and
 * it writes currentProgress, capped at 1, into the text as a percentage. Init must run first,
 * since it finds the Text and Slider that Update uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadPanelManager : MonoBehaviour
{
    public Slider ToLoad;
    public int SpinSpeed = 7;

    private AsyncOperation asyn;
    public float targetProgress;
    public float NowProgress = 0;

    private bool isOK = false;
    public Text progressText;
    public float currentProgress;
    public float shownProgress;
    public void Init()
    {
        progressText = transform.Find("Bg/Text").GetComponent<Text>();
        ToLoad = transform.Find("Bg/Slider").GetComponent<Slider>();
        ToLoad.value = 0;
        NowProgress = 0;
        isOK = false;
    }

    private void Update()
    {
        if (!isOK)
        {
            ToLoad.transform.Find("Bg").Rotate(0, 0, SpinSpeed);
            ToLoad.transform.Find("Fg").Rotate(0, 0, -SpinSpeed);
        }
        if (currentProgress > 1.0f)
        {
            shownProgress = 1.0f;
        }
        else
        {
            shownProgress = currentProgress;
        }

        // The displayed figure is one less than the percentage, so shownProgress 0.5 shows 49%.
        progressText.text = ((shownProgress * 100) - 1).ToString("f0") + "%";
    }

    public IEnumerator LoadScene(string name)
    {


        currentProgress = targetProgress = 0;

        asyn = SceneManager.LoadSceneAsync(name);
        asyn.allowSceneActivation = false;

        // While activation is held back, Unity reports progress no higher than 0.9, so this loop
        // stops there and the loop below covers the rest.
        while (currentProgress < 0.9f)
        {

            targetProgress = asyn.progress;
            while (currentProgress < targetProgress)
            {
                currentProgress += 0.02f;

                SetProgress(currentProgress);

                yield return new WaitForEndOfFrame();
            }

            yield return null;
        }

        targetProgress = 1f;

        while (currentProgress < targetProgress)
        {
            currentProgress += 0.02f;

            SetProgress(currentProgress);

            yield return new WaitForEndOfFrame();
        }


        asyn.allowSceneActivation = true;

        yield return new WaitForEndOfFrame();

    }

    public void SetProgress(float progress)
    {
        NowProgress = Mathf.Clamp(progress, 0, 1);
        if (NowProgress == 1)
        {
            isOK = true;
        }


    }








}
