/*
 * Shows a day counter that fades in, holds, then fades out. Fading starts a coroutine that resets
 * the shared timer t and sets fadingIn, so Update lerps alpha from 0 to 1 over one second. After
 * two seconds it resets t and switches to fadingOut, dropping alpha back to 0 and releasing input
 * blocking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TurnFader : MonoBehaviour
{
    private CanvasGroup canvasGroup;

    //Animating
    private float t = 0.0f;

    //FadeIn
    bool fadingIn = false;
    bool fadingOut = false;

    [SerializeField]
    private TMP_Text txt;

    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        txt.text = "Day: " + 0;
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        t = 0;
    }

    void Update()
    {
        if (fadingIn)
        {
            FadeIn();
        }
            

        if (fadingOut)
        {
            FadeOut();
        }


        // The timer keeps growing every frame, even when idle, so each fade phase must reset it to
        // 0 before it starts.
        t += Time.deltaTime;
    }

    void FadeIn()
    {
        canvasGroup.alpha = Mathf.Lerp(0, 1, t);

    }

    void FadeOut()
    {
        canvasGroup.alpha = Mathf.Lerp(1, 0, t);
    }

    IEnumerator FadeInOut()
    {
        Debug.Log("Fading");
        fadingOut = false;
        canvasGroup.blocksRaycasts = true;
        t = 0;
        fadingIn = true;

        // By now the fade-in has held at 1 for a second, because Lerp clamps any t above 1 to the
        // end value.
        yield return new WaitForSeconds(2);

        t = 0;
        fadingIn = false;
        fadingOut = true;
        canvasGroup.blocksRaycasts = false;
        FadeOut();
    }

    public void updateTxt(int turn)
    {
        Debug.Log("UpdateTxt");
        txt.text = "Day: " + turn;
    }

    public void Fading()
    {
        StartCoroutine(FadeInOut());
    }
}
