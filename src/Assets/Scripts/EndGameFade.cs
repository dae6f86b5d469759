/*
 * Plays the ending as a chain of timed steps in one coroutine. The plate, then the face, slide to
 * their parent's origin; one glass sprite fades out while the other fades to full opacity; then
 * the lid slides in and finally fades out. Each step lasts fadeTime except the last, which lasts
 * textFadeTime. Tool calls EndGameSequence once, when the final layer has no parts left, and the E
 * key starts it directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
///     In charge of running the ending sequence of the game.
/// </summary>
public class EndGameFade : MonoBehaviour
{
    [SerializeField] private GameObject lid;
    [SerializeField] SpriteRenderer[] clockGlassSprites = new SpriteRenderer[2];
    [SerializeField] SpriteRenderer lidRenderer;
    [SerializeField] GameObject face;
    [SerializeField] GameObject plate;

    [SerializeField] float fadeTime;
    [SerializeField] float textFadeTime;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            EndGameSequence();
        }
    }

    /// <summary>
    ///     Starts the coroutine that plays the visual ending.
    /// </summary>
    public void EndGameSequence()
    {
        StartCoroutine(co_EndGameSequence());
    }

    /// <summary>
    ///     Coroutine that fades novelty parts away first, going into the clock's frame, internal sprites, etc. At the end,
    ///     text appears within the clock.
    /// </summary>
    private IEnumerator co_EndGameSequence()
    {
        // prep
        Color alphaColor = lidRenderer.color;
        // Only alpha changes, so the lid keeps its colour while fading to invisible.
        alphaColor.a = 0f;

        Color oldGlassColor = clockGlassSprites[0].color;
        Color outGlassColor = oldGlassColor;
        outGlassColor.a = 0f;

        Color newGlassColor = clockGlassSprites[1].color;
        Color inGlassColor = newGlassColor;
        inGlassColor.a = 1f;
        float elapsedTime = 0f;

        
        
        // moving stuff
        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;

            // Lerping from the current position with a growing t eases out. Once elapsedTime
            // reaches fadeTime, t is at least 1, so the plate lands exactly on the origin.
            plate.transform.localPosition = Vector3.Lerp(plate.transform.localPosition, new Vector3(0, 0, 0f), elapsedTime / fadeTime);
            yield return null;
        }

        // Each step resets the timer, so the steps run one after another rather than together.
        elapsedTime = 0f;
        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;

            face.transform.localPosition = Vector3.Lerp(face.transform.localPosition, new Vector3(0, 0, 0f), elapsedTime / fadeTime);
            yield return null;
        }

        // glassfade
        elapsedTime = 0f;
        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;
            // These lerp from colours captured before the loop, so the glass fade is linear in
            // time.
            clockGlassSprites[0].color = Color.Lerp(oldGlassColor, outGlassColor, elapsedTime / fadeTime);
            clockGlassSprites[1].color = Color.Lerp(newGlassColor, inGlassColor, elapsedTime / fadeTime);
            yield return null;
        }

        elapsedTime = 0f;
        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;

            lid.transform.localPosition = Vector3.Lerp(lid.transform.localPosition, new Vector3(0, 0, 0f), elapsedTime / fadeTime);
            yield return null;
        }

        elapsedTime = 0f;
        while (elapsedTime < textFadeTime)
        {
            elapsedTime += Time.deltaTime;

            lidRenderer.color = Color.Lerp(lidRenderer.color, alphaColor, elapsedTime / textFadeTime);
            yield return null;
        }
        yield return null;
    }
}
