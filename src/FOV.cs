using UnityEngine;

/// <summary>
/// Debug slider that drives the main camera's field of view between 20 and 150 degrees.
/// </summary>
public class FOV : MonoBehaviour
{
    float m_FieldOfView;

    void Start()
    {
        //Set the initial FOV to 60
        m_FieldOfView = 60f;
    }

    /// <summary>
    /// Applied every frame, so the slider overrides any field of view set elsewhere.
    /// </summary>
    void Update()
    {
        //Change the FOV of the camera
        Camera.main.fieldOfView = m_FieldOfView;
    }

    //Create a slider to see changes in the MainCamera's FOV
    void OnGUI()
    {
        //Makes a slider to change the FOV
        float fovMaxLimit = 150.0f;
        float fovMinLimit = 20.0f;
        m_FieldOfView = GUI.HorizontalSlider(new Rect(20f, 20.0f, 100f, 40f), m_FieldOfView, fovMinLimit, fovMaxLimit);
    }
}
