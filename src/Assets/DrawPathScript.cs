/*
 * Animates a path as a line that grows one segment at a time from the first point to the last,
 * then places an end image near the final point. SetPathVector3Points starts the drawing
 * coroutine, restarting it if a draw is already running. ResetPathRenderer hides the line and the
 * end image. PingPongLineAlpha is a separate coroutine that pulses the material tint alpha and the
 * line width for as long as isLineActive stays true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DrawPathScript : MonoBehaviour
{
    LineRenderer lineRenderer;
    public Material lrMaterial;

    public GameObject pathEndImage;

    public float currentSegmentDrawTime;
    /// <summary>
    /// This is a segment's length in scaled time. DrawPath adds deltaTime * 1.66 per frame, so each
    /// segment takes about 0.125 / 1.66 ≈ 0.075 seconds.
    /// </summary>
    private float segmentDrawTime = 0.125f;

    public List<Vector3> linePoints;

    public Vector3 currentPoint;
    public Vector3 nextPoint;

    public int currentDrawFromPoint;

    public bool lineDrawComplete;
    public bool isLineActive;
    private Coroutine drawPathRoutine;

    public Color tintColour;
    public bool enablePathEndImage = true;
    private float lowestAlphaValue = 0.6f;

    void Start()
    {
        // The LineRenderer is created here, so Start must run before any other method uses
        // lineRenderer.
        lineRenderer = gameObject.AddComponent<LineRenderer>();
        lineRenderer.SetWidth(.04f, .04f);
        lineRenderer.material = lrMaterial;

        // Both starting vertices sit together at (-1, -1, -1), giving a zero-length line until a
        // path arrives.
        lineRenderer.SetPosition(0, new Vector3(-1, -1, -1));
        lineRenderer.SetPosition(1, new Vector3(-1, -1, -1));

        // Replaces the prefab reference with a new instance rotated 90 degrees about z. Later code
        // moves and toggles that instance.
        pathEndImage = Instantiate(pathEndImage, Vector3.zero, Quaternion.Euler(0f, 0f, 90f)) as GameObject;
        pathEndImage.SetActive(false);
    }

    void Update()
    {
    }

    /// <summary>
    /// The old coroutine is stopped first so two draws never write to the same LineRenderer. A path
    /// with fewer than two points starts no draw, because DrawPath reads the second point, and the
    /// previous line is left as it was.
    /// </summary>
    public void SetPathVector3Points(List<Vector3> pathPointsIn)
    {
        if (drawPathRoutine != null)
        {
            StopCoroutine(drawPathRoutine);
            drawPathRoutine = null;
        }
        linePoints = pathPointsIn;
        if (linePoints.Count > 1)
        {
            enablePathEndImage = true;
            drawPathRoutine = StartCoroutine(DrawPath());
        }
    }

    /// <summary>
    /// Sets every vertex at once, with no animation.
    /// </summary>
    public void TestDrawPath()
    {
        lineRenderer.SetVertexCount(linePoints.Count);
        for (int i = 0; i < linePoints.Count; i++)
        {
            lineRenderer.SetPosition(i, linePoints[i]);
        }
    }

    /// <summary>
    /// Starts with two vertices on the first point and adds one per segment. Example with 3 points:
    /// segment 0 draws point 0 to point 1, and on completion the vertex count becomes 3. Segment 1
    /// then draws point 1 to point 2. Since 1 is not below 3 - 2, the draw ends there.
    /// </summary>
    IEnumerator DrawPath()
    {
        lineRenderer.SetVertexCount(2);
        lineRenderer.SetPosition(0, linePoints[0]);
        lineRenderer.SetPosition(1, linePoints[0]);
        lineRenderer.enabled = true;

        currentDrawFromPoint = 0;
        currentSegmentDrawTime = 0f;
        bool segmentComplete = false;
        lineDrawComplete = false;
        isLineActive = true;

        currentPoint = linePoints[currentDrawFromPoint];
        nextPoint = linePoints[currentDrawFromPoint + 1];

        while (!lineDrawComplete)
        {
            currentSegmentDrawTime += Time.deltaTime * 1.66f;

            if (currentSegmentDrawTime > segmentDrawTime)
            {
                currentSegmentDrawTime = segmentDrawTime;
                segmentComplete = true;
            }

            // This is the fraction from 0 to 1 along the current segment. The clamp above makes it
            // exactly 1 on the finishing frame, so the vertex lands on the point.
            float currentLineDrawPercent = currentSegmentDrawTime / segmentDrawTime;

            Vector3 pointAlongLine = Vector3.Lerp(currentPoint, nextPoint, currentLineDrawPercent);

            lineRenderer.SetPosition(currentDrawFromPoint + 1, pointAlongLine);

            if (segmentComplete)
            {
                if (currentDrawFromPoint < (linePoints.Count - 2))   //-1 due to 0 index, and another -1 as the last point is drawn a single point. 
                {

                    currentDrawFromPoint += 1;

                    lineRenderer.SetVertexCount(currentDrawFromPoint + 2);
                    // The new last vertex starts at the segment's start point and is lerped
                    // outward on later frames.
                    lineRenderer.SetPosition(currentDrawFromPoint + 1, linePoints[currentDrawFromPoint]);

                    currentPoint = linePoints[currentDrawFromPoint];
                    nextPoint = linePoints[currentDrawFromPoint + 1];

                    segmentComplete = false;
                    currentSegmentDrawTime = 0f;
                }
                else
                {
                    // The end image is placed at a fixed height of 3.1, with small x and z offsets
                    // from the last point.
                    Vector3 endImagePosition = linePoints[linePoints.Count - 1];
                    endImagePosition.x += 0.732f;
                    endImagePosition.y = 3.1f;
                    endImagePosition.z += 0.183f;

                    pathEndImage.transform.position = endImagePosition;
                    // ResetPathRenderer clears enablePathEndImage, so a draw still running after a
                    // reset finishes without showing the image.
                    if (enablePathEndImage)
                    {
                        pathEndImage.SetActive(true);
                    }

                    lineDrawComplete = true;
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Alpha falls by 0.5 per second until it drops below lowestAlphaValue (0.6), then rises until
    /// it passes 1, so each half-cycle takes about 0.8 seconds. Width starts at 0.1 and moves by
    /// 0.05 per second alongside it. Setting isLineActive false ends the loop.
    /// </summary>
    IEnumerator PingPongLineAlpha()
    {
        bool isLoweringAlpha = true;
        float alpha = 1;
        float lineWidth = .1f;

        while (isLineActive)
        {
            if (isLoweringAlpha)
            {
                alpha -= Time.deltaTime / 2f;
                lineWidth -= Time.deltaTime / 20f;
                tintColour.a = alpha;
                lrMaterial.SetColor("_TintColor", tintColour);
                lineRenderer.SetWidth(lineWidth, lineWidth);

                if (alpha < lowestAlphaValue)
                {
                    isLoweringAlpha = false;
                }
            }
            else
            {
                alpha += Time.deltaTime / 2f;
                tintColour.a = alpha;
                lineWidth += Time.deltaTime / 20f;
                lrMaterial.SetColor("_TintColor", tintColour);
                lineRenderer.SetWidth(lineWidth, lineWidth);

                if (alpha > 1)
                {
                    isLoweringAlpha = true;
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Hides the line and the end image. SetPathVector3Points turns the image flag back on for the
    /// next path.
    /// </summary>
    public void ResetPathRenderer()
    {
        lineRenderer.enabled = false;
        isLineActive = false;
        pathEndImage.SetActive(false);
        enablePathEndImage = false;
    }
}
