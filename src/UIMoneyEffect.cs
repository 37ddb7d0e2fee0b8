/*
 * Plays one of three inspector-configured tween sets on this RectTransform and its CanvasGroup,
 * all entries starting together. Scale and alpha are reset to one first; moves are relative, so
 * repeated plays shift the object further.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIMoneyEffect : MonoBehaviour
{

    public TweenAnimation[] Effects1;
    public TweenAnimation[] Effects2;
    public TweenAnimation[] Effects3;

    public void Play(int i)
    {
        RectTransform transf = GetComponent<RectTransform>();
        transf.localScale = Vector3.one;
        CanvasGroup group = GetComponent<CanvasGroup>();
        group.alpha = 1;

        // Play(1) picks Effects1 and Play(2) Effects2; any other value, such as 0 or 5, picks
        // Effects3.
        TweenAnimation[] anims = i == 1 ? Effects1 : i == 2 ? Effects2 : Effects3;
        foreach (var item in anims)
        {
            if (item.type == TweenType.MoveX)
            {
                // SetRelative adds the value: at x 100 with value 50, the move ends at 150.
                transf.DOAnchorPosX(item.value,item.time).SetAutoKill(true).SetEase(item.curve).SetRelative(true);
            }
            else if (item.type == TweenType.MoveY)
            {
                transf.DOAnchorPosY(item.value, item.time).SetAutoKill(true).SetEase(item.curve).SetRelative(true);
            }
            else if (item.type == TweenType.Scale)
            {
                // Scale and fade go to the given value itself, not an offset.
                transf.DOScale(item.value, item.time).SetAutoKill(true).SetEase(item.curve);
            }
            else if (item.type == TweenType.Fade)
            {
                group.DOFade(item.value,item.time).SetAutoKill(true).SetEase(item.curve);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
