/*
 * Builds rows of cells from prefabs under the top, bottom and center transforms. Each FixedUpdate
 * then slides the top and bottom rows left from x 35 toward x 20 and snaps them back, so they
 * scroll in a loop. The center row is placed at the start and never moves.
 */
using UnityEngine;
using DG.Tweening;

public class Warning : MonoBehaviour
{
    [SerializeField] private Transform top;
    [SerializeField] private Transform bottom;

    [SerializeField] private Transform center;
    [SerializeField] private GameObject oriCell;
    [SerializeField] private GameObject oriWarningCell;
    [SerializeField] private int cellCount;
    [SerializeField] private float cellSpace;
    [SerializeField] private int centerCellCount;
    [SerializeField] private float centerCellSpace;
    [SerializeField] private float moveSpeed;

    /// <summary>
    /// The cell widths are added to the spacing values, so the serialized spacing is only the gap
    /// between cells.
    /// </summary>
    private static float cellSize = 0.95f;
    private static float centerCellSize = 4f;
    private static float start = 35;
    private static float end = 20;

    private float current;


    private void Awake()
    {
        Generate();
    }

    void Generate()
    {
        GenerateTop();
        GenerateBottom();
        GenerateCenter();
    }

    void GenerateTop()
    {
        // Children are destroyed in reverse order so the remaining indices stay valid as each one
        // is removed at once.
        for (int i = top.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(top.GetChild(i).gameObject);
        }

        for (int i = 0; i < cellCount; i++)
        {
            // Cell i sits at x = -i × (cellSpace + 0.95). For example, cellSpace 0.05 gives a
            // pitch of 1.0, putting cell 3 at -3.
            Instantiate(oriCell, top).transform.localPosition = new Vector3(-i * (cellSpace + cellSize), 0, 0);
        }
        top.localPosition = new Vector3(start, 1.575f, 0);
    }
    void GenerateBottom()
    {
        for (int i = bottom.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(bottom.GetChild(i).gameObject);
        }

        for (int i = 0; i < cellCount; i++)
        {
            Instantiate(oriCell, bottom).transform.localPosition = new Vector3(-i * (cellSpace + cellSize), 0, 0);
        }
        bottom.localPosition = new Vector3(start, -1.575f, 0);
    }
    void GenerateCenter()
    {
        for (int i = center.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(center.GetChild(i).gameObject);
        }

        for (int i = 0; i < centerCellCount; i++)
        {
            // Center cells use a 4-unit width, so with centerCellSpace 1 they sit at 0, -5, -10.
            Instantiate(oriWarningCell, center).transform.localPosition = new Vector3(-i * (centerCellSpace + centerCellSize), 0, 0);
        }

        center.localPosition = new Vector3(start, 0, 0);
    }

    private void FixedUpdate()
    {
        // current starts at 0, so the first step only resets to 35. The rows never reach past x
        // 20.
        if (current <= end)
        {
            SetPos(start);
            current = start;
            return;
        }
        // moveSpeed is units per fixed step. At 0.5, the rows take 30 steps to go from 35 to 20
        // before the reset.
        current -= moveSpeed;
        SetPos(current);
    }

    private void SetPos(float current)
    {
        top.localPosition = new Vector3(current, 1.575f, 0);
        bottom.localPosition = new Vector3(current, -1.575f, 0);
    }
}
