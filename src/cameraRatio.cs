/*
 * Keeps the camera centred between the two fighters and moves it forward or back against the
 * bounds a and b held in the percentage component. Every LateUpdate it also turns both fighter
 * models to face each other.
 */
using UnityEngine;

public class cameraRatio : MonoBehaviour
{
    public Transform P1;
    public Transform P2;
    public Transform P1Model;
    public Transform P2Model;

    private float X;
    private float p1p2;
    private float p2p1;
    private float a;
    private float b;
    private float anchorPos;
    private percentage PR;

    // Start is called before the first frame update
    void Start()
    {
        PR = GameObject.Find("PERManager").GetComponent<percentage>();
    }

    // Update is called once per frame
    void Update()
    {
        

    }
    /// <summary>
    /// Recentring and depth run only when a fighter's x differs from PR.a or PR.b. For example,
    /// fighters at x 2 and 6 put the camera at x 4, with y and z kept.
    /// </summary>
    void LateUpdate()
    {
        if (PR.P1.position.x != PR.a || PR.P2.position.x != PR.b)
        {
            X = PR.P1.position.x + PR.P2.position.x;
            gameObject.transform.position = new Vector3(X / 2, gameObject.transform.position.y, gameObject.transform.position.z);

            Depth();
        }
        


        Rotation();
    }
    void Depth()
    {
        // Moves one unit per second along the camera's own forward or back axis. Both tests can
        // pass in one frame, and then the two moves cancel.
        if (P1.position.x < PR.a || P2.position.x > PR.b)
        {
            gameObject.transform.Translate(Vector3.forward * Time.deltaTime);
        }
        if (P1.position.x > PR.a || P2.position.x < PR.b)
        {
            gameObject.transform.Translate(Vector3.back * Time.deltaTime);
        }
    }
    /// <summary>
    /// Turns both models to face each other, from the sides held in the percentage manager.
    /// </summary>
    void Rotation()
    {
        if (PR.p1p2 > 0 || PR.p2p1 < 0)
        {
            // 460 and -460 degrees wrap to 100 and -100, so the models get mirrored yaws while
            // their x and z angles are kept.
            P1Model.rotation = Quaternion.Euler(P1Model.rotation.eulerAngles.x, -460, P1Model.rotation.eulerAngles.z);
            P2Model.rotation = Quaternion.Euler(P2Model.rotation.eulerAngles.x, 460, P2Model.rotation.eulerAngles.z);
        }

        if (PR.p1p2 < 0 || PR.p2p1 > 0)
        {
            P1Model.rotation = Quaternion.Euler(P1Model.rotation.eulerAngles.x, 460, P1Model.rotation.eulerAngles.z);
            P2Model.rotation = Quaternion.Euler(P2Model.rotation.eulerAngles.x, -460, P2Model.rotation.eulerAngles.z);
        }

       
    }

}
