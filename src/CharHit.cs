/*
 * When this character enters the collider that shares its AI exitObj's name, it adds 10 to the
 * score. It then spawns a Respavn prefab at its current pose, passing the start pose recorded in
 * Start, its name and the exit transform, and destroys itself.
 */
using UnityEngine;

public class CharHit : MonoBehaviour {

    private Vector3 reP;
    private Vector3 reR;

    public Respavn res;
    public AI ai;

    void Start()
    {
        reP = transform.position;
        reR = transform.eulerAngles;

        ai = GetComponent<AI>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == ai.exitObj.name)
        {
            Control.score += 10;
            GameObject gameObjectResp = (GameObject)Instantiate(Resources.Load("Respavn", typeof(GameObject)));
            gameObjectResp.transform.position = transform.position;
            gameObjectResp.transform.eulerAngles = transform.eulerAngles;

            res = gameObjectResp.GetComponent<Respavn>();
            res.reP = reP;
            res.reR = reR;
            res.objname = name;
            res.tempExitObj = ai.exitObj.transform;

            Destroy(gameObject);
        }
    }
}
