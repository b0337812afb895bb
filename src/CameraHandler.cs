/*
 * Drives a follow camera that moves toward one of three scene anchors while looking at a target.
 * Each LateUpdate it looks up any missing anchor by its scene object name and does nothing until
 * the look-at target exists. It then picks the anchor from the controller type and the move-back
 * flag.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour {

    GameObject PlayerCroc;

    public Transform PlayerPos;

    string selectedCroc;

    public GameObject croc1;
    public GameObject croc2;
    public GameObject croc3;
    public GameObject croc4;
    public GameObject croc5;

    bool isSideView;

    //-------------------------------------------

    public Transform target;
    public Transform MoveForwardPos;
    public Transform MoveBackPos;
    public Transform CarAngle;

    public float distance = 10.0f;

    public float height = 5.0f;

    public float heightDamping = 2.0f;

    public float rotationDamping = 3.0f;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void LateUpdate() {
        if (!MoveForwardPos) {
            if (GameObject.Find("MoveFrowardPos")) {
                MoveForwardPos = GameObject.Find("MoveFrowardPos").transform;
            }
        }

        if (!target) {
            if (GameObject.Find("CamLookAt")) {
                target = GameObject.Find("CamLookAt").transform;
                // The camera snaps to the forward anchor the first time the target is found. This
                // relies on MoveForwardPos having been found by the lookup above.
                transform.position = MoveForwardPos.position;
            }
        }

        if (!MoveBackPos) {
            if (GameObject.Find("MoveBackPos")) {
                MoveBackPos = GameObject.Find("MoveBackPos").transform;
            }
        }

        if (!CarAngle) {
            if (GameObject.Find("carAngle")) {
                CarAngle = GameObject.Find("carAngle").transform;
            }
        }

        if (!target) {
            return;
        }

        // When g_bIsMoveBack is true, isSideView is false and the tilt branch heads for
        // MoveForwardPos. Otherwise it heads for MoveBackPos.
        isSideView = !GlobalVariables.g_bIsMoveBack;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;


        if (GameplayManager.Instance.mGameContoller == eCONTROLLER_TYPE.TILT) {
            if (!isSideView) {
                transform.position = Vector3.Lerp(transform.position, MoveForwardPos.position, 5f * Time.deltaTime);
            } else {
                transform.position = Vector3.Lerp(transform.position, MoveBackPos.position, 5f * Time.deltaTime);
            }
        } else {
            // Other controllers lerp toward CarAngle with a factor of deltaTime, five times slower
            // than the tilt branch.
            transform.position = Vector3.Lerp(transform.position, CarAngle.position, Time.deltaTime);
        }

        transform.LookAt(target);
    }
}
