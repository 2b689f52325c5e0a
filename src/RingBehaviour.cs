/*
 * Drives the launchable ring. While the ring is slow and behind BorneMax in z, holding the mouse
 * drags it to the cursor's point on the ground collider, kept within the BorneMin/BorneMax box,
 * and draws an aim line to LaunchPivot. Releasing applies an impulse from the drag point toward
 * the pivot and increments LaunchCount, which LevelManager reads. After a launch carries the ring
 * past BorneMax and it slows below MinResetSpeed, it returns to Origin with isReset set, which
 * ResultScreen reads.
 */
using UnityEngine;

public class RingBehaviour : MonoBehaviour
{
    private bool followMouse = false;
    private Rigidbody DonutRigidbody;
    private LevelManager GameManagerClass;
    public GameObject GameManagerGO;
    public GameObject LaunchPivot;

    [Header("RingBehaviour")]
    public float RingVelocity;
    public float ClampMax;
    public float ClampMin;
    private Vector3 currentPosition;
    private Vector3 LaunchForce;
    public float MinResetSpeed;
    public float RingSpeed;
    public GameObject Origin;
    private bool IsLaunch;
    private bool IsMoving;
    public bool isReset = false;

    [Header("RingMaterial")]
    public Material BlackMT;
    public Material WhiteMT;

    [Header("TrajectoryDisplay")]
    public LineRenderer lineRenderer;
    public int LinePoints;
    public int LaunchCount;


    void Start()
    {
        DonutRigidbody = GetComponent<Rigidbody>();
        GameManagerClass = GameManagerGO.GetComponent<LevelManager>();

        
    }

    
    void Update()
    {
        
        // IsMoving is set only once a launched ring has passed BorneMax, so a slow ring still in
        // the drag area is not sent back to Origin.
        if (this.gameObject.transform.position.z > GameManagerClass.BorneMax.transform.position.z && IsLaunch == true)
        {
            IsMoving = true;
        }

        RingSpeed = DonutRigidbody.velocity.magnitude;

        // Moves the ring back to Origin and clears both launch flags so it can be aimed again.
        if(RingSpeed < MinResetSpeed && IsMoving == true)
        {
            this.gameObject.transform.position = Origin.transform.position;
            IsLaunch = false;
            IsMoving = false;
            isReset = true;
        }

        // Dragging and releasing both need the ring nearly still and on the near side of BorneMax.
        if(RingSpeed < MinResetSpeed && this.gameObject.transform.position.z < GameManagerClass.BorneMax.transform.position.z)
        {
            if(Input.GetMouseButton(0))
            {
                // The line is drawn before this frame's position update, so it uses the previous
                // frame's currentPosition.
                DrawTrajectory();
                lineRenderer.enabled = true;

                RaycastHit hit;
                        
                Ray ray = GameManagerClass.MainCamera.ScreenPointToRay(Input.mousePosition);
                        
                if (GameManagerClass.GroundCollider.Raycast(ray, out hit, Mathf.Infinity))
                {
                    // Valid z runs from BorneMin.z up to BorneMax.z. Valid x runs from BorneMax.x
                    // up to BorneMin.x, so BorneMax must sit at the smaller x.
                    if (hit.point.z > GameManagerClass.BorneMin.transform.position.z && hit.point.z < GameManagerClass.BorneMax.transform.position.z)
                    {
                        if (hit.point.x > GameManagerClass.BorneMax.transform.position.x && hit.point.x < GameManagerClass.BorneMin.transform.position.x)
                        {
                            
                            // If the cursor leaves the box the ring stays at its last valid point,
                            // and that point is what the launch uses.
                            currentPosition = hit.point;
                            transform.position = currentPosition;

                        }
                    }
                }

            }

            if (Input.GetMouseButtonUp(0))
            {
                lineRenderer.enabled = false;

                RaycastHit hit;

                Ray ray = GameManagerClass.MainCamera.ScreenPointToRay(Input.mousePosition);

                // The release point must also fall inside the box; otherwise nothing is launched
                // and the ring stays where it was dragged.
                if (GameManagerClass.GroundCollider.Raycast(ray, out hit, Mathf.Infinity))
                {
                    if (hit.point.z > GameManagerClass.BorneMin.transform.position.z && hit.point.z < GameManagerClass.BorneMax.transform.position.z)
                    {
                        if (hit.point.x > GameManagerClass.BorneMax.transform.position.x && hit.point.x < GameManagerClass.BorneMin.transform.position.x)
                        {
                            
                                // Each axis is pivot minus drag point, clamped to
                                // ClampMin..ClampMax, with y fixed at 0. For example, pivot
                                // (0,0,0), drag (1,0,-4) and clamps -2..2 give (-1,0,2), which is
                                // then scaled by RingVelocity.
                                LaunchForce = new Vector3(Mathf.Clamp(LaunchPivot.transform.position.x - currentPosition.x, ClampMin, ClampMax), 0, Mathf.Clamp(LaunchPivot.transform.position.z - currentPosition.z, ClampMin, ClampMax));
                                DonutRigidbody.AddForce(LaunchForce * RingVelocity, ForceMode.Impulse);
                                IsLaunch = true;
                            isReset = false;
                            // LevelManager subtracts this from LaunchMaxAmount to get the
                            // remaining launches.
                            LaunchCount += 1;
                        }
                    }
                }
            }
        }


    }

    void DrawTrajectory()
    {
        // The line runs from the drag point to the pivot, which is the same direction as the
        // launch force.
        lineRenderer.positionCount = LinePoints;
        lineRenderer.SetPosition(0, currentPosition);
        lineRenderer.SetPosition(1, (LaunchPivot.transform.position));

    }

    /// <summary>
    /// Uses the same zone tags and materials as PawnBehaviour.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Renderer renderer = GetComponent<Renderer>();

        if (other.gameObject.CompareTag("BlackZone"))
        {
            renderer.material = BlackMT;
        }

        if (other.gameObject.CompareTag("WhiteZone"))
        {
            renderer.material = WhiteMT;
        }


    }

    /// <summary>
    /// Hitting a Pawn flips the ring between white and black, compared by shared material.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        Renderer renderer = GetComponent<Renderer>();

        if(collision.gameObject.CompareTag("Pawn"))
        {
            if (renderer.sharedMaterial == WhiteMT)
            {
                renderer.material = BlackMT;
            }

            else if (renderer.sharedMaterial == BlackMT)
            {
                renderer.material = WhiteMT;
            }
        }


    }
}
