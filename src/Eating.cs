/*
 * Plays two completion sounds when the object starts. On each left mouse press it clones the scene
 * object "Eating_Mask" at the pointer, parents the clone under "Clone_Obj", plays a "yum" sound
 * and fires one particle burst at the same spot.
 */
using UnityEngine;

public class Eating : MonoBehaviour
{
    Vector3 MyparticalPoint;

    void Start()
    {
        GameObject.Find("completion_sound").GetComponent<AudioSource>().Play();
        GameObject.Find("male_nice_job").GetComponent<AudioSource>().Play();
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameObject newObj = (GameObject)Instantiate(GameObject.Find("Eating_Mask"));
            GameObject.Find("yum").GetComponent<AudioSource>().Play();
            newObj.transform.position = getPostion();
            newObj.transform.parent = GameObject.Find("Clone_Obj").transform;
            Partical_Play();
        }
    }

    Vector3 getPostion()
    {
        // A z of 10 places the point 10 units in front of the main camera.
        MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        return MyparticalPoint;
    }

    void Partical_Play()
    {
        // Integer Random.Range excludes its upper bound, so i is 1 to 4 and one of P1 to P4 is
        // picked.
        int i = Random.Range(1, 5);
        GameObject.Find("P" + i).transform.position = getPostion();
        GameObject.Find("P" + i).GetComponent<ParticleSystem>().Play();
    }
}
