/*
 * Links sibling UI objects into a ring. Each LinkPanel finds the nearest earlier and later sibling
 * that also has a LinkPanel, wrapping around the parent's child list, and holds one Data item.
 * AddLinkPanelToChild adds the component to every child, assigns data by child index, then
 * resolves the links again.
 */
using data;
using System.Collections.Generic;
using UnityEngine;

namespace ui
{
public class LinkPanel : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until Awake runs, which Unity skips for inactive objects. Such panels are left
    /// unlinked in AddLinkPanelToChild.
    /// </summary>
    int index = -1;
    public LinkPanel PreviousPanel { get; set; }
    public LinkPanel NextPanel { get; set; }

    public Data Content;
    public RectTransform rectTransform { get; protected set; }

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        index = transform.GetSiblingIndex();
        GetPreviousPanel();
        GetNextPanel();
    }

    public void Setcontent(Data content)
    {
        Content = content;
    }
    /// <summary>
    /// 获取上一个节点
    /// </summary>
    private void GetPreviousPanel()
    {
        PreviousPanel = GetSelectedPanel(index - 1, true);
    }
    /// <summary>
    ///  获取下一个节点。
    /// </summary>
    private void GetNextPanel()
    {
        NextPanel = GetSelectedPanel(index + 1, false);
    }

	/// <summary>
	/// 返回当前继承了LinkPanel的面板。
	/// </summary>
	/// <param name="selectIndex">设置index的初始值;</param>
	/// <param name="preOrNext">上一个还是下一个true为上一个false为下一个</param>
	/// <returns></returns>
	private LinkPanel GetSelectedPanel(int selectIndex,bool preOrNext)
    {
        // The search returns null once it reaches this panel's own index before wrapping. Indices
        // -1 and childCount wrap to the other end, and siblings without a LinkPanel are stepped
        // over by recursion. For example, with four children, the previous link of index 0 tries
        // 3, then 2 if child 3 has no LinkPanel.
        if (index == selectIndex)
        {
            return null;
        }
        if (selectIndex == -1)
        {
            selectIndex = transform.parent.childCount - 1;
        }
        else if (selectIndex == transform.parent.childCount)
        {
            selectIndex = 0;
        }
        LinkPanel panel = transform.parent.GetChild(selectIndex).GetComponent<LinkPanel>();
        if (!panel)
        {
            return GetSelectedPanel(preOrNext? selectIndex - 1 : selectIndex + 1, preOrNext);
        }
        return panel;
    }

    public static List<LinkPanel> AddLinkPanelToChild<T>(Transform transform,List<T> content)
    {
        // list[i] is read for every child, so the converted list needs at least as many entries as
        // there are children.
        List<Data> list = Data.ConvertToContent<T>(content);
        List<LinkPanel> linkPanels = new();
        for (int i = 0; i < transform.childCount; i++)
        {
            LinkPanel linkPanel = transform.GetChild(i).gameObject.AddComponent<LinkPanel>();
            linkPanel.Setcontent(list[i]);
            linkPanels.Add(linkPanel);
        }
        // Links are resolved again once every child has its LinkPanel.
        foreach (LinkPanel panel in linkPanels)
        {
            if (panel.index == -1)
            {
                continue;
            }
            panel.GetPreviousPanel();
            panel.GetNextPanel();
        }
        return linkPanels;
    }
}
}
