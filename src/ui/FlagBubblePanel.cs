/*
 * Shows a bubble that lists a wave flag's enemies, one translated name and count per line, and
 * places it next to the flag in UI space. PinOnFlag shows the panel, fills the description text
 * and hands the resize and the placement callback to mono.FrameEndExecute. The resize sets the
 * title and description rects, then the content and background sizes. The callback then shifts the
 * bubble away from the screen edge the flag leans toward and clamps it. The height field carries
 * state from UpdateTitleSize into UpdateContentSize, so these two must run in that order.
 */
using data;
using other;
using plug;
using System.Collections.Generic;
using TMPro;
using Translator;
using tool;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace ui
{
public class FlagBubblePanel : SingletonPanel<FlagBubblePanel>
{
    /// <summary>
    /// 相邻内容的Y间隔
    /// </summary>
    private float titleContentSpace = 10;
    private readonly Vector2 topBottom = new Vector2(50, 30);
    private OnlyMono mono;

    public FlagBubblePanel(Transform trans) : base(trans)
    {
        mono = trans.GetComponent<OnlyMono>();
        content = trans.Find("Content").GetComponent<RectTransform>();
        bgRectTransform = content.transform.Find("Bg").GetComponent<RectTransform>();
        titleText = content.transform.Find("TitleText").GetComponent<LanguageTextMeshProUGUI>();
        descriptionText = content.transform.Find("DescriptionText").GetComponent<TextMeshProUGUI>();
        titleTextRect = titleText.GetComponent<RectTransform>();
        descriptionTextRect = descriptionText.GetComponent<RectTransform>();
    }
    public static FlagBubblePanel Load()
    {
        return Create(RefrenceSO.Instance.FlagBubblePinTextObj);
    }
    public void PinOnFlag(WaveFlag pathFlag)
    {
        Show();
        // Parks the bubble at (9999, 9999), outside the range CheckSide allows, until the deferred
        // callback sets its real position.
        content.anchoredPosition = new Vector2(9999f, 9999f);
        UpdateContent(pathFlag.childWaveEnemyDataDic, () =>
        {
            Vector2 uiPos;
            var spaceBetweenOnScreenPosition = 0;
            var worldPos = pathFlag.transform.position;
            var bubblesize = content.sizeDelta;
            // Shifts viewport coordinates so the screen centre is (0, 0). For example, a flag at
            // viewport (0.9, 0.6) becomes (0.4, 0.1). Since |0.4| >= |0.1|, the horizontal branch
            // runs and x > 0, so the bubble moves left.
            var viewPos = Camera.main.WorldToViewportPoint(worldPos) - new Vector3(0.5f, 0.5f, 0);
            if (Mathf.Abs(viewPos.x) >= Mathf.Abs(viewPos.y))
            {
                if (viewPos.x > 0)
                {
                    // bubblesize is reused here to hold an offset, not a size. With a 250-wide
                    // bubble, the left shift is -125 - 0 - 22 = -147.
                    bubblesize = new Vector2(-bubblesize.x / 2 - spaceBetweenOnScreenPosition - xRange.x, 0);
                }
                else
                {
                    bubblesize = new Vector2(bubblesize.x / 2 + spaceBetweenOnScreenPosition + xRange.y, 0);

                }
            }
            else
            {

                // A flag above centre pushes the bubble down by half its height plus 65. A flag
                // below centre pushes it up by half its height plus 22.
                if (viewPos.y > 0)
                {
                    bubblesize = new Vector2(0, -bubblesize.y / 2 - spaceBetweenOnScreenPosition - yRange.x);
                }
                else
                {
                    bubblesize = new Vector2(0, bubblesize.y / 2 + spaceBetweenOnScreenPosition + yRange.y);
                }
            }
            uiPos = UiTool.WorldToUiPos(LayerPanel.Panel_Font, worldPos);
            // The offset is added to the flag's UI position on the Panel_Font layer before
            // clamping.
            CheckSide(uiPos + bubblesize);
        });
    }


    /// <summary>
    /// Clamps x to [-1050, 1050] and y to [-700, 700] before applying the position. For example,
    /// (1200, -50) becomes (1050, -50).
    /// </summary>
    private void CheckSide(Vector2 uiPosition)
    {
        if (uiPosition.x > 1050)
        {
            uiPosition.x = 1050;
        }
        else if (uiPosition.x < -1050)
        {
            uiPosition.x = -1050;
        }
        if (uiPosition.y > 700)
        {
            uiPosition.y = 700;
        }
        else if (uiPosition.y < -700)
        {
            uiPosition.y = -700;
        }
        content.anchoredPosition = uiPosition;
    }

    /// <summary>
    /// Every line ends in a newline, including the last one. An empty list leaves the description
    /// empty, but the resize and the callback still run.
    /// </summary>
    public void UpdateContent(List<ChildWaveEnemyData> pathEnemys, UnityAction complete)
    {
        string text = "";
        foreach (var enemy in pathEnemys)
        {
            text += string.Format("{0} x {1}\n", TranslateTerm_So.GetTermTrans("Name_" + enemy.enemyName), enemy.enemyCount);
        }
        descriptionText.text = text;
        mono.FrameEndExecute(() =>
        {
            UpdateBubbleSize();
            complete?.Invoke();
        });
    }
    /// <summary>
    /// Same output as the list overload, with lines in the dictionary's enumeration order.
    /// PinOnFlag uses this overload.
    /// </summary>
    public void UpdateContent(Dictionary<string, int> ChildWaveEnemyDataDictionary, UnityAction complete)
    {
        string text = "";
        foreach (var enemy in ChildWaveEnemyDataDictionary)
        {
            text += string.Format("{0} x {1}\n", TranslateTerm_So.GetTermTrans("Name_" + enemy.Key), enemy.Value);
        }
        descriptionText.text = text;
        mono.FrameEndExecute(() =>
        {
            UpdateBubbleSize();
            complete?.Invoke();
        });
    }

    private LanguageTextMeshProUGUI titleText;
    private TextMeshProUGUI descriptionText;

    private RectTransform titleTextRect;
    private RectTransform descriptionTextRect;
    private string title;
    private string contentStr;
    private RectTransform content;
    protected RectTransform bgRectTransform;
    Vector2 xRange = new Vector2(22, 22);
    Vector2 yRange = new Vector2(65, 22);
    private float height;
    private static float maxContentWidth = 200;
    /// <summary>
    /// The title must be sized first because it sets height, which the content step then adds to.
    /// </summary>
    private void UpdateBubbleSize()
    {
        UpdateTitleSize();
        UpdateContentSize();
    }

    private void UpdateTitleSize()
    {
		titleTextRect.sizeDelta = new Vector2(titleText.preferredWidth, titleText.preferredHeight);
		titleTextRect.sizeDelta = new Vector2(titleText.preferredWidth, titleText.preferredHeight);
		// Puts the title's centre 50 plus half its height below the anchor. A 30-high title gives
		// y = -65 and height = 30 + 50 + 10 = 90.
		titleTextRect.anchoredPosition = new Vector2(0, -topBottom.x - titleTextRect.sizeDelta.y / 2);
        height = titleTextRect.sizeDelta.y + topBottom.x + titleContentSpace;
    }

    private void UpdateContentSize()
    {

		descriptionTextRect.sizeDelta = new Vector2(descriptionText.preferredWidth, descriptionText.preferredHeight);
		descriptionTextRect.sizeDelta = new Vector2(descriptionText.preferredWidth, descriptionText.preferredHeight);
		// Stacks the description under the running height. With height 90 and a 60-high
		// description, its centre lands at -120 and height becomes 90 + 60 + 30 = 180.
		descriptionTextRect.anchoredPosition = new Vector2(0, -descriptionText.preferredHeight / 2 - height);

		// The wider of the two texts sets the width, and 50 more is added. Title 120 and
		// description 150 give a 200 x 180 bubble.
		float width = titleText.preferredWidth > descriptionText.preferredWidth ? titleText.preferredWidth : descriptionText.preferredWidth;
		height += descriptionTextRect.sizeDelta.y + topBottom.y;
        content.sizeDelta = new Vector2(width + 50, height);
        bgRectTransform.sizeDelta = content.sizeDelta;
    }
}
}
