/*
 * Floating label that climbs at speed units per second, grows its font toward 40 and destroys its
 * own object after destroyTime seconds; msg shows a number with its sign flipped.
 */
using UnityEngine;
using System.Collections;

public class XpPopup : MonoBehaviour {

    public float speed,destroyTime;
    public TextMesh mesh;
    float x;
    float fontSize = 10f;
	// Use this for initialization
	void Start () {
        StartCoroutine("DestroyGO");
        x = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.up * speed * Time.smoothDeltaTime);
        // Closes 2% of the gap each frame: 10 becomes 10.6, then about 11.19.
        fontSize = Mathf.Lerp(fontSize, 40, 0.02f);
        mesh.fontSize = (int)fontSize;
	
	}
    IEnumerator DestroyGO()
    {
        yield return new WaitForSeconds(destroyTime);
        Destroy(gameObject);
    }

    void msg(int no)
    {
        // So msg(-25) displays "25 xp".
        no = no * -1;
        mesh.text = no + (" xp");
    }
}
