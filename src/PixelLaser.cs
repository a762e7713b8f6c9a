/*
 * Drives a laser built from Start, Middle and End children found in Awake, drawing the stretchable
 * part with Middle's LineRenderer. LineUpdate centres the object using
 * VectorThing.GetBetweenPoint, turns it toward the end point, and stretches End and the line to
 * match the distance. ChangeTexture cycles through the active texture array, which begins as
 * level1Texture.
 */
using UnityEngine;

public class PixelLaser : MonoBehaviour
{
    public Texture2D[] level1Texture;
    public Texture2D[] level2Texture;
    public Texture2D[] level3Texture;

    public Texture2D[] level4Texture;
    public float length;

    public LineRenderer line;

    int index;
    private Animator laserAnim;

    private Texture2D[] currentTexture;
    private int curLevel;
    public float minLength = 0.4f;
    private Transform start;
    private Transform middle;
    private Transform end;

    private void Awake()
    {
        start = transform.Find("Start");
        middle = transform.Find("Middle");
        end = transform.Find("End");
        line = middle.GetComponent<LineRenderer>();
        laserAnim = GetComponent<Animator>();
        index = 0;
        currentTexture = level1Texture;
        line.enabled = false;
    }

    public void LineUpdate(Vector3 startPoint, Vector3 endPoint)
    {
        transform.position = VectorThing.GetBetweenPoint(startPoint, endPoint);
        transform.LookToTarget(endPoint);
        length = Vector3.Distance(startPoint, endPoint);
        // Example with minLength 0.4: a distance of 2 puts End at x 2 and the line's second point
        // at x 1.6, while a distance of 0.3 clamps End to 0.4 and collapses that point to zero.
        if (length <= minLength)
        {
            end.localPosition = new Vector3(minLength, 0, 0);
            line.SetPosition(1, Vector3.zero);
            return;
        }
        end.localPosition = new Vector3(length, 0, 0);
        line.SetPosition(1, new Vector3(length - minLength, 0, 0));
    }

    void ChangeTexture()
    {
        // index starts at 0 and is incremented before use, so with three textures successive calls
        // show elements 1, 2, 0, 1.
        index++;
        if (index >= currentTexture.Length)
        {
            index = 0;
        }

        line.material.SetTexture("_MainTex", currentTexture[index]);
    }
}
