/*
 * Settings panel for local game tweaks. Six drag bars and two toggles each read their start value
 * from the LocalGameEditorThing data, write changes straight back into it and save at once. Reset
 * calls the data's own Reset, then pushes the results back to every control before saving. The
 * panel is a singleton built from a prefab reference by Load, or lazily by StaticShowOrHide.
 */
using data;
using game.Detail;
using so;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
public class HomeUi_EditorPanel : SingletonPanel<HomeUi_EditorPanel>
{
    public HomeUi_EditorPanel(Transform trans) : base(trans)
    {
        // Every control is looked up by name under the Board child, so a missing or renamed child
        // makes construction throw.
        RectTransform board = trans.Find("Board").GetComponent< RectTransform> ();
        progressBar_1=board.Find("ProgressBar_1").GetComponent<DragProgressBar>();
        progressBar_2=board.Find("ProgressBar_2").GetComponent<DragProgressBar>();
        progressBar_3=board.Find("ProgressBar_3").GetComponent<DragProgressBar>();
        progressBar_4=board.Find("ProgressBar_4").GetComponent<DragProgressBar>();
        progressBar_5=board.Find("ProgressBar_5").GetComponent<DragProgressBar>();
        progressBar_6=board.Find("ProgressBar_6").GetComponent<DragProgressBar>();

        toggle_1 = new ClickToggle(board.Find("Click_1/Toggle"), ClickBuildTowerToggle);
        toggle_2 = new ClickToggle(board.Find("Click_2/Toggle"), ClickSkillToggle);
        reset = board.Find("ResetBtn").GetComponent<ClickUpDownButton>();
        var close = board.Find("CloseBtn").GetComponent<ClickUpDownWithOutlineButton>();
        close.clickAction = Hide;
        reset.clickAction = Reset;
        LocalGameEditorThing edit = LocalGameEditorThing.GetDataHandler().Data;
        // Each bar gets four things: its current value, a second value taken from a
        // LocalGameEditorThing static, a callback that stores the dragged step and saves, and a
        // unit suffix. The suffix is "%" for the first five bars and empty for the sixth.
        progressBar_1.Init(edit.Current_EnemyHp,LocalGameEditorThing.EnemyHp, (step) =>
        { LocalGameEditorThing.GetDataHandler().Data.Current_EnemyHp = step; LocalGameEditorThing.Save(); },"%");
        progressBar_2.Init(edit.Current_AllyHp, LocalGameEditorThing.AllyHp, (step) =>
        { LocalGameEditorThing.GetDataHandler().Data.Current_AllyHp = step; LocalGameEditorThing.Save(); }, "%");
        progressBar_3.Init(edit.Current_ETD, LocalGameEditorThing.ETD, (step) =>
        { LocalGameEditorThing.GetDataHandler().Data.Current_ETD = step; LocalGameEditorThing.Save(); }, "%");
        progressBar_4.Init(edit.Current_SC, LocalGameEditorThing.SC, (step) =>
        { LocalGameEditorThing.GetDataHandler().Data.Current_SC = step; LocalGameEditorThing.Save(); }, "%");
        progressBar_5.Init(edit.Current_GG, LocalGameEditorThing.GG, (step) =>
        { LocalGameEditorThing.GetDataHandler().Data.Current_GG = step; LocalGameEditorThing.Save(); }, "%");
        progressBar_6.Init(edit.Current_SBG, LocalGameEditorThing.SBG, (step) =>
        { LocalGameEditorThing.GetDataHandler().Data.Current_SBG = step; LocalGameEditorThing.Save(); }, "");

        toggle_1.SetActive(edit.Current_RightBuild);
        toggle_2.SetActive(edit.Current_MPower);
    }
    public DragProgressBar progressBar_1, progressBar_2, progressBar_3, progressBar_4, progressBar_5, progressBar_6;
    ClickToggle toggle_1, toggle_2;
    ClickUpDownButton reset;
    public static HomeUi_EditorPanel Load()
    {
        return Create(SingletonSo<RefrenceSO>.Instance.HomeUi_EditorPanelObj);
    }

  
    /// <summary>
    /// Toggle handlers store the new flag, update the Active indicator and save; the indicator is
    /// what ClickToggle reads to compute the next value.
    /// </summary>
    void ClickBuildTowerToggle(bool isOn)
    {
        Debug.LogFormat("ClickBuildTowerToggle {0}",isOn);
        LocalGameEditorThing.GetDataHandler().Data.Current_RightBuild = isOn;
        toggle_1.SetActive(isOn);
        LocalGameEditorThing.Save();
    }
    void ClickSkillToggle(bool isOn)
    {
        LocalGameEditorThing.GetDataHandler().Data.Current_MPower = isOn;
        toggle_2.SetActive(isOn);
        LocalGameEditorThing.Save();
    }
    public void Reset()
    {
        // Bars and toggles are refreshed from the data after its Reset, so the display matches
        // what is saved.
        LocalGameEditorThing edit = LocalGameEditorThing.GetDataHandler().Data;
        edit.Reset();
        progressBar_1.Reset(edit.Current_EnemyHp);
        progressBar_2.Reset(edit.Current_AllyHp);
        progressBar_3.Reset(edit.Current_ETD);
        progressBar_4.Reset(edit.Current_SC);
        progressBar_5.Reset(edit.Current_GG);
        progressBar_6.Reset(edit.Current_SBG);
        toggle_1.SetActive(edit.Current_RightBuild);
        toggle_2.SetActive(edit.Current_MPower);
        LocalGameEditorThing.Save();
    }
    /// <summary>
    /// 静态方法快捷显示或隐藏面板
    /// </summary>
    public static void StaticShowOrHide()
    {
        // Builds the panel on first use, then flips its visibility on each call.
        if (Instance == null)
        {
            Load();
        }
        Instance.ShowOrHide();
    }
}

/// <summary>
/// Two-state button whose on/off state is the visibility of its Active child; a click reports the
/// opposite of that visibility and leaves the change to the callback.
/// </summary>
public class ClickToggle
{
   public  ImageClickable clickable;
    public GameObject active;
    UnityAction<bool> Action;
    public ClickToggle(Transform transform, UnityAction<bool> Action)
    {
        this.Action = Action;
        clickable = transform.GetComponent<ImageClickable>();
        active = clickable.transform.Find("Active").gameObject;
        // The toggle does not switch itself: if the callback skips SetActive, repeated clicks keep
        // reporting the same value.
        clickable.clickAction = () => Action(!active.activeSelf);
    }
    public void SetActive(bool isOn)
    {
        active.SetActive(isOn);
    }
}
}
