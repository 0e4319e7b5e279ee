/*
 * Links this portal to a partner portal. A ball entering an active portal is moved to the other
 * portal, shifted by that portal's offset, and given teleportForce along x. The other portal is
 * disarmed so the ball is not sent straight back.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {
    [SerializeField]
    private GameObject otherPortal;
    [SerializeField]
    private float teleportForce;
    public float offset;
    public bool isActive = true;

    void Start()
    {

    }
    void OnTriggerEnter(Collider ball)
    {

        if (ball.tag == "Ball"&&isActive)
        {
            Debug.Log("Teleporting!");
            MusicManager.instance.PlayTeleportSound();
            otherPortal.GetComponent<Teleport>().isActive = false;
            // For example, a partner at x 10 with offset 1.5 places the ball at x 11.5, at the
            // partner's y and at z 0.
            ball.gameObject.transform.position = new Vector3(otherPortal.transform.position.x + otherPortal.GetComponent<Teleport>().offset, otherPortal.transform.position.y, 0);
            ball.gameObject.rigidbody.velocity = new Vector3(teleportForce, ball.gameObject.rigidbody.velocity.y, 0);
        }

    }
    void OnTriggerExit(Collider ball)
    {
        if (ball.tag == "Ball" && !isActive)
        {
            // Only leaving the disarmed portal, the one the ball arrived in, re-arms the pair.
            isActive = true;
            otherPortal.GetComponent<Teleport>().isActive = true;
        }
    }

}
