using UnityEngine;

public class levelSelection : MonoBehaviour {
    public GUIStyle style;
	// Use this for initialization
	void Start () 
    {
	    
	}

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Buttons sit 60 pixels apart, each 50 tall with a 10-pixel gap, so the fifth starts at y 290.
    /// </summary>
    void OnGUI()
    {
        // Make the 1st button.
        if (GUI.Button(new Rect(10, 50, 100, 50), "Level 1"))
        {
            Debug.Log("agya");
            // The index is the scene's position in Build Settings, so scenes must sit at indices 1
            // to 5.
            Application.LoadLevel(1);
        }

        // Make the 2nd button.
        if (GUI.Button(new Rect(10, 110, 100, 50), "Level 2"))
        {
            Application.LoadLevel(2);
        }

        // Make the 3rd button.
        if (GUI.Button(new Rect(10, 170, 100, 50), "Level 3"))
        {
            Application.LoadLevel(3);
        }

        // Make the 4th button.
        if (GUI.Button(new Rect(10, 230, 100, 50), "Level 4"))
        {
            Application.LoadLevel(4);
        }

        // Make the 5th button.
        if (GUI.Button(new Rect(10, 290, 100, 50), "Level 5"))
        {
            Application.LoadLevel(5);
        }
    }
}
