/*
 * Animates a fill-based health bar toward the target fraction HpValue. Play stores the target,
 * pauses the per-frame animation and restarts a DOTween animation. SlideUpdate turns the animation
 * back on and snaps the effect image, and Update then moves the top and bottom fills at one unit
 * per second. Reset snaps all three fills without animating, while SetMax and SetHp show HP as
 * counts of active children.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HpEffect : MonoBehaviour
{
    public DOTweenAnimation dta;
    public Image bottom;
    public Image top;
    public Image effect;
    float HpValue = 1;
    void Start()
    {

    }
    private float hp;
    private bool active;
    void Update()
    {
        if (!active)
        {
            return;
        }
        hp = top.fillAmount;
        // The top fill only rises gradually. When it is above the target it snaps down at once.
        if (hp < HpValue)
        {
            hp += Time.deltaTime;
            if (hp > HpValue)
            {
                hp = HpValue;
                active = bottom.fillAmount != HpValue;
            }
            top.fillAmount = hp;
        }
        else if (hp > HpValue)
        {
            top.fillAmount = HpValue;
        }
        // The bottom fill moves both ways, and animation stops once both fills have reached
        // HpValue.
        hp = bottom.fillAmount;
        if(hp<HpValue)
        {
            hp += Time.deltaTime;
            if(hp>HpValue)
            {
                hp = HpValue;
                active = top.fillAmount < HpValue;
            }
            bottom.fillAmount = hp;
        }else if (hp > HpValue)
        {
            hp -= Time.deltaTime;
            if(hp<HpValue)
            {
                hp = HpValue;
                active = top.fillAmount < HpValue;
            }
            bottom.fillAmount = hp;
        }

    }
    public Transform maxItems;
    public Transform hpItems;
    public void SetMax(int maxHp)
    {
        Debug.LogError("maxHp = "+maxHp);
        // Enables the first maxHp children and disables the rest, so 3 with 5 children leaves
        // children 0 to 2 active. SetHp does the same for hpItems.
        for(int i = 0; i < maxItems.childCount; i++)
        {
            if (i<maxHp)
            {
                maxItems.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                maxItems.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    public void SetHp(int curHp)
    {
        for (int i = 0;i<hpItems.childCount;i++)
        {
            if (i<curHp)
            {
                hpItems.GetChild(i).gameObject.SetActive(true);
            }else
            {
                hpItems.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    public void SlideUpdate()
    {
        active = true;
        effect.fillAmount = HpValue;
    }
    public void Play(float val)
    {
        HpValue = val;
        // The fills stay still until SlideUpdate sets active again.
        active = false;
        dta.DORestart(false);
    }
    public void Reset(float val)
    {
        HpValue = val;
        bottom.fillAmount = HpValue;
        top.fillAmount = HpValue;
        effect.fillAmount = HpValue;
    }
}
