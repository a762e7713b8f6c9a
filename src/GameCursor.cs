/*
 * Drives a software mouse cursor. A single scene instance hides the system cursor, follows the
 * pointer, and plays a click sound and animation state on the Ui_Click and Hero_Click events. The
 * cursor state is not stored here: curState reads and writes through CursorAnimController, so
 * setting it plays the matching animation. A click turns Normal_Idle into Normal_Click until
 * release, and Gather_X_Idle into Gather_X_Click until the animation-complete callback turns it
 * back. Other code swaps the click sound through the ChangeCurrentClick methods.
 */
using data;
using DG.Tweening;
using so;
using tool;
using UnityEngine;
using UnityEngine.InputSystem;
using game;
using game.Other;
using other;

public class GameCursor : MonoBehaviour,IAnimatorController,IPlug
{
    private static GameCursor instance;
    /// <summary>
    /// Finds the scene's cursor on first read, so the static accessors work even before this
    /// object's Awake has run.
    /// </summary>
    public static GameCursor Instance 
    {
        get {
            if (instance == null)
            {
                instance = FindObjectOfType<GameCursor>();
            }
            return instance;
        }
    }

    public static Point point => Instance.transform.Point();

    public static Vector3 worldPosition
    {
        get
        {
            return GetMousePos.GetMousePosition();
        }
    }
    
    public static Vector3 UiPosition
    {
        get
        {
            return GetMousePos.GetUiMousePositionWithZ();
        }
    }

    /// <summary>
    /// Reads through Instance, which searches the scene if no cursor has been found yet.
    /// </summary>
    public static CursorState CurState => Instance.curState;
    
    private CursorState curState
    {
        get{ return cursorAnimController.CurState;}
        set{ cursorAnimController.SetAnim(value);}
    }

    /// <summary>
    /// A point 0.3 units below the cursor. For example, a cursor at (2, 5, 0) gives (2, 4.7, 0).
    /// </summary>
    public Vector3 GatherPos => transform.position + new Vector3(0, -0.3f, 0);
    
    //鼠标状态机
    private CursorAnimController cursorAnimController;
    private GameObject body;
    
    void Awake()
    {
        // If Instance resolves to a different object, this duplicate destroys itself at once and
        // skips Init. That way it adds no second set of event listeners.
        if (Instance!=this)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
        Init();
    }

    protected void Init()
    {
        Cursor.visible = false;
        // Starts with the empty-click clip on this object's AudioSource.
        cursorAudioSourceClip = new CursorAudioSourceClip(AudioFxSo.Instance.clickEmptyAudioSourceClip.Clip, GetComponent<AudioSource>());
        // Must be created before anything reads or writes curState, because both go through this
        // controller.
        cursorAnimController = new CursorAnimController(this);
        body = transform.Find("Body").gameObject;
        // Both input events share UiConfirm, and OnDestroy removes the same pair.
        BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("Ui_Click", UiConfirm);
        BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("Hero_Click", UiConfirm);
    }

    protected void OnDestroy()
    {
        BaseEvent<EventCenter>.Instance.RemoveListener<InputAction.CallbackContext>("Ui_Click", UiConfirm);
        BaseEvent<EventCenter>.Instance.RemoveListener<InputAction.CallbackContext>("Hero_Click", UiConfirm);
    }

    private void UiConfirm(InputAction.CallbackContext context)
    {
        if (context.phase == InputActionPhase.Started)
        {
            cursorAudioSourceClip.PlayClip();
            // Press moves Normal_Idle to Normal_Click. The next check is a separate if, but
            // Normal_Click matches none of its branches, so one press makes only one change.
            if (curState == CursorState.Normal_Idle)
            {
                curState = CursorState.Normal_Click;
            }
            if (curState == CursorState.Gather_X_Idle)
            {
                curState = CursorState.Gather_X_Click;
            }
            else if (curState == CursorState.Gather_Idle)
            {
                // A press while in Gather_Idle drops the cursor back to Normal_Idle.
                curState = CursorState.Normal_Idle;
            }
        }
        else if (context.phase == InputActionPhase.Canceled)
        {
            // Release only undoes Normal_Click. Gather_X_Click goes back to idle in
            // AnimatorStateComplete instead.
            if (curState == CursorState.Normal_Click)
            {
                curState = CursorState.Normal_Idle;
            }
        }
    }
    
    public void ChangeCursorState(CursorState state)
    {
        // Ignores a request for Gather_X_Idle while Gather_X_Click is playing, so the click
        // animation is not cut short. AnimatorStateComplete makes that switch once the animation
        // ends.
        if (curState == CursorState.Gather_X_Click && state == CursorState.Gather_X_Idle)
        {
            return;
        }
        
        curState = state;
    }
    
    #region 音效,按下与unPress状态
    private CursorAudioSourceClip cursorAudioSourceClip;
    public void ChangeCurrentClickActive(FxAudioSourceClip clip)
    {
        cursorAudioSourceClip.Clip = clip.Clip;
    }
    //目标可点击
    bool clickActive;
    public void ChangeCurrentClickActive()
    {
        cursorAudioSourceClip.Clip = AudioFxSo.Instance.clickObjectAudioSourceClip.Clip;
        clickActive = true;
    }
    //目标不可点击
    public void ChangeCurrentClickEmpty()
    {
        cursorAudioSourceClip.Clip = AudioFxSo.Instance.clickEmptyAudioSourceClip.Clip;
        // When a clickable target was just active, clearing the flag waits until the end of the
        // frame rather than happening at once.
        if (clickActive)
        {
            this.FrameEndExecute(UnLockClick);
        }
    }

    private void UnLockClick()
    {
        if (clickActive) clickActive = false;
    }

    public void CurrentClickPlay()
    {
        cursorAudioSourceClip.PlayClip();
    }
    #endregion
    
    #region cursor显示
    /// <summary>
    /// This overload sets both the system cursor and the drawn body. The parameterless ShowCursor
    /// shows only the body and leaves Cursor.visible as it is.
    /// </summary>
    public void ShowCursor(bool show)
    {
        Cursor.visible = show;
        body.gameObject.SetActive(show);
    }

    public void HideCursor()
    {
        Cursor.visible = false; 
        body.gameObject.SetActive(false);
    }
    
    public void ShowCursor()
    {
        body.gameObject.SetActive(true);
    }

    public void CursorUpdate()
    {
        // Uses the UI mouse position, not worldPosition.
        transform.position = GetMousePos.GetUiMousePosition();
    }
    
    public void CursorUpdate(Vector3 pos)
    {
        transform.position = pos;
    }
    #endregion CursorState
    public void AnimatorStateEnter()
    {
    }

    public void AnimatorStateComplete()
    {
        // Called when an animation finishes. Only a finished Gather_X_Click returns to
        // Gather_X_Idle; other states stay as they are.
        if (curState == CursorState.Gather_X_Click)
        {
            curState = CursorState.Gather_X_Idle;
        }
    }

    /// <summary>
    /// Draws a right triangle as debug rays in the editor. For example, with angleA 30 and lengthB
    /// 2, side = 2 / cos 30° ≈ 2.31 and lengthC = side · sin 30° ≈ 1.15. At angleA 90 the cosine is
    /// 0, so side becomes infinite.
    /// </summary>
    public void RenderTriangle(Vector3 start, Vector3 target , float angleA ,float lengthB)
    {
        float radian = angleA * Mathf.Deg2Rad;

        float side = lengthB / Mathf.Cos(radian);

        float lengthC = side * Mathf.Sin(radian);

        Debug.DrawRay(start, Vector3.up * lengthB,Color.green);

        Debug.DrawRay(start, VectorThing.Rota2DAxis(Vector3.up, angleA) * side, Color.red);

        Debug.DrawRay(target, Vector3.left * lengthC, Color.blue);
    }
}
