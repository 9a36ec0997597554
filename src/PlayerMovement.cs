/*
 * Walks the hero toward the ground point under the mouse while the left button is held, turning to
 * face it, and cross-fades between the walk and idle animations. Base speed is read once from
 * GameControl at Start. GameControl.turboSpeed is added while GameControl.turbo is on.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private float moveSpeed;
    private float turnSpeed;
    public Vector3 plrPos;
    public Vector3 mousePos;

    // Use this for initialization
    void Start ()
    {
        moveSpeed = GameControl.moveSpeed;
        turnSpeed = 20f;
    }
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 movement = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        plrPos = Camera.main.WorldToScreenPoint(transform.position);
        mousePos = Input.mousePosition;

        if (Input.GetMouseButton(0)) {
            // A 5-pixel screen-space dead zone around the hero: with the cursor inside it, the
            // hero neither turns nor moves and plays idle.
            if (Vector2.Distance(mousePos, plrPos) > 5) {
                Rotate();

                // Keeps the hero's own height, so MoveTowards moves only across the horizontal
                // plane.
                movement.y = transform.position.y;
                if (!GameControl.turbo) {
                    transform.position = Vector3.MoveTowards(transform.position, movement, moveSpeed * Time.deltaTime);
                } else {
                    transform.position = Vector3.MoveTowards(transform.position, movement, (moveSpeed + GameControl.turboSpeed) * Time.deltaTime);
                }
                gameObject.GetComponent<Animation>().CrossFade("Armature|WalkCycle");
            } else {
                gameObject.GetComponent<Animation>().CrossFade("Armature|StandIdle");
            }
        } else {
            gameObject.GetComponent<Animation>().CrossFade("Armature|StandIdle");
        }
    }

    void Rotate() {
        Plane playerPlane = new Plane(Vector3.up, transform.position);
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        float hitDist = 0.0f;

        if (playerPlane.Raycast(ray, out hitDist)) {
            Vector3 targetPoint = ray.GetPoint(hitDist);
            Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position);
            // Slerp clamps turnSpeed*deltaTime to 1. At 60 fps the factor is about 0.33, easing a
            // third of the way each frame; at 20 fps or slower it snaps straight to the target.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, turnSpeed * Time.deltaTime);
        }
    }
}
