/*
 * Draws a three-point line through the VertexPosition objects every frame. While the middle object
 * stays short of LimitMax in z the line follows all three objects; otherwise the middle point
 * keeps its own x and y but takes the first object's z.
 */
using System.Collections.Generic;
using UnityEngine;

public class ElasticScript : MonoBehaviour
{
    LineRenderer lr;
    public GameObject LimitMax;
    public List<GameObject> VertexPosition = new List<GameObject>();
    Vector3 AlignPosition;
    void Start()
    {
        lr = GetComponent<LineRenderer>();
        // The count comes from the list, but Update writes indices 0 to 2, so the list needs at
        // least three entries.
        lr.positionCount = VertexPosition.Count;
    }

    
    void Update()
    {
        if (VertexPosition[1].transform.position.z < LimitMax.transform.position.z)
        {
            lr.SetPosition(0, VertexPosition[0].transform.position);
            lr.SetPosition(1, VertexPosition[1].transform.position);
            lr.SetPosition(2, VertexPosition[2].transform.position);
        }
        else
        {
            AlignPosition = new Vector3(VertexPosition[1].transform.position.x, VertexPosition[1].transform.position.y, VertexPosition[0].transform.position.z);
            lr.SetPosition(0, VertexPosition[0].transform.position);
            lr.SetPosition(1, AlignPosition);
            lr.SetPosition(2, VertexPosition[2].transform.position);
        }
        

    }
}
