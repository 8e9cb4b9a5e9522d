/*
 * Fills an award popup through the game's text lookup and fades it in and out with a canvas group.
 * SetAward is meant to run before Show so the popup appears with current text. Show and Hide are
 * coroutines that step alpha by unscaled frame time, so they keep running while the time scale is
 * zero.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AwardPanel : MonoBehaviour
{
    public float ShowAnimationTime = 1f;
    public float HideAnimationTime = 1f;

    public TextMeshProUGUI _titleAchivment;
    public Image AwardImage;
    public TextMeshProUGUI AwardTitle;
    public TextMeshProUGUI AwardDescription;
    public CanvasGroup CanvasGroup;

    public void SetAward(game.AwardInfo info)
    {
        if (info == null)
        {
            Debug.LogError("Ward info is null");
            return;
        }
        var replaceController = game.GameController.Instance.GetTextReplaceController();
        _titleAchivment.text = replaceController.GetTextByKey("new_award");
        AwardImage.sprite = info.AwardSprite;
        AwardTitle.text = replaceController.GetTextByKey(info.TranslationKey + "_name");
        AwardDescription.text = replaceController.GetTextByKey(info.TranslationKey);
    }

    public IEnumerator Show()
    {
        float timePassed = 0f;
        gameObject.SetActive(true);
        // With a ShowAnimationTime of 1 and frames of 0.25 s, alpha goes 0.25, 0.5, 0.75, 1. The
        // assignment after the loop sets it to exactly 1.
        while (timePassed < ShowAnimationTime)
        {
            timePassed += Time.unscaledDeltaTime;
            CanvasGroup.alpha = timePassed / ShowAnimationTime;
            yield return new WaitForSecondsRealtime(0f);
        }
        CanvasGroup.alpha = 1f;
    }

    public IEnumerator Hide()
    {
        float timePassed = 0f;
        while (timePassed < HideAnimationTime)
        {
            timePassed += Time.unscaledDeltaTime;
            CanvasGroup.alpha = 1 - timePassed / HideAnimationTime;
            yield return new WaitForSecondsRealtime(0f);
        }
        CanvasGroup.alpha = 0f;
        gameObject.SetActive(false);
    }
}
