using UnityEngine;

/// <summary>
/// Holds the same fields as cameraRatio but has no behaviour.
/// </summary>
public class cameraManager : MonoBehaviour
{
    public Transform P1;
    public Transform P2;
    private float X; 
    private float p1p2;
    private float p2p1;
    private float a;
    private float b;
    private float anchorPos;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    


}
