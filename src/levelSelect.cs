/*
 * Runs the stage choice. Left shows the tunnel and its camera, Right shows the court and its
 * camera, and Y confirms. After confirming, both stage cameras are switched off, the levelSelect
 * on the LevelSelect object is disabled, and the character selector is enabled. Start puts up the
 * tunnel as the default and keeps the canvas and selector off until then.
 */
using UnityEngine;

public class levelSelect : MonoBehaviour
{
    public GameObject camTunel;
    public GameObject camBasCourt;
    public GameObject CamLevelSelect;
    public GameObject BasCourt;
    public GameObject tunnel;
    public bool readyM;
    public bool X;
    public GameObject canvas;
    public GameObject levelSelectText;
    private levelSelect LS;
    private characterselector charSelect;

    // Start is called before the first frame update
    void Start()
    {
        CamLevelSelect.SetActive(false);
        camTunel.SetActive(true);
        camBasCourt.SetActive(false);
        levelSelectText.SetActive(false);
        BasCourt.SetActive(false);
        tunnel.SetActive(true);
        readyM = false;
        canvas.GetComponent<Canvas>().enabled = false;

        // LS is the levelSelect on the object named LevelSelect, the one transition disables.
        LS = GameObject.Find("LevelSelect").GetComponent<levelSelect>();
        charSelect = GameObject.Find("character select").GetComponent<characterselector>();

        charSelect.enabled = false;
    }

    void pickT()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            X = true;
            camTunel.SetActive(true);
            camBasCourt.SetActive(false);
            BasCourt.SetActive(false);
            tunnel.SetActive(true);
        }

    }
    void pickB()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            X = false;
            camTunel.SetActive(false);
            camBasCourt.SetActive(true);
            BasCourt.SetActive(true);
            tunnel.SetActive(false);
        }
    }

    void transition()
    {
       

        // Both branches do the same steps, so the handoff happens as soon as readyM is set,
        // whichever stage X records.
        if (readyM && X == true)
        {
            camBasCourt.SetActive(false);
            camTunel.SetActive(false);
            Debug.Log("swfgcfhjl");
            LS.enabled = false;
            charSelect.enabled = true;
        }
        if (readyM && X == false)
        {
            camTunel.SetActive(false);
            camBasCourt.SetActive(false);
            Debug.Log("swfgcfhjl");
            LS.enabled = false;
            charSelect.enabled = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Y is checked before the picks and transition, so the handoff runs in the same frame as
        // the press.
        if (Input.GetKeyDown(KeyCode.Y))
        {
           
            readyM = true;
            levelSelectText.SetActive(false);
        }
        pickB();
        pickT();
        transition();
    }
}
