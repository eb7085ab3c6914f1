/*
 * Eases this object's x and y toward the target's x and y each frame with damped springs, leaving
 * z untouched; Start caches the transform that Update then moves.
 */
using UnityEngine;
 
public class SmoothFollow2D : MonoBehaviour
{
 
    public Transform target;
    public float smoothTime = 0.3F;
    private Transform thisTransform;
    /// <summary>
    /// Holds each axis's damping speed between frames; SmoothDamp reads and rewrites it by
    /// reference.
    /// </summary>
    private Vector2 velocity;
    
    
    public void Start()
    
    {
    thisTransform = transform;
        
    
    }
    
 
    public void Update()
    {
    float newPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime );
    thisTransform.position = new Vector3(newPosition, thisTransform.position.y, thisTransform.position.z); 
    newPosition = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
    thisTransform.position = new Vector3(thisTransform.position.x,newPosition, thisTransform.position.z);
    }
}
