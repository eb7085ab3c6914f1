/*
 * Reports one kill as shadowsKilled to the Kongregate component when it starts, then after 1 s
 * removes this component, not its object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class spiritdeathscript : MonoBehaviour
{
    public virtual System.Collections.IEnumerator Start()
    {
        GameObject.FindWithTag("kong").GetComponent<Kongregate>().makeCall("shadowsKilled", 1);
        yield return new WaitForSeconds(1);
        UnityEngine.Object.Destroy(this);
    }
    
    public virtual void Update()
    {
    }
}
