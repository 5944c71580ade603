/*
 * Slides the first fighter sideways with the arrow keys in LateUpdate, using the percentage
 * component's X as the limit. It stops while its animator script reports an attack or a completed
 * combo.
 */
using UnityEngine;

public class movementP1 : MonoBehaviour
{
    private percentage PR;
    private float Speed = 2.5f;
    private AnimatorP1 P1;

    // Start is called before the first frame update
    void Start()
    {


        PR = GameObject.Find("PERManager").GetComponent<percentage>();
        P1 = GameObject.Find("Y Bot").GetComponent<AnimatorP1>();
    }

    // Update is called once per frame
    void Update()
    {
       

    }

    void LateUpdate()
    {
        // Speed drops to 0 when any strength float is positive or combo2 has reached 3. Otherwise
        // it moves 2.5 units per second, about 0.042 per frame at 60 fps.
        if(P1.Light > 0 ||  P1.Mid > 0 || P1.Heavy > 0 || P1.combo2 > 2.9f)
        {
            Speed = 0;
        } else
        {
            Speed = 2.5f;
        }
       
        if (Input.GetKey(KeyCode.RightArrow))
        {
            // Right moves only while X is above -1.9, and Left only while X is below 201.5.
            if(PR.X > -1.9f)
            {
                transform.position += transform.right * Speed * Time.deltaTime;
            }
            
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            if(PR.X < 201.5f)
            {
                transform.position -= transform.right * Speed * Time.deltaTime;
            }
        }

    }
}
