using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class UIDirectionControl : MonoBehaviour {

    public bool m_UseRelativeRotation = true;


    private Quaternion m_RelativeRotation;

    // Use this for initialization
    void Start () {

        // Captures the camera rotation once; later camera turns are not followed.
        m_RelativeRotation = Camera.main.transform.rotation;
    }

    // Update is called once per frame
    void Update () {
        if (m_UseRelativeRotation)
            transform.rotation = m_RelativeRotation;
	}
}
