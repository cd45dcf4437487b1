using UnityEngine;

/// <summary>
/// Keeps an arrow above the player's car that points at the target given to Rotate.
/// </summary>
public class DirectionArrow : MonoBehaviour {

    private Transform MyTarget;
    public GameObject AC;
    private Vector3 targetPoint;
    private Quaternion targetRotation;
    private Quaternion _lookRotation;
    private Vector3 _direction;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Rotate must have been called before the first unpaused frame, because MyTarget starts
        // unset.
        if (GameManager.Paused)
        {
            return;
        }
        // The parent follows the car two units above it.
        transform.parent.localPosition = new Vector3(AC.transform.position.x, AC.transform.position.y + 2, AC.transform.position.z);
        //find the vector pointing from our position to the target
        _direction = (MyTarget.position - transform.position).normalized;

        //create the rotation we need to be in to look at the target
        _lookRotation = Quaternion.LookRotation(_direction);

        //rotate us over time according to speed until we are in the required rotation
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * 20);
        // This throws away the slerped pitch and roll. It fixes pitch at 270 degrees and adds 60
        // to the slerped yaw.
        transform.localEulerAngles = new Vector3(90 + 180, transform.localEulerAngles.y + 60, 0);

    }
    public void Rotate(Transform Target)
    {
        MyTarget = Target;
    }
}
