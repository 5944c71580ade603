using UnityEngine;

/// <summary>
/// Moves fighter 2 with D and Q, using the same distance limits as fighter 1 but the opposite key
/// for each limit.
/// </summary>
public class movementP2 : MonoBehaviour
{
    private percentage PR;
    private float Speed = 2.5f;

    // Start is called before the first frame update
    void Start()
    {
        

        PR = GameObject.Find("PERManager").GetComponent<percentage>();
    }

    // Update is called once per frame
    void LateUpdate()
    {

        if (Input.GetKey(KeyCode.D))
        {
            // D is limited by the upper bound and Q by the lower one, the reverse of fighter 1's
            // arrow keys.
            if(PR.X < 201.5f)
{
                transform.position += transform.right * Speed * Time.deltaTime;
            }

               
        }

        if (Input.GetKey(KeyCode.Q))
        {
            if(PR.X > -1.9f)
            {
                transform.position -= transform.right * Speed * Time.deltaTime;
            }
            
        }
    }
}
