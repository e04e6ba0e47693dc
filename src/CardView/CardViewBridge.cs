/*
 * Presents one card: frame, background, illustration, cost digits, category icon and name, fed
 * from a CardParam or set piece by piece. The prefab, illustrations and lookup sprites come from
 * ResourceManager's card view resources in its asset bundle load modes, while frames, icons and
 * cost digits are read from its game data directly. The background color is a base color times an
 * enable tint, kept consistent between SetColor and SetEnable through the shared color and _Enable
 * fields. Several setters cache the last value and skip work when it repeats.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


public class CardViewBridge : MonoBehaviour
{
    public enum eEnable
    {
        Enable,
        Disable,
    }

    [SerializeField]
    private Color color = Color.white;

    /// <summary>
    /// 0.0f ~ 1.0f
    /// </summary>
    [Range(0f, 1f)]
    [SerializeField]
    private float alpha = 1f;

    [SerializeField]
    private Image frame;

    [SerializeField]
    private Image bg;

    [SerializeField]
    private RawImage illust;

    [SerializeField]
    private Image phase;

    [SerializeField]
    private Image cost;

    [SerializeField]
    private Image cost01;

    [SerializeField]
    private Image cost10;

    [SerializeField]
    private Image category;

    [SerializeField]
    private Image categoryIcon;

    [SerializeField]
    private Text nameText;

    [SerializeField]
    private Image nameTexture;
    
    [SerializeField]
    private CanvasGroup canvasGroup;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private GameObject swipeIcon;

    /// <summary>
    /// Last name written; a repeat call with the same name returns early.
    /// </summary>
    private string _preNameText = string.Empty;

    /// <summary>
    /// Defaults to Enable, the first member, until SetEnable is called.
    /// </summary>
    private eEnable _Enable;

    private static Color colorEnable = new Color(1f, 1f, 1f, 1f);

    private static Color colorDisable = new Color(0.5f, 0.5f, 0.5f, 1f);

    /// <summary>
    /// Starts as all zeros, equal to neither tint, so the first SetEnable always applies its
    /// colors.
    /// </summary>
    private Color _cacheColor = new Color();

    /// <summary>
    /// The last CardParam given to SetCardParam; null until then.
    /// </summary>
    public CardParam cardParam { get; private set; }

    private void Awake()
    {
        // The swipe icon starts hidden until SetSwipe(true).
        SetSwipe(false);
    }

    /// <summary>
    /// Last cost digit characters; they start at 0, which no digit character equals, so the first
    /// cost call sets both sprites.
    /// </summary>
    private int _preUnit10 = 0;
    private int _preUnit1 = 0;

    public void SetUseCostTime(int no)
    {
        // A cost of 7 becomes "07", giving the sprites for 0 and 7; each sprite is fetched only
        // when its digit changes.
        string timeStr = no.ToString("D2");

        //時間数字更新
        char c01 = timeStr[0];

        if (_preUnit10 != c01)
        {
            this.cost10.sprite = ResourceManager.Instance.ResourceLoadGameData.frame_cost("" + c01);
            _preUnit10 = c01;
        }

        char c02 = timeStr[1];

        if (_preUnit1 != c02)
        {
            this.cost01.sprite = ResourceManager.Instance.ResourceLoadGameData.frame_cost("" + c02);
            _preUnit1 = c02;
        }
    }

    public void HideCostTime()
    {
        cost.gameObject.SetActive(false);
    }

    public void ShowCostTime()
    {
        cost.gameObject.SetActive(true);
    }

    public void SetEnable(eEnable enable)
    {
        _Enable = enable;

        switch (_Enable)
        {
            case eEnable.Enable:
                this.SetColorForEnable(colorEnable);
                break;
            case eEnable.Disable:
                this.SetColorForEnable(colorDisable);
                break;
        }
    }

    private void SetColorForEnable(Color color)
    {
        // Returns when this tint was the last one applied, so only a switch between enable states
        // repaints.
        if (_cacheColor == color)
        {
            return;
        }
        // Only the background mixes in the card color; the other images take the tint alone, so a
        // disabled card shows them at half brightness.
        bg.color = this.color * color;

        frame.color = color;
        illust.color = color;
        phase.color = color;
        cost.color = color;
        cost01.color = color;
        cost10.color = color;
        category.color = color;
        categoryIcon.color = color;
        nameTexture.color = color;

        _cacheColor = color;
    }

    private Color ClampColor(Color c)
    {
        // Raises each RGB channel to at least 0.35 and leaves alpha alone: (0.1, 0.5, 1) becomes
        // (0.35, 0.5, 1).
        var lowerLimit = 0.35f;
        if (c.r < lowerLimit) c.r = lowerLimit;
        if (c.g < lowerLimit) c.g = lowerLimit;
        if (c.b < lowerLimit) c.b = lowerLimit;

        return c;
    }

    public void SetColor(Color color)
    {
        color = ClampColor(color);

        // Compares after clamping, so two inputs that clamp to the same color do not repaint.
        if (this.color == color)
        {
            return;
        }

        this.color = color;

        // Uses the current enable state so the background matches what SetColorForEnable produces.
        if (_Enable == eEnable.Enable)
        {
            bg.color = color * colorEnable;
        }
        else
        {
            bg.color = color * colorDisable;
        }
    }

    public void SetSwipe(bool enable)
    {
        swipeIcon.SetActive(enable);
    }

    public void SetCardType(CardParam.eCardType cardType)
    {

        // Built on each call, so it reads the sprites ResourceManager holds at that moment; each
        // entry is the frame sprite, then the background sprite.
        Dictionary<CardParam.eCardType, Sprite[]> dic =
      new Dictionary<CardParam.eCardType, Sprite[]>()
            {
                { CardParam.eCardType.kCARD_NONE,   new Sprite[] { ResourceManager.Instance.ResourceLoadGameData.frame_body_stats,    ResourceManager.Instance.ResourceLoadGameData.frame_bg_stats } },
                { CardParam.eCardType.kCARD_ACTION, new Sprite[] { ResourceManager.Instance.ResourceLoadGameData.frame_body_action,   ResourceManager.Instance.ResourceLoadGameData.frame_bg_action } },
                { CardParam.eCardType.kCARD_PASSIV, new Sprite[] { ResourceManager.Instance.ResourceLoadGameData.frame_body_passive,  ResourceManager.Instance.ResourceLoadGameData.frame_bg_passive } },
            } ;
        Sprite[] spr;

        if (dic.TryGetValue(cardType, out spr))
        {
            var s = spr[0];
            // A missing sprite leaves the current one in place instead of blanking the image.
            if (s)
            {
                this.frame.sprite = s;
            }

            s = spr[1];
            if (s)
            {
                this.bg.sprite = s;
            }
        }
    }

    public void SetCategory(CardParam.eCardCategory cardCategory)
    {

        // Attack action and attack up share the attack icon.
        Dictionary<CardParam.eCardCategory, Sprite> dic =
      new Dictionary<CardParam.eCardCategory, Sprite>()
            {
                { CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION, ResourceManager.Instance.ResourceLoadGameData.frame_category_stats_atk },
                { CardParam.eCardCategory.kCATEGORY_ATTACK_UP,     ResourceManager.Instance.ResourceLoadGameData.frame_category_stats_atk },
                { CardParam.eCardCategory.kCATEGORY_DEFENSE_UP,    ResourceManager.Instance.ResourceLoadGameData.frame_category_stats_def },
                { CardParam.eCardCategory.kCATEGORY_SPEED_UP,      ResourceManager.Instance.ResourceLoadGameData.frame_category_stats_speed },
                { CardParam.eCardCategory.kCATEGORY_STATUS_UP,     ResourceManager.Instance.ResourceLoadGameData.frame_category_param },
            };

        Sprite spr;

        if (dic.TryGetValue(cardCategory, out spr))
        {
            if (spr)
            {
                this.categoryIcon.sprite = spr;
            }
        }
    }

    [Obsolete("SetCardIdの使用は推奨されません。SetIllustをご使用ください。")]
    public void SetCardId(int cardId)
    {
        // Only logs; the id is ignored, and SetIllust is the way to change the picture.
        Debug.LogWarning("SetCardIdの使用は推奨されません。SetIllustをご使用ください。");
    }

    public void SetIllust(string imageName)
    {
        if (string.IsNullOrEmpty(imageName))
        {
            return;
        }

        // A trailing .png is stripped before loading, so "hero.png" and "hero" load the same
        // image.
        if (Regex.IsMatch(imageName, @"\.png$"))
        {
            imageName = Regex.Replace(imageName, @"\.png$", string.Empty);
        }

        var photo = LoadTexture(imageName);
        // A failed load keeps the current texture.
        if (photo)
        {
            illust.texture = photo;
        }
    }

    public void SetAlpha(float alpha)
    {
        canvasGroup.alpha = alpha;
    }

    public void SetName(string name)
    {
        // A repeat of the last name is ignored; since the cache starts empty, an empty name on a
        // new card leaves the text as it is.
        if (_preNameText == name)
        {
            return;
        }
        _preNameText = name;
        nameText.text = name;
    }

    public void SetHideNameText()
    {
        nameText.gameObject.SetActive(false);
    }
    public void SetAnim(bool active)
    {
        animator.SetBool("Active", active);
    }

    public void SetCardParam(CardParam cardParam)
    {
        if (cardParam == null)
        {
            Debug.LogWarning("CardParam is null. ");
            return;
        }

        this.cardParam = cardParam;

        // The category picks the frame: attack action uses the action frame, status up the plain
        // stats frame, and every other category the passive frame.
        if (cardParam.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION)
        {
            SetCardType(CardParam.eCardType.kCARD_ACTION);
        }
        else if (cardParam.getCategoryType() == CardParam.eCardCategory.kCATEGORY_STATUS_UP)
        {
            SetCardType(CardParam.eCardType.kCARD_NONE);
        }
        else
        {
            SetCardType(CardParam.eCardType.kCARD_PASSIV);
        }

        // Assigned directly, unlike SetIllust, so the card's image replaces the current texture
        // even when it is null.
        illust.texture = cardParam.ImageCard;
        SetName(cardParam.getNameCard());
        SetCategory(cardParam.getCategoryType());
        SetColor(cardParam.getEffectColor().convertColor());
        // Rounds the cost up: 12.2 shows as 13.
        SetUseCostTime(Mathf.CeilToInt(cardParam.getUseCostTime()));

        nameText.color = new Color(0.2f, 0.2f, 0.2f);
    }

    private Sprite FindSprite(string name)
    {
        Sprite[] sprites = null;

        switch (ResourceManager.Instance.LoadMode)
        {
            case ResourceManager.eLoadMode.LoadLocalAssetBundle:
            case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
                sprites = ResourceManager.Instance.ResourceLoadGameData.ResourceCardView.Sprites;
                break;
        }
        
        // Linear search by exact name; returns the first match, or null when none matches.
        for (int i = 0; i < sprites.Length; i++)
        {
            var sp = sprites[i];
            if (string.Equals(sp.name, name))
            {
                return sp;
            }
        }
        return null;
    }

    private Texture LoadTexture(string name)
    {
        switch (ResourceManager.Instance.LoadMode)
        {
            case ResourceManager.eLoadMode.LoadLocalAssetBundle:
            case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
                return ResourceManager.Instance.ResourceLoadGameData.ResourceCardView.LoadIllust(name);
        }
        return null;
    }

    /// <summary>
    /// The prefab must exist or a UnityException is thrown; with setup true, the default, drag and
    /// button components are added, and false skips them.
    /// </summary>
    public static CardViewBridge Instantiate(bool setup = true)
    {
        GameObject prefab = null;
        switch (ResourceManager.Instance.LoadMode)
        {
            case ResourceManager.eLoadMode.LoadLocalAssetBundle:
            case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
                prefab = ResourceManager.Instance.ResourceLoadGameData.ResourceCardView.PrefabCardView;
                break;
        }

        if (!prefab)
        {
            throw new UnityException("Resource Not found.");
        }

        var go = GameObject.Instantiate(prefab);
        var mediator = go.GetComponent<CardViewBridge>();

        if (setup)
        {
            go.AddComponent<DragObject>();
            go.AddComponent<ButtonObject>();
        }

        return mediator;
    }
}
