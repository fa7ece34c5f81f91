/*
 * Tints this object's material with highlightColor each frame the mouse ray from the main camera
 * hits its own collider, and otherwise restores the colour saved at Start.
 */
using UnityEngine;

public class TileMouseOver : MonoBehaviour
{

    public Color highlightColor;

    Color normalColor;

    // Use this for initialization
    void Start()
    {
        // Saved once so Update can restore it.
        normalColor = GetComponent<Renderer>().material.color;
    }

    // Update is called once per frame
    void Update()
    {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;
        // Tests only this collider, so objects in front of it don't block the highlight.
        if (GetComponent<Collider>().Raycast(ray, out hit, Mathf.Infinity))
        {
            GetComponent<Renderer>().material.color = highlightColor;
        }
        else
        {
            GetComponent<Renderer>().material.color = normalColor;
        }
    }
}
