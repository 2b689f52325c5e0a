/*
 * Recolours a pawn by swapping its material. Entering a trigger tagged BlackZone or WhiteZone sets
 * the matching material. Hitting an object tagged Pawn flips white to black or black to white. A
 * pawn whose material is neither of the two is left unchanged by collisions.
 */
using UnityEngine;

public class PawnBehaviour : MonoBehaviour
{
    private bool followMouse = false;
    private Rigidbody DonutRigidbody;
    private StatePlay StatePlayClass;
    public float DonutVelocity;
    
    public float ClampMax;
    public float ClampMin;
    private Vector3 currentPosition;
    private Vector3 LaunchForce;

    public Material BlackMT;
    public Material WhiteMT;




   

    void Start()
    {
        DonutRigidbody = GetComponent<Rigidbody>();
        
    }

    void Update()
    {


        
    }

    private void OnTriggerEnter(Collider other)
    {
        Renderer renderer = GetComponent<Renderer>();

         // Both tag checks run, but an object carries one tag, so at most one applies.
         if (other.gameObject.CompareTag("BlackZone"))
        {
            renderer.material = BlackMT;
        }

        if (other.gameObject.CompareTag("WhiteZone"))
        {
            renderer.material = WhiteMT;
        }

        
    }

    private void OnCollisionEnter(Collision collision)
    {
        Renderer renderer = GetComponent<Renderer>();

        if (collision.gameObject.CompareTag("Pawn"))
        {
            // sharedMaterial is compared because reading renderer.material would create a
            // per-object copy that never equals either asset.
            if(renderer.sharedMaterial == WhiteMT)
            {
                renderer.material = BlackMT;
            }

            else if(renderer.sharedMaterial == BlackMT)
            {
                renderer.material = WhiteMT;
            }
        }

        
    }

   





}
